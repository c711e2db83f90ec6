/*
 * Starts the GUIPointIncrease animation clip on the first frame; Update is empty.
 */
using UnityEngine;

public class GUIPointIncrease: MonoBehaviour {
	
	
	
	void Start () {
		animation.Play("GUIPointIncrease");
	}
	
	void Update () {
		
	}
}

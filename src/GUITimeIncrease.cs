/*
 * Starts the GUITimeIncrease animation clip on the first frame; Update is empty.
 */
using UnityEngine;

public class GUITimeIncrease: MonoBehaviour {
	
	
	
	void Start () {
		animation.Play("GUITimeIncrease");
	}
	
	void Update () {
		
	}
}

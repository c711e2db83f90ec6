/*
 * Starts the GUIHealthIncrease animation clip on the first frame; Update is empty.
 */
using UnityEngine;

public class GUIHealthIncrease: MonoBehaviour {
	
	
	
	void Start () {
		animation.Play("GUIHealthIncrease");
	}
	
	void Update () {
		
	}
}

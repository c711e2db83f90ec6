/*
 * Starts the ShockwaveCore001 animation clip on the first frame; Update is empty.
 */
using UnityEngine;

public class ShockwaveCore : MonoBehaviour {
	void Start () {
		animation.Play("ShockwaveCore001");
	}
	void Update () {
	}
}

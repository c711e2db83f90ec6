/*
 * Plays Smoke001 and scrolls the main texture's vertical offset by 0.1 per second of game time.
 */
using UnityEngine;

public class SmokeAnimation : MonoBehaviour {
	void Start () {
		animation.Play("Smoke001");
	}
	void Update () {
		float offset = Time.time * 0.1f;
        renderer.material.SetTextureOffset ("_MainTex", new Vector2(0, offset));
	}
}

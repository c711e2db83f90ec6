/*
 * Cycles a pickup between its heart, clock and chest children, showing one at a time. The counter
 * is frame-based, so the swap rate depends on the frame rate. Start requires children named
 * Heart001, Chest001 and Clock001.
 */
using UnityEngine;

public class PowerUp : MonoBehaviour {
	
	private int frameTracker;
	private int powerUpMode;
	private GameObject heartChild;
	private GameObject chestChild;
	private GameObject clockChild;
	
	// Use this for initialization
	void Start () {
		animation.Play("PowerUp001");
		heartChild = transform.FindChild("Heart001").gameObject;
		chestChild = transform.FindChild("Chest001").gameObject;
		clockChild = transform.FindChild("Clock001").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
		// Swaps once the counter reaches 90 frames, following heart, clock, chest and back to
		// heart, then resets the counter to 0.
		if(frameTracker > 89){
			switch (powerUpMode)
			{
				case 0:
				heartChild.SetActive(false);
				clockChild.SetActive(true);
				powerUpMode = 1;
				break;
				case 1:
				clockChild.SetActive(false);
				chestChild.SetActive(true);
				powerUpMode = 2;
				break;
				case 2:
				chestChild.SetActive(false);
				heartChild.SetActive(true);
				powerUpMode = 0;
				break;
			}
			frameTracker = 0;
		}
		frameTracker++;
	}
}

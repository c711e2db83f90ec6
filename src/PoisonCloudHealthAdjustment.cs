/*
 * Drains one health point from the player on contact with a poison cloud, but only in gameMode 2.
 * It then disables the cloud's own collider for two seconds, so repeated damage is spaced out. The
 * collider also starts disabled for one second after spawning.
 */
using UnityEngine;
using System.Collections;

public class PoisonCloudHealthAdjustment : MonoBehaviour {
	public GameObject levelMain;
	public GameObject player;
	/// <summary>
	/// The wait is in whole seconds. The collider is re-enabled after the wait even if something
	/// else disabled it meanwhile.
	/// </summary>
	IEnumerator TriggerPause(int wait, GameObject pauseObject) {
		pauseObject.collider.enabled = false;
		 yield return new WaitForSeconds(wait);
		pauseObject.collider.enabled = true;
	}
	void OnTriggerStay(Collider other) {
	
		if(other.tag == "Player"){
			if(levelMain.GetComponent<CreatePlatforms>().gameMode == 2){
				levelMain.GetComponent<Achievements>().noHealthLost = false;
				player.GetComponent<PlayerHealth>().curHealth--;
			}
			StartCoroutine(TriggerPause(2, gameObject));
		}
		
	}
	
	
	void Start () {
		player = GameObject.FindGameObjectWithTag("Player");
		levelMain = GameObject.FindGameObjectWithTag("levelMain");
		if(!levelMain){
		Debug.Log("no level main");
		}
		StartCoroutine(TriggerPause(1, gameObject));
	}
}

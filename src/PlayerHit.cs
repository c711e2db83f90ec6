/*
 * Handles the player's trigger contacts by tag. A building is destroyed with an explosion and a
 * poison cloud, and the kill awards points and energy. Heart, chest and clock pickups add health,
 * score or time, show a one-second GUIText and remove the pickup. A geyser only counts. Each
 * branch also increments per-character PlayerPrefs counters keyed by playersOgre and counters on
 * levelMain's Achievements, while score, health, energy and time go to the PlayerHealth on this
 * object's parent.
 */
using UnityEngine;
using System.Collections;

public class PlayerHit : MonoBehaviour {

	public GameObject explosionPrefabA;
	public GameObject explosionPrefabB;
	public GameObject explosionPrefabC;
	public GameObject explosionPrefabD;
	private GameObject explosion;
	public GameObject poisonCloudPrefab;
	private GameObject poisonCloud;
	private int timeLastPoints;
	private int timePoints;
	private int pointsMultiplier;
	private int energyBonus;
	private int y;
	private GUIText guiTextObject;
	public int levelMode;
	public AudioClip heartHit;
	public AudioClip clockHit;
	public AudioClip chestHit;
	public GUIText[] GUITexts = new GUIText[3];
	private GameObject levelMain;
	private int charNum;
	
	/// <summary>
	/// Started once for each building hit; it waits 40 seconds and then removes that hit's cloud.
	/// </summary>
	IEnumerator DestroyPoisonCloud(GameObject cloud) {
		yield return new WaitForSeconds(40);
	     Destroy(cloud);
	}
	
	void OnTriggerEnter(Collider other) {
		if(other.tag == "building"){
			charNum = levelMain.GetComponent<CreatePlatforms>().playersOgre;
			PlayerPrefs.SetInt("CHARKILLS"+charNum,PlayerPrefs.GetInt("CHARKILLS"+charNum)+1);
			levelMain.GetComponent<Achievements>().killTimes.Add(Time.time);
			audio.Play();
			poisonCloud = Instantiate(poisonCloudPrefab,other.transform.position, Quaternion.identity) as GameObject;
			// levelMode 0 to 3 selects prefab A to D. Any other value spawns no explosion.
			switch (levelMode)
			{
				case 0:
					explosion = Instantiate(explosionPrefabA, other.transform.position, transform.rotation) as GameObject;
				break;
				case 1:
					explosion = Instantiate(explosionPrefabB, other.transform.position, transform.rotation) as GameObject;
				break;
				case 2:
					explosion = Instantiate(explosionPrefabC, other.transform.position, transform.rotation) as GameObject;
				break;
				case 3:
					explosion = Instantiate(explosionPrefabD, other.transform.position, transform.rotation) as GameObject;
				break;
			}
		// The building is destroyed only after its position has been used for the cloud and the
		// explosion.
		Destroy(other.gameObject);
		StartCoroutine(DestroyPoisonCloud(poisonCloud));
		
		
		// Whole seconds since the last building kill set the multiplier: 0 seconds gives 0 and no
		// points, 1 gives 5, 2 gives 4, up to 5 or more giving 1; e.g. 3 seconds gives 30 points.
		timePoints = (int)Time.time - timeLastPoints;
		pointsMultiplier = 0;
		
		if(timePoints > 0){
			pointsMultiplier = 5;
		}
		if(timePoints > 1){
			pointsMultiplier = 4;
		}
		if(timePoints > 2){
			pointsMultiplier = 3;
		}
		if(timePoints > 3){
			pointsMultiplier = 2;
		}
		if(timePoints > 4){
			pointsMultiplier = 1;
		}
		// Energy per kill is gameLevel/10 rounded plus one, so gameLevel 10 gives 2. It is added
		// unclamped, and PlayerHealth's next Update caps it at maxEnergy.
		energyBonus = (int)Mathf.Round(levelMain.GetComponent<CreatePlatforms>().gameLevel/10)+1;
		transform.parent.GetComponent<PlayerHealth>().playerScore += 10 * pointsMultiplier;
		transform.parent.GetComponent<PlayerHealth>().levelScore += 10 * pointsMultiplier;
		levelMain.GetComponent<Achievements>().pointsThisLevel += 10 * pointsMultiplier;
		transform.parent.GetComponent<PlayerHealth>().curEnergy += energyBonus;
		
		GameObject.FindWithTag("levelMain").GetComponent<CreatePlatforms>().bldgCount--;
		// Stored after scoring, so the next kill's multiplier counts from this one.
		timeLastPoints = (int)Time.time;
		}
		
		if(other.tag == "chest"){
			audio.PlayOneShot(chestHit, 1.0f);
		// A chest adds gameLevel*100 to the score, so level 3 gives 300, and the same number is
		// shown in the popup.
		transform.parent.GetComponent<PlayerHealth>().playerScore+= GameObject.FindWithTag("levelMain").GetComponent<CreatePlatforms>().gameLevel * 100;
			
		// GUITexts slot 1 is the chest popup, 0 the heart and 2 the clock. Each is placed at the
		// viewport centre and destroyed after one second.
		guiTextObject = Instantiate(GUITexts[1], new Vector3(0.5f, 0.5f, 0), Quaternion.identity) as GUIText;
		guiTextObject.guiText.text = "" +  GameObject.FindWithTag("levelMain").GetComponent<CreatePlatforms>().gameLevel * 100;
		Destroy(guiTextObject.gameObject, 1);
			// Removes the tagged collider's parent, which takes the whole pickup object with it.
			Destroy(other.transform.parent.gameObject);
			PlayerPrefs.SetInt("CHARPUPS"+levelMain.GetComponent<CreatePlatforms>().playersOgre,PlayerPrefs.GetInt("CHARPUPS"+levelMain.GetComponent<CreatePlatforms>().playersOgre)+1);
			levelMain.GetComponent<Achievements>().pointPowerUpsLevel++;
			levelMain.GetComponent<Achievements>().pointPowerUpsGame++;
		}
		if(other.tag == "heart"){
			audio.PlayOneShot(heartHit, 1.0f);
			// Heart health is gameLevel and is added without a cap here. PlayerHealth clamps it to
			// maxHealth on its next Update.
			transform.parent.GetComponent<PlayerHealth>().curHealth += GameObject.FindWithTag("levelMain").GetComponent<CreatePlatforms>().gameLevel;
			guiTextObject = Instantiate(GUITexts[0], new Vector3(0.5f, 0.5f, 0), Quaternion.identity) as GUIText;
			guiTextObject.guiText.text = "" + GameObject.FindWithTag("levelMain").GetComponent<CreatePlatforms>().gameLevel;
			Destroy(guiTextObject.gameObject, 1);
			Destroy(other.transform.parent.gameObject);
			PlayerPrefs.SetInt("CHARPUPS"+levelMain.GetComponent<CreatePlatforms>().playersOgre,PlayerPrefs.GetInt("CHARPUPS"+levelMain.GetComponent<CreatePlatforms>().playersOgre)+1);
			levelMain.GetComponent<Achievements>().healthPowerUpsLevel++;
			levelMain.GetComponent<Achievements>().healthPowerUpsGame++;
		}
		if(other.tag == "clock"){
		audio.PlayOneShot(clockHit, 1.0f);
		// A clock adds gameLevel+4 seconds to maxTime, so level 2 gives 6.
		transform.parent.GetComponent<PlayerHealth>().maxTime += GameObject.FindWithTag("levelMain").GetComponent<CreatePlatforms>().gameLevel+4;
		guiTextObject = Instantiate(GUITexts[2], new Vector3(0.5f, 0.5f, 0), Quaternion.identity) as GUIText;
		guiTextObject.guiText.text = "" + (GameObject.FindWithTag("levelMain").GetComponent<CreatePlatforms>().gameLevel+4);
		Destroy(guiTextObject.gameObject, 1.0f);
		Destroy(other.transform.parent.gameObject);
		PlayerPrefs.SetInt("CHARPUPS"+levelMain.GetComponent<CreatePlatforms>().playersOgre,PlayerPrefs.GetInt("CHARPUPS"+levelMain.GetComponent<CreatePlatforms>().playersOgre)+1);
			levelMain.GetComponent<Achievements>().clockPowerUpsLevel++;
			levelMain.GetComponent<Achievements>().clockPowerUpsGame++;
		}
		if(other.tag == "geyser"){
		PlayerPrefs.SetInt("CHARGEYS"+levelMain.GetComponent<CreatePlatforms>().playersOgre,PlayerPrefs.GetInt("CHARGEYS"+levelMain.GetComponent<CreatePlatforms>().playersOgre)+1);
		levelMain.GetComponent<Achievements>().geyserCount++;
		}

	}
	
	void Start () {
		levelMain = GameObject.FindWithTag("levelMain");
		// Setting the last kill five seconds back means an early first kill gets multiplier 1 (10
		// points) rather than 0.
		timeLastPoints = (int)Time.time - 5;
	}
	
	void Update () {
		
	}
}

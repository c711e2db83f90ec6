/*
 * Tracks the player's health, run energy, score and level timer, and draws them as HUD bars.
 * Update spends energy on the Run button, formats maxTime as minutes:seconds and scales the time
 * bar by maxTime/timeAtLevelStart. It also calls both Adjust methods with zero, so values that
 * PlayerHit changes directly are clamped and the bars are resized every frame. OnGUI draws the HUD
 * only when the levelMain object's CreatePlatforms gameMode is 2.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour {
	public float levelStartTime;
	public float timeAtLevelStart;
	public float maxTime = 120f;
	public float timeLeft = 1f;
	private float timeBarAdjustment;
	private string timeDisplay;
	public float maxTimeDisplay;

	private int min;
	private int sec;
	public int playerScore; 
	public int levelScore;
	public int maxEnergy = 40;
	public int curEnergy = 1;
	public int maxHealth = 100;
	public int curHealth = 100;
	public GUIStyle greenBar;
	public GUIStyle redBar;
	public GUIStyle yellowBar;
	public GUIStyle blueBar;
	public GUIStyle healthBar001;
	public GUIStyle timeBar001;
	public GUIStyle energyBar001;
	public GUIStyle scoreBar001;
	private float healthBarLength;
	private float energyBarLength;
 
	private Vector3 jitterTemp;
	private Vector3 jitterStart;
	public bool launchPlayer;
	public bool playerLaunched;
	private Vector3 playerPosition;
	private float runStartTime;
	public bool runCharge;
	
	private GameObject levelMain;


	
	// Use this for initialization
	void Start () {
		levelStartTime = Time.time;
		levelMain = GameObject.FindWithTag("levelMain");
		maxTimeDisplay = maxTime;
		
 
	}
	
	void Update () {
		
		if(Input.GetButtonUp("Run") || curEnergy == 0){
		transform.Find("SprintTrail").particleSystem.renderer.enabled = false;	
		}
		if(Input.GetButtonDown("Run")){
			if(curEnergy > 0){
			transform.Find("SprintTrail").particleSystem.renderer.enabled = true;	
			}
			runStartTime = Time.time;
			if(curEnergy >= 1){
			runCharge = true;
			}
		// Pressing Run costs energy up front, gameLevel/5 rounded plus one, so gameLevel 10 costs
		// 3. This is taken even at zero energy, and AdjustCurrentEnergy(0) below clamps the result
		// back to 0.
		curEnergy-=(int)(Mathf.Round(levelMain.GetComponent<CreatePlatforms>().gameLevel/5)+1);
		}
		
		if(Input.GetAxis("Run") != 0){
			// While Run is held, one more point drains every 0.2 seconds, and runCharge is cleared
			// at the first drain.
			if(Time.time - runStartTime >= 0.2f){
				runStartTime = Time.time;
				curEnergy--;
				runCharge = false;
			}

		}

		// Adding 1 before splitting rounds the display up. For example, maxTime 59.4 becomes 60.4,
		// giving min 1 and sec 0, shown as "01:00".
		min = (int)((maxTime + 1) / 60);
		if(maxTime < 0){
			sec = 0;	
		}
		else{
		sec = (int)((maxTime + 1) % 60);
		}
		// A zero maxTime gets a tiny width instead of none. Otherwise the blue bar is drawn at
		// this fraction of its red background.
		if (maxTime == 0){
			timeBarAdjustment = 0.0001f;
		}
		else{
			timeBarAdjustment = maxTime/timeAtLevelStart;
		}
		timeDisplay = string.Format("{0}:{1}",min.ToString("00"),sec.ToString("00"));
		// Zero adjustments re-run the clamping and recompute the bar lengths after other scripts
		// add health or energy without limits.
		AdjustCurrentHealth(0);
		AdjustCurrentEnergy(0);
		
		// Shifts the transform by a millionth of a unit and straight back each frame, so the final
		// position is unchanged.
		jitterStart = new Vector3(gameObject.transform.position.x,gameObject.transform.position.y,gameObject.transform.position.z);
		jitterTemp = new Vector3(gameObject.transform.position.x+.000001f,gameObject.transform.position.y,gameObject.transform.position.z);
		gameObject.transform.position = jitterTemp;
		gameObject.transform.position = jitterStart;
		
	}
	
	void OnGUI () {
		// The screen is split into thirds: health on the left, time in the centre, energy on the
		// right. Each coloured bar sits on a red box of full width, and the frame styles are drawn
		// afterwards, on top of them.
		if(levelMain.GetComponent<CreatePlatforms>().gameMode == 2){
		GUI.Box(new Rect((Screen.width/2)-(64),60, 128,32),  " " + playerScore + " ", scoreBar001);
		GUI.Box(new Rect(84, 25, Screen.width / 3 - 116, 32), string.Empty, redBar);
		GUI.Box(new Rect(84, 25, healthBarLength, 32), curHealth + " / " + maxHealth, greenBar);
		GUI.Box(new Rect((Screen.width / 3) * 2+32, 25, Screen.width / 3 - 116, 32), string.Empty, redBar);
		GUI.Box(new Rect((Screen.width / 3) * 2+32, 25, energyBarLength, 32), curEnergy + " / " + maxEnergy, yellowBar);
		GUI.Box(new Rect(Screen.width/2-(Screen.width/6-10)+18, 25, Screen.width/3-56, 32), string.Empty, redBar);
		GUI.Box(new Rect(Screen.width/2-(Screen.width/6-10)+18, 25, (Screen.width/3-56)*timeBarAdjustment, 32), timeDisplay, blueBar);
		GUI.Box(new Rect(10, 10, Screen.width/3-20, 64), string.Empty, healthBar001);
		GUI.Box(new Rect(Screen.width/2-(Screen.width/6-10), 10, Screen.width/3-20, 64), string.Empty, timeBar001);
		GUI.Box(new Rect((Screen.width / 3) * 2+10, 10, Screen.width/3-20, 64), string.Empty, energyBar001);
		GUI.Label(new Rect(Screen.width/2-(Screen.width/6-10)+48, 48, 40, 40), string.Empty + levelMain.GetComponent<CreatePlatforms>().gameLevel);
		GUI.Label(new Rect(Screen.width/2+(Screen.width/6-10)-58, 48, 40, 40), string.Empty + levelMain.GetComponent<CreatePlatforms>().bldgCount);
		}
		
	}
	/// <summary>
	/// Adds adj and clamps curHealth to 0..maxHealth, then sizes the bar as that fraction of the
	/// red box. For example, 50/100 on a 960-pixel screen gives (320-116)*0.5 = 102. maxHealth is
	/// raised to at least 1 only after the clamp, which keeps the division valid.
	/// </summary>
	public void AdjustCurrentHealth(int adj) {
		curHealth += adj;
 
		if(curHealth < 0)
			curHealth = 0;
 
		if(curHealth > maxHealth)
			curHealth = maxHealth;
 
		if(maxHealth < 1)
			maxHealth = 1;
 
		healthBarLength = (Screen.width / 3 - 116) * (curHealth / (float)maxHealth);
	}
	/// <summary>
	/// Works like AdjustCurrentHealth, but for curEnergy against maxEnergy and the right-hand bar.
	/// </summary>
	public void AdjustCurrentEnergy(int adj) {
		curEnergy += adj;
 
		if(curEnergy < 0)
			curEnergy = 0;
 
		if(curEnergy > maxEnergy)
			curEnergy = maxEnergy;
 
		if(maxEnergy < 1)
			maxEnergy = 1;
 
		energyBarLength = (Screen.width / 3 - 116) * (curEnergy / (float)maxEnergy);
	}
	
}

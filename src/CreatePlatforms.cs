/*
 * Runs the game's menus, level building and end-of-level flow from one persistent component, with
 * the gameMode field as its state machine: 0 main menu, 1 level intro, 2 play, 3 level complete, 4
 * death, 5 time out and 6 pause or instructions. OnGUI draws each mode's screen, and its buttons
 * change gameMode. Update does each mode's per-frame work, including the checks that move play
 * into modes 3, 4 or 5. Entering play sets buildLevel, and Update then calls SceneCreation once to
 * scatter terrain, platforms, trees, buildings, rocks and power-ups without overlap. Ogre slots,
 * both high-score tables, per-ogre stats and the resumable saved game are all kept in PlayerPrefs,
 * under string keys built from a prefix and the slot number.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Start calls DontDestroyOnLoad on this object, so its fields carry gameLevel, the chosen slot and
/// the mode flags from the startup scene into each level scene.
/// </summary>
public class CreatePlatforms : MonoBehaviour {
	/// <summary>
	/// x, y and z are loop counters and a random roll, shared as fields by several methods; each
	/// use sets them before reading them.
	/// </summary>
	int x;
	int y;
	int z;
	/// <summary>
	/// Placement flag: it is set true before each overlap pass and set false by any overlap, so the
	/// while loop retries until a position clears every stored object.
	/// </summary>
	bool colTest;
	float xCoord;
	float zCoord;
	/// <summary>
	/// Number of filled slots in prefabArray for the level being built. SceneCreation resets it to
	/// 0, and each object that later placements must avoid is stored at prefabArray[count] before
	/// count++.
	/// </summary>
	int count;
	GameObject prefabTemp;
	GameObject prefabTempChild;
	GameObject prefabArrayChild;
	/// <summary>
	/// Holds the player plus every platform, tree, building and power-up placed this level. Rocks
	/// are not stored, so nothing avoids them. Each placement attempt walks slots 0 to count-1, so
	/// attempts cost more as the level fills.
	/// </summary>
	GameObject[] prefabArray = new GameObject[2000];
	/// <summary>
	/// Four prefab sets, the unsuffixed one and the B, C and D ones, are picked by levelStyle 0–3.
	/// Each building array needs four entries and each rock array two, to match Random.Range(0,4)
	/// and Random.Range(0,2) in SceneCreation.
	/// </summary>
	public GameObject platform;
	public GameObject mountainsPrefab;
	public GameObject groundPrefab;
	public GameObject treePrefab;
	public GameObject powerUpPrefab;
	public GameObject[] buildingsA = new GameObject[4];
	public GameObject[] rockPrefabs = new GameObject[2];
	public GameObject platformB;
	public GameObject mountainsPrefabB;
	public GameObject groundPrefabB;
	public GameObject treePrefabB;
	public GameObject[] buildingsB = new GameObject[4];
	public GameObject[] rockPrefabsB = new GameObject[2];
	public GameObject platformC;
	public GameObject mountainsPrefabC;
	public GameObject groundPrefabC;
	public GameObject treePrefabC;
	public GameObject[] buildingsC = new GameObject[4];
	public GameObject[] rockPrefabsC = new GameObject[2];
	public GameObject platformD;
	public GameObject mountainsPrefabD;
	public GameObject groundPrefabD;
	public GameObject treePrefabD;
	public GameObject[] buildingsD = new GameObject[4];
	public GameObject[] rockPrefabsD = new GameObject[2];
	GameObject musicBox;
	GameObject ground;
	/// <summary>
	/// Guards the end-of-level bonus so that Update grants it once. It is cleared when the bonus is
	/// granted and set again in mode 3.
	/// </summary>
	public bool timeBonus = true;
	bool deathAnimation = true;
	/// <summary>
	/// Starts outside 0–3, so the first SceneCreation's reroll loop doesn't run. After that it
	/// holds the last style, so each new level rerolls until it differs.
	/// </summary>
	int prevLevel = 99;
	int bldg;
	Quaternion randomRotation;
	GameObject terrain;
	public int levelStyle;
	Vector3 rockPlacement;
	/// <summary>
	/// Stays 0 at the main menu until Start or Resume increments it; each Continue adds 1 more.
	/// </summary>
	public int gameLevel;
	/// <summary>
	/// Growth factor for the play area. Each placement radius is base * (1 + scale), and the
	/// terrain gets scale + 0.1 added to its size. It comes from gameLevel / 25, is reduced from
	/// level 25 on, and is nudged up when placements crowd.
	/// </summary>
	float gameLevelScale;
	Vector2 pointTwoD;
	/// <summary>
	/// Set to 10 + gameLevel * 10 both for the intro screen and as SceneCreation's building count.
	/// Update ends play only when it reads 0 after the build.
	/// </summary>
	public int bldgCount;
	public int maxPlatforms;
	public int maxPowerUps;
	/// <summary>
	/// Set by the end screens' Main Menu button; the next Update destroys this object.
	/// </summary>
	bool newGame;
	public GameObject playerPrefab;
	GameObject player;
	GameObject startMenuPlayer;
	/// <summary>
	/// Request flag. DelayLoadLevelModeTwo sets it, and play mode calls SceneCreation while it is
	/// true. SceneCreation clears it at the end, and the bldgCount == 0 check waits for that.
	/// </summary>
	public bool buildLevel;
	public int gameMode;
	public int timeBonusAward;
	public string playerName = System.String.Empty;
	public Material greenOgre;
	public Material blueOgre;
	public Material redOgre;
	public Material yellowOgre;
	public Material orangeOgre;
	public Material purpleOgre;
	public GUIStyle ogreStompLogo;
	public GUIStyle levelStartStyle;
	public GUIStyle levelStartText;
	public GUIStyle levelStartTitle;
	public GUIStyle highScoresStyleMain;
	public GUIStyle scoresTextLeft;
	public GUIStyle scoresTextCenter;
	public GUIStyle scoresTextRight;
	public GUIStyle nameField;
	public GUIStyle mainBorder;
	public GUIStyle blueSkin;
	public GUIStyle greenSkin;
	public GUIStyle yellowSkin;
	public GUIStyle purpleSkin;
	public GUIStyle redSkin;
	public GUIStyle orangeSkin;
	GUIStyle nameButton;
	public GUIStyle buttonBorder;
	public GUIStyle mainButtonDisabled;
	public GUIStyle mainButton;
	public GUIStyle redButton;
	public GUIStyle arrowRight;
	public GUIStyle arrowLeft;
	public GUIStyle arrowUp;
	public GUIStyle arrowDown;
	public GUIStyle tattooOne;
	public GUIStyle tattooTwo;
	public GUIStyle tattooThree;
	public Texture tattooOneTexture;
	public Texture tattooTwoTexture;
	public Texture tattooThreeTexture;
	public AudioClip buttonPress;
	public AudioClip buttonPressCancel;
	public AudioClip levelComplete;
	public AudioClip ogreGruntMain;
	public AudioClip gameOver;
	public AudioClip rotateClip;
	public AudioClip selectSoundMain;
	public GameObject tempTargetPrefab;
	/// <summary>
	/// Orbit target spawned at the player on level end or game over. The camera follows it while it
	/// spins, and play mode destroys it and points the camera back at the player.
	/// </summary>
	GameObject tempTarget;
	GameObject mainCamera;
	GameObject levelMain;
	bool levelCompletePlayed;
	bool gameOverPlayed;
	bool noNameError;
	bool gamePaused;
	/// <summary>
	/// Mode to return to when the pause or Info screen is closed.
	/// </summary>
	int previousMode;
	public GameObject minimapCameraPrefab;
	GameObject minimapCamera;
	public bool newHighScore;
	public bool newHighLevel;
	/// <summary>
	/// Counts rejected positions for buildings and power-ups. Past 50, the terrain and the
	/// placement radius grow a step and the count restarts. It is not reset between levels, so a
	/// leftover count carries into the next build.
	/// </summary>
	int gameLevelTooSmall;
	/// <summary>
	/// Child of the main camera. It is shown by the intro's Start button and by Continue, and
	/// hidden by SceneCreation and by the end and pause modes.
	/// </summary>
	GameObject barnDoor;
	bool highScoresChecked;
	bool createOgre;
	/// <summary>
	/// Slot 1–5 being filled by the creation screen; Create Ogre writes the CHAR keys under this
	/// number.
	/// </summary>
	int creatingOgre;
	bool ogreSelected;
	/// <summary>
	/// Selected slot 1–5. All CHAR and SG keys append it, and Cancel on the creation screen sets it
	/// to 0.
	/// </summary>
	public int playersOgre;
	/// <summary>
	/// playerTattoo 0–3 and ogreCreationMaterial 1–6 use the same codes as CHARTAT and CHARSKIN,
	/// which SceneCreation and the slot buttons switch on to pick the decal and skin.
	/// </summary>
	int playerTattoo;
	int ogreCreationMaterial = 1;
	Material tempMaterial;
	bool resettingScores;
	bool resettingLevels;
	bool showStats;
	/// <summary>
	/// First 1-based position in playerAchievementList shown by the stats view; the arrows move it.
	/// </summary>
	public int achStart;
	public int achEnd;
	int curFirstAch = 1;
	/// <summary>
	/// Achievement numbers 1–44 the selected ogre has, rebuilt from PlayerPrefs each time a slot is
	/// chosen.
	/// </summary>
	public List<int> playerAchievementList = new List<int>();
	/// <summary>
	/// Set on each play frame and cleared once GameOver writes the ogre's game count and bests, so
	/// those are recorded once per game.
	/// </summary>
	bool updateStats;
	public bool levelFinished = false;
	bool deletingOgre;
	/// <summary>
	/// Time the rotate sound last started for each arrow, so holding an arrow repeats the sound at
	/// most once a second.
	/// </summary>
	float rotateClipStartLeft;
	float rotateClipStartRight;
	/// <summary>
	/// Set by Resume. SceneCreation then takes any style, loads the saved score, time, energy,
	/// health and counters, and clears it.
	/// </summary>
	bool resumeGame;
	/// <summary>
	/// Makes mode 3 write the saved game once per completed level; play mode sets it true again.
	/// </summary>
	bool saveAfterLevel = true;

	/// <summary>
	/// Waits one second, then enables the movement controller on the player field.
	/// </summary>
	IEnumerator TurnControllerBackOn(GameObject tempPlayer) {
		yield return new WaitForSeconds(1.0f);
		player.transform.GetComponent<CharacterControllercs>().enabled = true;
	}

	/// <summary>
	/// Builds one level in the freshly loaded scene. It picks a style, spawns terrain and ground,
	/// and sets up or restores the player. It then places platforms, trees, buildings, power-ups
	/// and rocks at random points inside a circle around the origin. Each stored object is retried
	/// until its creationCollider clears the earlier ones, and the helper colliders are destroyed
	/// at the end, except the player's.
	/// </summary>
	void SceneCreation() {
		// Resets the per-level geyser tally before the new level starts.
		GetComponent<Achievements>().geyserCount = 0;
		// reset array and count for this level
		count = 0;

		// Choose a random level style
		while (levelStyle == prevLevel) {
			levelStyle = Random.Range(0,4);
		}

		// Level 1 and resumed games take any of the four styles, so the no-repeat rule only holds
		// between consecutive levels of one run.
		if (gameLevel == 1 || resumeGame == true) {
			levelStyle = Random.Range(0,4);
		}
		prevLevel = levelStyle;
		// Marks the chosen style as visited this game in the Achievements region table.
		GetComponent<Achievements>().regionsThisGame[levelStyle,1] = 1;
		// Integer division: levels 1–24 give 0, 25–49 give 1 and 50–74 give 2, so the area grows
		// in steps of 25 levels.
		gameLevelScale = gameLevel / 25;

		// Create terrain and background elements per style
		switch(levelStyle) {
		case 0:
			terrain = Instantiate(mountainsPrefab, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			ground = Instantiate(groundPrefab, new Vector3(-1000,0,-1000), Quaternion.identity) as GameObject;
			break;

		case 1:
			terrain = Instantiate(mountainsPrefabB, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			ground = Instantiate(groundPrefabB, new Vector3(-1000,0,-1000), Quaternion.identity) as GameObject;
			break;

		case 2:
			terrain = Instantiate(mountainsPrefabC, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			ground = Instantiate(groundPrefabC, new Vector3(-1000,0,-1000), Quaternion.identity) as GameObject;
			break;

		case 3:
			terrain = Instantiate(mountainsPrefabD, new Vector3(0,0,0), Quaternion.identity) as GameObject;
			ground = Instantiate(groundPrefabD, new Vector3(-1000,0,-1000), Quaternion.identity) as GameObject;
			break;

		}
		// From level 25 up, each step is cut by 0.7, leaving 0.3 per 25 levels. Level 30 gives 1 -
		// 0.7 = 0.3, and level 60 gives 2 - 1.4 = 0.6.
		if (gameLevel >= 25) {
			gameLevelScale -= 0.7f * (gameLevel / 25);
		}
		// Adds scale + 0.1 to each axis of the terrain's scale: +0.1 below level 25 and +0.4 at
		// level 30.
		terrain.transform.localScale += new Vector3(gameLevelScale + 0.1f,gameLevelScale + 0.1f,gameLevelScale + 0.1f);

		// The player persists across scene loads, so it is only created when no Player-tagged
		// object exists. Later levels reuse it, with its skin, score and health.
		player = GameObject.FindWithTag("Player");
		if (player == null) {
			player = Instantiate(playerPrefab, new Vector3(10,1,10), Quaternion.identity) as GameObject;
			DontDestroyOnLoad(player);
			// CHARSKIN codes 1–6 pick the skin. tempMaterial keeps the chosen material so the
			// tattoo switch below can set its decal.
			switch(PlayerPrefs.GetInt("CHARSKIN" + playersOgre)) {
			case 1:
				player.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = greenOgre;
				tempMaterial = greenOgre;
				break;
			case 2:
				player.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = blueOgre;
				tempMaterial = blueOgre;
				break;
			case 3:
				player.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = yellowOgre;
				tempMaterial = yellowOgre;
				break;
			case 4:
				player.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = redOgre;
				tempMaterial = redOgre;
				break;
			case 5:
				player.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = purpleOgre;
				tempMaterial = purpleOgre;
				break;
			case 6:
				player.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = orangeOgre;
				tempMaterial = orangeOgre;
				break;
			}
			// CHARTAT codes 0–3 set or clear _DecalTex on the skin Material object held in the
			// field, not on a per-renderer copy, so every renderer using that material shows the
			// decal.
			switch(PlayerPrefs.GetInt("CHARTAT" + playersOgre)) {
			case 0:
				tempMaterial.SetTexture("_DecalTex",null);		// None
				break;
			case 1:
				tempMaterial.SetTexture("_DecalTex",tattooOneTexture);
				break;
			case 2:
				tempMaterial.SetTexture("_DecalTex",tattooTwoTexture);
				break;
			case 3:
				tempMaterial.SetTexture("_DecalTex",tattooThreeTexture);
				break;
			}
		}

		// Restores what mode 3 saved under SG+slot keys, so a resumed run continues with its
		// score, remaining time, energy, health and game-wide counters.
		if (resumeGame == true) {
			Debug.Log("Creating Resumed Game Level");
			player.transform.GetComponent<PlayerHealth>().levelStartTime = Time.time;
			// Hides the sprint trail at the start of a resumed level.
			player.transform.Find("SprintTrail").particleSystem.renderer.enabled = false;
			transform.GetComponent<Achievements>().totalJumpsGame = PlayerPrefs.GetInt("SG" + playersOgre + "TJG");
			transform.GetComponent<Achievements>().pointPowerUpsGame = PlayerPrefs.GetInt("SG" + playersOgre + "PPUG");
			transform.GetComponent<Achievements>().healthPowerUpsGame = PlayerPrefs.GetInt("SG" + playersOgre + "HPUG");
			transform.GetComponent<Achievements>().clockPowerUpsGame = PlayerPrefs.GetInt("SG" + playersOgre + "CPUG");
			transform.GetComponent<Achievements>().pointsThisLevel = PlayerPrefs.GetInt("SG" + playersOgre + "PTL");
			player.transform.GetComponent<PlayerHealth>().playerScore = PlayerPrefs.GetInt("SG" + playersOgre + "PTS");
			player.transform.GetComponent<PlayerHealth>().maxTime = PlayerPrefs.GetFloat("SG" + playersOgre + "MT");
			player.transform.GetComponent<PlayerHealth>().curEnergy = PlayerPrefs.GetInt("SG" + playersOgre + "CE");
			player.transform.GetComponent<PlayerHealth>().curHealth = PlayerPrefs.GetInt("SG" + playersOgre + "CH");
			resumeGame = false;
		}

		// Tells the player's building collider which style is active this level.
		player.transform.Find("buildingCollider").GetComponent<PlayerHit>().levelMode = levelStyle;
		player.GetComponent<CharacterController>().radius = 0.5f;
		// Records the remaining time at level start, which the time bar measures maxTime against.
		player.transform.GetComponent<PlayerHealth>().timeAtLevelStart = player.transform.GetComponent<PlayerHealth>().maxTime;

		// Slot 0 holds the player so nothing is placed on its creationCollider. The player prefab
		// therefore needs a child of that name, and it survives the final cleanup because its
		// parent is tagged Player.
		prefabArray[0] = player;
		count++;

		// The minimap camera is created only when the field holds no live camera.
		if (minimapCamera == null) {
			minimapCamera = Instantiate(minimapCameraPrefab, new Vector3(0,0,0), Quaternion.Euler(90,0,0)) as GameObject;
		}

		if (gameLevel > 0) {
			// Pushes the fog out as the area grows: 80 below level 25 and 92 at level 30 (80 + 40
			// * 0.3).
			RenderSettings.fogEndDistance = 80 + (40 * gameLevelScale);
		}

		// Moves the player to the spawn point and disables its movement controller, then starts
		// the coroutine that re-enables it.
		player.transform.position = new Vector3(10,1,10);
		player.transform.GetComponent<CharacterControllercs>().enabled = false;
		player.transform.GetComponent<PlayerHealth>().maxTimeDisplay = player.transform.GetComponent<PlayerHealth>().timeLeft;
		StartCoroutine(TurnControllerBackOn(player));

		// Start Creating the Level
		maxPlatforms = (int)Mathf.Floor(gameLevel / 10 + 5); 	// Setting initial platform amount
		// maxPlatforms is gameLevel/10 + 5 in integer arithmetic, e.g. 7 at level 23. Pass x
		// creates a platform only when a roll of 1–99 is below x * 20. Pass 1 succeeds 19 times in
		// 99, and pass 5 onward always succeeds.
		for (x = 1; x < maxPlatforms; x++) {
			y = Random.Range(1,100); 		//determine if platform will be Created
			if(y < x * 20){
				randomRotation = Quaternion.Euler(0, Random.Range(0,360), 0); 	//set random rotation

					switch (levelStyle) {
					case 0:
						prefabTemp = Instantiate(platform, new Vector3(0,0,0), randomRotation) as GameObject;
						break;
					case 1:
						prefabTemp = Instantiate(platformB, new Vector3(0,0,0), randomRotation) as GameObject;
						break;
					case 2:
						prefabTemp = Instantiate(platformC, new Vector3(0,0,0), randomRotation) as GameObject;
						break;
					case 3:
						prefabTemp = Instantiate(platformD, new Vector3(0,0,0), randomRotation) as GameObject;
						break;
					}
					colTest = false;
					// Rolls a point within radius 30 * (1 + scale), using the random vector's x
					// and y as world x and z. The point is retried while the new platform's
					// creationCollider bounds contain the centre of any stored creationCollider.
					while (colTest == false) {
						pointTwoD = Random.insideUnitSphere * (30 + 30 * gameLevelScale);
						xCoord = pointTwoD.x;
						zCoord = pointTwoD.y;
						prefabTemp.transform.position = new Vector3(xCoord,0,zCoord);
						colTest = true;
						if (count > 0) {
							for (z = 0; z < count; z++) {
								// Every stored object and the new one must have a child named
								// creationCollider with a collider, since both lookups are used
								// directly.
								prefabTempChild = prefabTemp.transform.Find("creationCollider").gameObject;
								prefabArrayChild = prefabArray[z].transform.Find("creationCollider").gameObject;
								if(prefabTempChild.collider.bounds.Contains(prefabArrayChild.transform.position)) {
									colTest = false;
								}
							}
						}
					}
					prefabArray[count] = prefabTemp;
					count++;
			}
		}
		// The tree count is 11 + 2 * (gameLevel/10) in integer arithmetic: 11 below level 10 and
		// 15 at level 25. Trees are placed within radius 40 * (1 + scale).
		for (x = 1; x < (12 + Mathf.Floor(gameLevel / 10) * 2); x++) {
			randomRotation = Quaternion.Euler(0, Random.Range(0,360), 0); 	//set random rotation
			switch (levelStyle) {
			case 0:
				prefabTemp = Instantiate(treePrefab, new Vector3(0,0,0), randomRotation) as GameObject;
				break;
			case 1:
				prefabTemp = Instantiate(treePrefabB, new Vector3(0,0,0), randomRotation) as GameObject;
				break;
			case 2:
				prefabTemp = Instantiate(treePrefabC, new Vector3(0,0,0), randomRotation) as GameObject;
				break;
			case 3:
				prefabTemp = Instantiate(treePrefabD, new Vector3(0,0,0), randomRotation) as GameObject;
				break;
			}
			colTest = false;
			while (colTest == false) {
				pointTwoD = Random.insideUnitSphere * (40 + 40 * gameLevelScale);
				xCoord = pointTwoD.x;
				zCoord = pointTwoD.y;
				prefabTemp.transform.position = new Vector3(xCoord,0,zCoord);
				colTest = true;
				for (z = 0; z < count; z++) {
					prefabTempChild = prefabTemp.transform.Find("creationCollider").gameObject;
					prefabArrayChild = prefabArray[z].transform.Find("creationCollider").gameObject;
					// Unlike platforms, a tree is rejected when its centre lies inside a stored
					// object's creationCollider bounds.
					if(prefabArrayChild.collider.bounds.Contains(prefabTempChild.transform.position)) {
						colTest = false;
					}
				}
			}
			prefabArray[count] = prefabTemp;
			count++;
		}
		// One building per bldgCount, e.g. 40 at level 3; this is the same figure Update waits to
		// see reach 0.
		bldgCount = (10 + gameLevel * 10);
		for (x = 0; x < bldgCount; x++){
			randomRotation = Quaternion.Euler(0, Random.Range(0,360), 0); 	//set random rotation
			// Picks one of the style's four building prefabs.
			bldg = Random.Range(0,4);
			switch (levelStyle) {
			case 0:
				prefabTemp = Instantiate(buildingsA[bldg], new Vector3(0,0,0), randomRotation) as GameObject;
				break;
			case 1:
				prefabTemp = Instantiate(buildingsB[bldg], new Vector3(0,0,0), randomRotation) as GameObject;
				break;
			case 2:
				prefabTemp = Instantiate(buildingsC[bldg], new Vector3(0,0,0), randomRotation) as GameObject;
				break;
			case 3:
				prefabTemp = Instantiate(buildingsD[bldg], new Vector3(0,0,0), randomRotation) as GameObject;
				break;
			}
			colTest = false;
			while (colTest == false) {
				// After more than 50 rejected positions, the terrain grows by 0.01 per axis and
				// the building radius by 0.4 (40 * 0.01). The larger scale applies to every later
				// placement this level.
				if(gameLevelTooSmall > 50) {
					terrain.transform.localScale += new Vector3(0.01f,0.01f,0.01f);
					gameLevelScale += 0.01f;
					gameLevelTooSmall = 0;
				}
				pointTwoD = Random.insideUnitSphere * (40 + 40 * gameLevelScale);
				xCoord = pointTwoD.x;
				zCoord = pointTwoD.y;
				prefabTemp.transform.position = new Vector3(xCoord,0,zCoord);
				colTest = true;
				for (z = 0; z < count; z++) {
					prefabTempChild = prefabTemp.transform.Find("creationCollider").gameObject;
					prefabArrayChild = prefabArray[z].transform.Find("creationCollider").gameObject;
					if(prefabArrayChild.collider.bounds.Contains(prefabTempChild.transform.position)) {
						colTest = false;
						gameLevelTooSmall++;
					}
				}
			}
			prefabArray[count] = prefabTemp;
			count++;
		}
		// Scatters 999 rocks within the building radius with no overlap test and without storing
		// them in prefabArray.
		for (x = 1; x < 1000; x++) {
			pointTwoD = Random.insideUnitSphere * (40 + 40 * gameLevelScale);
			xCoord = pointTwoD.x;
			zCoord = pointTwoD.y;
			rockPlacement = new Vector3(xCoord,0,zCoord);
			randomRotation = Quaternion.Euler(0, Random.Range(0,360), 0); 	//set random rotation
			bldg = Random.Range(0,2);
			switch (levelStyle) {
			case 0:
				prefabTemp = Instantiate(rockPrefabs[bldg], rockPlacement, randomRotation) as GameObject;
				break;
			case 1:
				prefabTemp = Instantiate(rockPrefabsB[bldg], rockPlacement, randomRotation) as GameObject;
				break;
			case 2:
				prefabTemp = Instantiate(rockPrefabsC[bldg], rockPlacement, randomRotation) as GameObject;
				break;
			case 3:
				prefabTemp = Instantiate(rockPrefabsD[bldg], rockPlacement, randomRotation) as GameObject;
				break;
			}
		}
		// Power-ups start at level 3. The count is gameLevel/10 + 1 in integer arithmetic: 1 for
		// levels 3–9 and 2 for 10–19.
		if (gameLevel > 2) {
			maxPowerUps = (int)Mathf.Floor(gameLevel / 10 + 1);
		} else {
			maxPowerUps = 0;
		}
		// A roll of 81–99 out of 0–99, 19 chances in 100, adds one more, so levels 1 and 2 can
		// still get one.
		if (Random.Range(0,100) > 80) {
			maxPowerUps += 1;
		}
		// Power-ups use the platform radius of 30 * (1 + scale) and the platform-style check, and
		// they also grow the area when crowded.
		for (x = 0; x < maxPowerUps; x++) {
			// randomly place power ups in level
			randomRotation = Quaternion.Euler(0, Random.Range(0,360), 0); 	//set random rotation
			prefabTemp = Instantiate(powerUpPrefab, new Vector3(0,0,0), randomRotation) as GameObject;
			colTest = false;
			while (colTest == false) {
				if(gameLevelTooSmall > 50) {
					terrain.transform.localScale += new Vector3(0.01f,0.01f,0.01f);
					gameLevelScale += 0.01f;
					gameLevelTooSmall = 0;
				}
				pointTwoD = Random.insideUnitSphere * (30 + 30 * gameLevelScale);
				xCoord = pointTwoD.x;
				zCoord = pointTwoD.y;
				prefabTemp.transform.position = new Vector3(xCoord,0,zCoord);
				colTest = true;
				if (count > 0) {
					for (z = 0; z < count; z++) {
						prefabTempChild = prefabTemp.transform.Find("creationCollider").gameObject;
						prefabArrayChild = prefabArray[z].transform.Find("creationCollider").gameObject;
						if(prefabTempChild.collider.bounds.Contains(prefabArrayChild.transform.position)) {
							colTest = false;
							gameLevelTooSmall++;
						}
					}
				}
			}
			prefabArray[count] = prefabTemp;
			count++;
		}
		// Clears the build request so Update doesn't rebuild, and hides the barn door now that the
		// level exists.
		buildLevel = false;
		barnDoor.SetActive(false);

		// The creationCollider helpers only serve spacing, so all are destroyed except the
		// player's, which the next build needs for slot 0. Each tagged object must have a parent,
		// since its parent's tag is read.
		GameObject[] thePartsIWantToDestroy = GameObject.FindGameObjectsWithTag("creationCollider");
		foreach(GameObject temps in thePartsIWantToDestroy) {
			if (temps.transform.parent.tag != "Player") {
				Destroy(temps);
			}
		}
	}

	/// <summary>
	/// Caches the tagged music, level and camera objects and the barn door child once. They must
	/// exist in the scene where this object starts.
	/// </summary>
	void Start () {
		musicBox = GameObject.FindWithTag("musicSystem");
		levelMain = GameObject.FindWithTag("levelMain");
		DontDestroyOnLoad(gameObject);
		mainCamera = GameObject.FindWithTag("MainCamera");
		barnDoor = mainCamera.transform.FindChild("BarnDoor").gameObject;
	}

	/// <summary>
	/// Merges this game's score and level into the two five-entry tables. Slot 5 of each six-entry
	/// array takes this game's value. Array.Sort(keys, items) orders the values ascending and
	/// carries the names along, and Reverse makes them descending, so writing back the first five
	/// drops the lowest. For example, 500, 400, 300, 200, 100 plus 250 becomes 500, 400, 300, 250,
	/// 200.
	/// </summary>
	void CheckHighScores() {
		int[] tempScoreList = new int[6];
		string[] tempNameList = new string[6];
		int[] tempLevelList = new int[6];
		string[] tempLNameList = new string[6];
		for (x = 0; x < 5; x++) {
			tempScoreList[x] = PlayerPrefs.GetInt("HighScore" + (x + 1));
			tempNameList[x] = PlayerPrefs.GetString("HighScoreName" + (x + 1));
			tempLevelList[x] = PlayerPrefs.GetInt("HighLevel" + (x + 1));
			tempLNameList[x] = PlayerPrefs.GetString("HighLevelName" + (x + 1));
			// A flag is set when the value beats any stored entry, including empty ones read as 0.
			// Any positive score therefore flags while the table has a free slot.
			if (player.GetComponent<PlayerHealth>().playerScore > tempScoreList[x]) {
				newHighScore = true;
			}
			if (gameLevel > tempLevelList[x]) {
				newHighLevel = true;
			}
		}
		tempScoreList[5] = player.GetComponent<PlayerHealth>().playerScore;
		tempNameList[5] = playerName;
		tempLevelList[5] = gameLevel;
		tempLNameList[5] = playerName;

		System.Array.Sort(tempScoreList, tempNameList); // sort smallest to highest
		System.Array.Sort(tempLevelList, tempLNameList);

		System.Array.Reverse(tempScoreList); 		// reverse so highest to lowest
		System.Array.Reverse(tempNameList);
		System.Array.Reverse(tempLevelList);
		System.Array.Reverse(tempLNameList);

		for (x = 0; x < 5; x++) {
			PlayerPrefs.SetInt("HighScore" + (x + 1), tempScoreList[x]);
			PlayerPrefs.SetString("HighScoreName" + (x + 1), tempNameList[x]);
			PlayerPrefs.SetInt("HighLevel" + (x + 1), tempLevelList[x]);
			PlayerPrefs.SetString("HighLevelName" + (x + 1), tempLNameList[x]);
		}
		// GameOver runs every frame in modes 4 and 5, so this stops the same game being merged
		// twice.
		highScoresChecked = true;
	}

	/// <summary>
	/// Runs each frame of modes 4 and 5. Flags make the high-score merge, the end sound and the
	/// stat update happen once, while the orbit target turns every frame.
	/// </summary>
	void GameOver() {
		if (highScoresChecked == false) {
			CheckHighScores();										//Check to set high scores

		}
		if (gameOverPlayed == false) {
			if (newHighScore == true || newHighLevel == true) {		// if either is true, Play Level Complete, else player has died
				// In mode 4, Update's death animation is left playing; only time-out gets Dance or
				// Cry here.
				if (gameMode != 4) {
					player.transform.FindChild("MaleOgre001").animation.Play("Dance");		// Play the victory dance
				}
				audio.PlayOneShot(levelComplete, 1);
			} else {
				if (gameMode != 4) {
					player.transform.FindChild("MaleOgre001").animation.Play("Cry");		// Play the crying animation for loser
				}
				audio.PlayOneShot(gameOver, 1);
			}
		gameOverPlayed = true;
		}

		// Update current ogre stats
		if (updateStats == true) {
			// Records this game against the slot: the game count goes up by 1, and the slot's best
			// score and level rise when beaten.
			PlayerPrefs.SetString("LastPlayerName",playerName);
			PlayerPrefs.SetInt("CHARGAMES" + playersOgre, PlayerPrefs.GetInt("CHARGAMES" + playersOgre) + 1);
			if (PlayerPrefs.GetInt("CHARHSCORE" + playersOgre) < player.GetComponent<PlayerHealth>().playerScore) {
				PlayerPrefs.SetInt("CHARHSCORE" + playersOgre, player.GetComponent<PlayerHealth>().playerScore);
			}
			if (PlayerPrefs.GetInt("CHARHLVL" + playersOgre) < gameLevel) {
				PlayerPrefs.SetInt("CHARHLVL" + playersOgre, gameLevel);
			}
			updateStats = false;
		}

		// Create and rotate camera target asset for backdrop and orbit
		if (tempTarget == null) {
			// The target starts at the player's pose, so the camera's view doesn't jump when it
			// switches over.
			tempTarget = Instantiate(tempTargetPrefab, player.transform.position, player.transform.rotation) as GameObject;
			mainCamera.GetComponent<CameraControllercs>().target = tempTarget;
		}
		// 100 turns of deltaTime/2 degrees each add up to 50 * deltaTime, so the target turns
		// about 50 degrees per second around world up.
		for (x = 0; x < 100; x++) {
			tempTarget.transform.Rotate(Vector3.up * (Time.deltaTime/2), Space.World);
		}

	} // end GameOver()

	/// <summary>
	/// Writes 0 and an empty name to HighScore1 through HighScore6; the tables only read entries
	/// 1–5.
	/// </summary>
	void ResetScores() {
		for (x = 0; x < 6; x++) {
			PlayerPrefs.SetInt("HighScore" + (x + 1), 0);
			PlayerPrefs.SetString("HighScoreName" + (x + 1), System.String.Empty);
		}
	}

	/// <summary>
	/// Writes 0 and an empty name to HighLevel1 through HighLevel6, the level counterpart of
	/// ResetScores.
	/// </summary>
	void ResetLevels() {
		for (x = 0; x < 6; x++) {
			PlayerPrefs.SetInt("HighLevel" + (x + 1), 0);
			PlayerPrefs.SetString("HighLevelName" + (x + 1), System.String.Empty);
		}
	}

	/// <summary>
	/// Removes every key of one slot. The name is read before its key is deleted, because
	/// achievement keys are stored under the name, not the slot number.
	/// </summary>
	void DeleteOgre(int ogreToDelete) {
		string tempName = PlayerPrefs.GetString("CHARNAME" + ogreToDelete);
		PlayerPrefs.DeleteKey("CHARNAME" + ogreToDelete);
		PlayerPrefs.DeleteKey("CHARSKIN" + ogreToDelete);
		PlayerPrefs.DeleteKey("CHARKILLS" + ogreToDelete);
		PlayerPrefs.DeleteKey("CHARTAT" + ogreToDelete);
		PlayerPrefs.DeleteKey("CHARGAMES" + ogreToDelete);
		PlayerPrefs.DeleteKey("CHARLEVELS" + ogreToDelete);
		PlayerPrefs.DeleteKey("CHARHLVL" + ogreToDelete);
		PlayerPrefs.DeleteKey("CHARHSCORE" + ogreToDelete);
		PlayerPrefs.DeleteKey("CHARGEYS" + ogreToDelete);
		PlayerPrefs.DeleteKey("CHARPUPS" + ogreToDelete);
		// This clears achievements 1–44, the same range selection reads.
		for (int ac = 1; ac < 45; ac++) {
			PlayerPrefs.DeleteKey(tempName + "ACH" + ac);
		}
		// The saved game goes too, so a new ogre in this slot can't resume it.
		foreach (string saved in new string[] {"GL","PTS","TL","MT","CE","CH","TJG","PPUG","HPUG","CPUG","PTL"}) {
			PlayerPrefs.DeleteKey("SG" + ogreToDelete + saved);
		}
		// Removes the menu preview and clears the selection, so the menu shows the logo again.
		if (startMenuPlayer != null) {
			Destroy (startMenuPlayer);
		}
		ogreSelected = false;
		playerName = System.String.Empty;
	}//End DeleteOgre()

	/// <summary>
	/// Started just before LoadLevel. This object survives the load, and after 0.1 s it enters play
	/// mode and requests the build, so the next play-mode Update calls SceneCreation.
	/// </summary>
	IEnumerator DelayLoadLevelModeTwo() {
		yield return new WaitForSeconds(0.1f);
		gameMode = 2;
		buildLevel = true;
	}

	/// <summary>
	/// Immediate-mode GUI that may run several times per frame. Each GUI.Button call both draws the
	/// button and returns true on the call that handles a click, and gameMode picks which screen is
	/// drawn.
	/// </summary>
	void OnGUI () {
		switch (gameMode) {
		case 0:	// MAIN GAME MODE
			///////////////////////////////////////////////////////////////////
			/////////////////////RESET LEVEL SCORES AREA///////////////////////
			///////////////////////////////////////////////////////////////////
			if (resettingLevels == true) {
				// While its flag is set, each confirm dialog replaces the whole menu; the flags
				// are checked in the order levels, scores, delete.
				GUI.Box(new Rect(10,10,Screen.width-20,Screen.height-20),System.String.Empty,mainBorder);
				GUI.Label(new Rect(Screen.width/2,Screen.height/2 - 60, 0,0), "Are you Sure You Want to Reset the High Levels Table?", scoresTextCenter);
				if (GUI.Button(new Rect(Screen.width/2 - 100,Screen.height/2, 80,30), "Yes", mainButton)) {
					audio.PlayOneShot(buttonPress, 1);
					ResetLevels();
					resettingLevels = false;
				}
				if (GUI.Button(new Rect(Screen.width/2 + 20,Screen.height/2, 80,30), "No", mainButton)) {
					audio.PlayOneShot(buttonPress, 1);
					resettingLevels = false;
				}
			///////////////////////////////////////////////////////////////////
			///////////////////HIGH SCORE RESET AREA///////////////////////////
			///////////////////////////////////////////////////////////////////
			}else if (resettingScores == true) {
				GUI.Box(new Rect(10,10,Screen.width-20,Screen.height-20),System.String.Empty,mainBorder);
				GUI.Label(new Rect(Screen.width/2,Screen.height/2 - 60, 0,0), "Are you Sure You Want to Reset the High Scores Table?", scoresTextCenter);
				if (GUI.Button(new Rect(Screen.width/2 - 100,Screen.height/2, 80,30), "Yes", mainButton)) {
					audio.PlayOneShot(buttonPress, 1);
					ResetScores();
					resettingScores = false;
				}
				if (GUI.Button(new Rect(Screen.width/2 + 20,Screen.height/2, 80,30), "No", mainButton)) {
					audio.PlayOneShot(buttonPress, 1);
					resettingScores = false;
				}
			///////////////////////////////////////////////////////////////////
			/////////////////////DELETE OGRE AREA//////////////////////////////
			///////////////////////////////////////////////////////////////////
			}else if (deletingOgre == true) {
				GUI.Box(new Rect(10,10,Screen.width-20,Screen.height-20),System.String.Empty,mainBorder);
				// The name shown, and the slot deleted on Yes, come from playersOgre, the selected
				// slot.
				GUI.Label(new Rect(Screen.width/2,Screen.height/2 - 60, 0,0), "Are you Sure You Want to Delete " + PlayerPrefs.GetString("CHARNAME" + playersOgre), scoresTextCenter);
				if (GUI.Button(new Rect(Screen.width/2 - 100,Screen.height/2, 80,30), "Yes", mainButton)) {
					audio.PlayOneShot(buttonPress, 1);
					DeleteOgre(playersOgre);
					deletingOgre = false;
				}
				if (GUI.Button(new Rect(Screen.width/2 + 20,Screen.height/2, 80,30), "No", mainButton)) {
					audio.PlayOneShot(buttonPress, 1);
					deletingOgre = false;
				}
			////////////////////////////////////////////////////////////////////
			/////////////////////MAIN GAMEMODE AREA/////////////////////////////
			////////////////////////////////////////////////////////////////////
			} else {
				//Main Menu- High Scores
				GUI.Box(new Rect(10,10,240,280),System.String.Empty,mainBorder);
				GUI.Label(new Rect(127,40,0,0), "HIGH SCORES", highScoresStyleMain);
				// Entries stored as 0 show as Empty, so a table reset to zeros reads as empty.
				for (x = 0; x < 5; x++) {
					if (PlayerPrefs.GetInt("HighScore" + (x + 1)) > 0) {
						GUI.Label(new Rect(122,80 + x * 30,0,0), System.String.Empty + PlayerPrefs.GetInt("HighScore" + (x + 1)), scoresTextRight);
						GUI.Label(new Rect(127,80 + x * 30,0,0), "-", scoresTextCenter);
						GUI.Label(new Rect(137,80 + x * 30,200,0), System.String.Empty + PlayerPrefs.GetString("HighScoreName" + (x + 1)), scoresTextLeft);
					}
					else {
						GUI.Label(new Rect(127,80 + x * 30,0,0), "Empty", scoresTextCenter);
					}
				}
				if (showStats == false) {
					if (GUI.Button(new Rect(67,235,120,30), "Reset Scores", mainButton)) {
						audio.PlayOneShot(buttonPress, 1);
						resettingScores = true;
					}
				}
				//Main Menu- High Levels
				GUI.Box(new Rect(Screen.width-250,10,240,280),System.String.Empty,mainBorder);
				GUI.Label(new Rect(Screen.width-127,40,0,0), "HIGHEST LEVEL", highScoresStyleMain);
				for (x = 0; x < 5; x++) {
					if (PlayerPrefs.GetInt("HighLevel" + (x + 1)) > 0) {
						GUI.Label(new Rect(Screen.width-132,80 + x * 30,0,0), System.String.Empty + PlayerPrefs.GetInt("HighLevel" + (x + 1)), scoresTextRight);
						GUI.Label(new Rect(Screen.width-127,80 + x * 30,0,0), "-", scoresTextCenter);
						GUI.Label(new Rect(Screen.width-117,80 + x * 30,200,0), System.String.Empty + PlayerPrefs.GetString("HighLevelName" + (x + 1)), scoresTextLeft);
					}
					else {
						GUI.Label(new Rect(Screen.width-127,80 + x * 30,0,0), "Empty", scoresTextCenter);
					}
				}
				if (showStats == false) {
					if (GUI.Button(new Rect(Screen.width-187,235,120,30), "Reset Levels", mainButton)) {
						audio.PlayOneShot(buttonPress, 1);
						resettingLevels = true;
					}
				}
				//Main Menu- Create or Select Player
				GUI.Box(new Rect(Screen.width/2 - 140,10,280,160),System.String.Empty,mainBorder);
				if (createOgre == false) {
					if (ogreSelected == true) {
						// RepeatButton stays true while held, so the preview turns 120 degrees per
						// second, and the sound restarts at most once a second per arrow.
						if (GUI.RepeatButton(new Rect (Screen.width/2 + 76,180,64,64),System.String.Empty, arrowRight) && startMenuPlayer != null) {
							if (Time.time - rotateClipStartRight > 1) {
								audio.PlayOneShot(rotateClip, 1);
								rotateClipStartRight = Time.time;
							}
							startMenuPlayer.transform.Rotate(Vector3.up * 120 * Time.deltaTime);
						}
						if (GUI.RepeatButton(new Rect (Screen.width/2 - 140,180,64,64),System.String.Empty, arrowLeft) && startMenuPlayer != null) {
							if (Time.time - rotateClipStartLeft > 1) {
								audio.PlayOneShot(rotateClip, 1);
								rotateClipStartLeft = Time.time;
							}
							startMenuPlayer.transform.Rotate(Vector3.down * 120 * Time.deltaTime);
						}
					}
					// Title Graphic
					if (ogreSelected == false) {
						// The logo only shows while no ogre is selected.
						GUI.Label(new Rect(Screen.width/2 - 130,25,256,128),System.String.Empty,ogreStompLogo);
					}
					if (showStats == false) {
						// Character Selection Row
						GUI.Box(new Rect(10,Screen.height-100,Screen.width-20,90),System.String.Empty,mainBorder);
						GUI.Label(new Rect(Screen.width/2,Screen.height-75,0,0), "- Choose An Ogre -", scoresTextCenter);
						// Five slots, CHARNAME1 to CHARNAME5, where an empty name marks a free
						// slot. Button x is width/5 * x + 40 in integer pixels, and its width is
						// width/5 - 80. On a 1000-wide screen, slot 1 starts at 40 and slot 2 at
						// 240, each 120 wide.
						for (x = 0; x < 5; x++) {
							if (PlayerPrefs.GetString("CHARNAME" + (x + 1)) == System.String.Empty) {
								if (GUI.Button(new Rect(Screen.width/5*(x+1) - (Screen.width/5 - 40),Screen.height-60,Screen.width/5-80,30), "Create an Ogre", mainButton)) {
									audio.PlayOneShot(ogreGruntMain, 1);

									if (startMenuPlayer != null) {
										Destroy (startMenuPlayer);
									}
									// Spawns an idle menu preview at a fixed pose with its
									// movement and collider controllers off. creatingOgre records
									// which slot the creation screen will fill.
									startMenuPlayer = Instantiate(playerPrefab, new Vector3(-0.0371839f,0.8966331f,-7.300023f), Quaternion.Euler(0,168.9523f,0)) as GameObject;
									startMenuPlayer.transform.GetComponent<CharacterControllercs>().enabled = false;
									startMenuPlayer.transform.FindChild("buildingCollider").GetComponent<CharacterController>().enabled = false;
									startMenuPlayer.transform.FindChild("MaleOgre001").animation.Play("idle");
									createOgre = true;
									creatingOgre = x+1;
								}
							} else {
								// The slot whose name equals playerName is drawn in the red style
								// to mark the selection.
								if (PlayerPrefs.GetString("CHARNAME" + (x + 1)) == playerName) {
									nameButton = redButton;
								} else {
									nameButton = mainButton;
								}
								// Existing Character Selection
								if (GUI.Button(new Rect(Screen.width/5*(x+1) - (Screen.width/5 - 40),Screen.height-60,Screen.width/5-80,30), PlayerPrefs.GetString("CHARNAME" + (x + 1)), nameButton)) {
									// Clears the previous ogre's achievements. The loop at the end
									// re-adds each number 1–44 whose name+ACH key holds 1.
									playerAchievementList.Clear();
									audio.PlayOneShot(ogreGruntMain, 1);
									if (startMenuPlayer != null) {
										Destroy (startMenuPlayer);
									}
									playerName = PlayerPrefs.GetString("CHARNAME" + (x + 1));
									startMenuPlayer = Instantiate(playerPrefab, new Vector3(-0.0371839f,0.8966331f,-7.300023f), Quaternion.Euler(0,168.9523f,0)) as GameObject;
									startMenuPlayer.transform.GetComponent<CharacterControllercs>().enabled = false;
									startMenuPlayer.transform.FindChild("buildingCollider").GetComponent<CharacterController>().enabled = false;
									startMenuPlayer.transform.FindChild("MaleOgre001").animation.Play("idle");
									playersOgre = x+1;
									// Applies the slot's skin and tattoo to the preview with the
									// same codes SceneCreation uses.
									switch(PlayerPrefs.GetInt("CHARSKIN" + playersOgre)) {
									case 1:
										startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = greenOgre;
										tempMaterial = greenOgre;
										break;
									case 2:
										startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = blueOgre;
										tempMaterial = blueOgre;
										break;
									case 3:
										startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = yellowOgre;
										tempMaterial = yellowOgre;
										break;
									case 4:
										startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = redOgre;
										tempMaterial = redOgre;
										break;
									case 5:
										startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = purpleOgre;
										tempMaterial = purpleOgre;
										break;
									case 6:
										startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = orangeOgre;
										tempMaterial = orangeOgre;
										break;
									}
									switch(PlayerPrefs.GetInt("CHARTAT" + playersOgre)) {
									case 0:
										if (tempMaterial != null) {
											tempMaterial.SetTexture("_DecalTex",null);		// None
										}
										break;
									case 1:
										tempMaterial.SetTexture("_DecalTex",tattooOneTexture);
										break;
									case 2:
										tempMaterial.SetTexture("_DecalTex",tattooTwoTexture);
										break;
									case 3:
										tempMaterial.SetTexture("_DecalTex",tattooThreeTexture);
										break;
									}
									ogreSelected = true;
									for (int ac = 1; ac < 45; ac++) {
										if (PlayerPrefs.GetInt(playerName + "ACH" + ac) == 1) {
											playerAchievementList.Add(ac);
										}
									}
								}
							}
						}
					} // End showStats
					///////////////////////////////////////////////////////////////////////
					if (ogreSelected == true) {
						if (showStats == false) {
							GUI.Label(new Rect(Screen.width/2,40,0,0), playerName, levelStartText);
							// Show Stats Button
							if (GUI.Button(new Rect(Screen.width/2 - 50,60,100,30), "Stats", mainButton)) {
								// Opens the stats view at the first achievement.
								audio.PlayOneShot(buttonPress, 1);
								showStats = true;
								achEnd = 1;
								achStart = 1;
							}
							//Start Button
							if (GUI.Button(new Rect(Screen.width/2 - 110,100,100,30), "Start", mainButton)) {
								// Fades the menu music, clears game-wide jumps and moves to the
								// level intro; the level is built only after the intro's Start
								// button loads the scene.
								musicBox.GetComponent<MusicSystem>().audioFade = true;
								transform.GetComponent<Achievements>().totalJumpsGame = 0;
								audio.PlayOneShot(buttonPress, 1);
								gameLevel++;								// Start at level 1
								gameMode = 1;
								bldgCount = (10 + gameLevel * 10);	// Set building count for level start display
							}
							//Resume Button
							if (PlayerPrefs.HasKey("SG" + playersOgre + "GL")) {
								if (GUI.Button(new Rect(Screen.width/2 + 10,100,100,30), "Resume", mainButton)) {
									musicBox.GetComponent<MusicSystem>().audioFade = true;
									gameLevel = PlayerPrefs.GetInt("SG" + playersOgre + "GL");
									resumeGame = true;
									audio.PlayOneShot(buttonPress, 1);
									gameLevel++;
									gameMode = 1;
									bldgCount = (10 + gameLevel * 10);	// Set building count for level start display
								}
							} else {
								GUI.Button(new Rect(Screen.width/2 + 10,100,100,30), "Resume", mainButtonDisabled);
							}
						}
						//Delete Ogre Button
						if (showStats == false) {
							if (GUI.Button(new Rect(Screen.width-240,(Screen.height-160),100,30),"Delete",mainButton)) {
								audio.PlayOneShot(buttonPressCancel, 1);
								deletingOgre = true;
							}
						}
					} // End ogreSelected
					if (showStats == true) {
						// n is how many 90-pixel achievement rows fit, in integer arithmetic: a
						// 768-high screen gives 618 / 90 = 6.
						int n = (int)Mathf.Round((Screen.height-150)/90);
						int d = 1;
						int s = 1;
						Debug.Log("n = " + n);
						GUI.Box(new Rect(40,40,Screen.width-80,Screen.height-80),System.String.Empty,mainBorder);
						// s counts list positions from 1 and d counts drawn rows from 1. Entries
						// from position achStart onward are drawn until n rows are filled, each
						// row at y = 90 * d.
						foreach (int i in playerAchievementList) {
							if (d <= n && s >= achStart) {
								// Ogre Has Achievement, draw the box and Icon. Also draw text for end level summary
								GUI.Box(new Rect(70,90 * d,420,84), System.String.Empty, mainBorder);
								GUI.Label(new Rect(150,90 * d + 31,0,0), PlayerPrefs.GetString("ACHNAME" + i), transform.GetComponent<Achievements>().achTitle);
								GUI.Label(new Rect(150,90 * d + 61,0,0), PlayerPrefs.GetString("ACHDESC" + i), scoresTextLeft);
								// Icons are indexed by achievement number, so achIcons must reach
								// index 44.
								GUI.Label(new Rect(83,90 * d + 10,64,64), transform.GetComponent<Achievements>().achIcons[i]);
								d++;
							}
							s++;
						}
						// Achievement Scrolling
						if (playerAchievementList.Count > n) {
							// The arrows only appear when the list overflows. Down stops once the
							// last entry is visible: with 8 entries and n = 6, achStart goes up to
							// 3, showing positions 3–8. The down arrow sits beside the last drawn
							// row.
							if (GUI.Button(new Rect(510,90,64,64),System.String.Empty, arrowUp)) {
								if (achStart > 1) {
									audio.PlayOneShot(rotateClip, 1);
									achStart--;
								}
							}
							if (GUI.Button(new Rect(510,90 * d - 64,64,64),System.String.Empty, arrowDown)) {
								if (n + achStart <= playerAchievementList.Count) {
									audio.PlayOneShot(rotateClip, 1);
									achStart++;
								}
							}
						}
						// Display Statistics
						int z = 0;
						// Each stat line sits 30 pixels below the one before. The local z used
						// here hides the z field inside this block.
						GUI.Label(new Rect(620,90 + z * 30,0,0), "Buildings Destroyed", scoresTextLeft);
						GUI.Label(new Rect(Screen.width-80,90 + z * 30,0,0), System.String.Empty + PlayerPrefs.GetInt("CHARKILLS" + playersOgre), scoresTextRight);
						z++;
						GUI.Label(new Rect(620,90 + z * 30,0,0), "Games Played", scoresTextLeft);
						GUI.Label(new Rect(Screen.width-80,90 + z * 30,0,0), System.String.Empty + PlayerPrefs.GetInt("CHARGAMES" + playersOgre), scoresTextRight);
						z++;
						GUI.Label(new Rect(620,90 + z * 30,0,0), "Levels Completed", scoresTextLeft);
						GUI.Label(new Rect(Screen.width-80,90 + z * 30,0,0), System.String.Empty + PlayerPrefs.GetInt("CHARLEVELS" + playersOgre), scoresTextRight);
						z++;
						GUI.Label(new Rect(620,90 + z * 30,0,0), "Highest Level", scoresTextLeft);
						GUI.Label(new Rect(Screen.width-80,90 + z * 30,0,0), System.String.Empty + PlayerPrefs.GetInt("CHARHLVL" + playersOgre), scoresTextRight);
						z++;
						GUI.Label(new Rect(620,90 + z * 30,0,0), "Highest Score", scoresTextLeft);
						GUI.Label(new Rect(Screen.width-80,90 + z * 30,0,0), System.String.Empty + PlayerPrefs.GetInt("CHARHSCORE" + playersOgre), scoresTextRight);
						z++;
						GUI.Label(new Rect(620,90 + z * 30,0,0), "Geysers Rides", scoresTextLeft);
						GUI.Label(new Rect(Screen.width-80,90 + z * 30,0,0), System.String.Empty + PlayerPrefs.GetInt("CHARGEYS" + playersOgre), scoresTextRight);
						z++;
						GUI.Label(new Rect(620,90 + z * 30,0,0), "Power Ups Used", scoresTextLeft);
						GUI.Label(new Rect(Screen.width-80,90 + z * 30,0,0), System.String.Empty + PlayerPrefs.GetInt("CHARPUPS" + playersOgre), scoresTextRight);
						z++;

						if (GUI.Button(new Rect(Screen.width-200,Screen.height-100,100,30),"Back",mainButton)) {
							audio.PlayOneShot(buttonPressCancel, 1);
							showStats = false;
						}
					}
				}else{
					////////////////// Character Creation Section ///////////////////
					// character selection
					if (GUI.RepeatButton(new Rect (Screen.width/2 + 76,180,64,64),System.String.Empty, arrowRight)) {
						if (Time.time - rotateClipStartRight > 1) {
							audio.PlayOneShot(rotateClip, 1);
							rotateClipStartRight = Time.time;
						}
						startMenuPlayer.transform.Rotate(Vector3.up * 120 * Time.deltaTime);
					}
					if (GUI.RepeatButton(new Rect (Screen.width/2 - 140,180,64,64),System.String.Empty, arrowLeft)) {
						if (Time.time - rotateClipStartLeft > 1) {
							audio.PlayOneShot(rotateClip, 1);
							rotateClipStartLeft = Time.time;
						}
						startMenuPlayer.transform.Rotate(Vector3.down * 120 * Time.deltaTime);
					}
					// create character area
					GUI.Box(new Rect(Screen.width/2 - 140,Screen.height-100,280,90),System.String.Empty,mainBorder);
					GUI.Label(new Rect(Screen.width/2,Screen.height-75,0,0), "Name Your Ogre", scoresTextCenter);
					// The name is typed straight into playerName, which Create Ogre then stores
					// under the slot.
					playerName = GUI.TextField(new Rect(Screen.width/2 - 120,Screen.height-60,240,30), playerName, nameField);
					//Tattoo Selection Box
					GUI.Box(new Rect(10,300,240,160),System.String.Empty,mainBorder);
					GUI.Label(new Rect(127,330,0,0), "Select a Tattoo", scoresTextCenter);
					if (GUI.Button(new Rect(70, 400,120,30), "none", mainButton)) {
						audio.PlayOneShot(selectSoundMain, 1);
						// Writes the decal on the preview's shared material rather than a
						// per-renderer copy, so every renderer using that material shows it.
						// playerTattoo keeps the code for Create Ogre.
						startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.sharedMaterial.SetTexture("_DecalTex",null);
						playerTattoo = 0;
					}
					if (GUI.Button(new Rect (30,340,64,64),System.String.Empty, tattooOne)) {
						audio.PlayOneShot(selectSoundMain, 1);
						startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.sharedMaterial.SetTexture("_DecalTex",tattooOneTexture);
						playerTattoo = 1;
					}
					if (GUI.Button(new Rect (100,340,64,64),System.String.Empty, tattooTwo)) {
						audio.PlayOneShot(selectSoundMain, 1);
						startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.sharedMaterial.SetTexture("_DecalTex",tattooTwoTexture);
						playerTattoo = 2;
					}
					if (GUI.Button(new Rect (170,340,64,64),System.String.Empty,tattooThree)) {
						audio.PlayOneShot(selectSoundMain, 1);
						startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.sharedMaterial.SetTexture("_DecalTex",tattooThreeTexture);
						playerTattoo = 3;
					}
					// Skin Selecting Buttons
					GUI.Label(new Rect(Screen.width/2,30,0,0), "Choose a Skin", scoresTextCenter);
					// Skin buttons store codes 1–6 in ogreCreationMaterial, which stays 1 if none
					// is pressed.
					if (GUI.Button(new Rect(Screen.width/2 - 64,42,32,32),System.String.Empty,greenSkin)) {
						startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = greenOgre;
						ogreCreationMaterial = 1;
					}
					if (GUI.Button(new Rect(Screen.width/2 - 16,42,32,32),System.String.Empty,blueSkin)) {
						startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = blueOgre;
						ogreCreationMaterial = 2;
					}
					if (GUI.Button(new Rect(Screen.width/2 + 32,42,32,32),System.String.Empty,yellowSkin)) {
						startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = yellowOgre;
						ogreCreationMaterial = 3;
					}
					if (GUI.Button(new Rect(Screen.width/2 - 64,80,32,32),System.String.Empty,redSkin)) {
						startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = redOgre;
						ogreCreationMaterial = 4;
					}
					if (GUI.Button(new Rect(Screen.width/2 - 16,80,32,32),System.String.Empty,purpleSkin)) {
						startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = purpleOgre;
						ogreCreationMaterial = 5;
					}
					if (GUI.Button(new Rect(Screen.width/2 + 32,80,32,32),System.String.Empty,orangeSkin)) {
						startMenuPlayer.transform.FindChild("MaleOgre001").transform.FindChild("MaleOgreModel").renderer.material = orangeOgre;
						ogreCreationMaterial = 6;
					}
					// Create Button
					if (playerName != System.String.Empty && playerName != null) {
						// Only enabled for a non-empty name. It writes the slot's name, skin and
						// tattoo codes, zeroes its stats and selects the new slot; the preview
						// stays as the selected ogre's model.
						if (GUI.Button(new Rect(Screen.width/2 - 60, 120, 120,30), "Create Ogre", mainButton)) {
							createOgre = false;
							PlayerPrefs.SetString("CHARNAME" + creatingOgre, playerName);
							PlayerPrefs.SetInt("CHARSKIN" + creatingOgre, ogreCreationMaterial);
							PlayerPrefs.SetInt("CHARKILLS" + creatingOgre, 0);
							PlayerPrefs.SetInt("CHARTAT" + creatingOgre, playerTattoo);
							PlayerPrefs.SetInt("CHARGAMES" + creatingOgre, 0);
							PlayerPrefs.SetInt("CHARLEVELS" + creatingOgre, 0);
							PlayerPrefs.SetInt("CHARHLVL" + creatingOgre, 0);
							PlayerPrefs.SetInt("CHARHSCORE" + creatingOgre, 0);
							PlayerPrefs.SetInt("CHARGEYS" + creatingOgre, 0);
							PlayerPrefs.SetInt("CHARPUPS" + creatingOgre, 0);
							ogreSelected = true;
							playersOgre = creatingOgre;
						}
					} else {
						GUI.Box(new Rect(Screen.width/2 - 60, 120, 120,30), "Create Ogre", mainButtonDisabled);
					}
					// Cancel Button
					if (GUI.Button(new Rect(Screen.width-240,(Screen.height-160),100,30),"Cancel",mainButton)) {
						// Leaves creation without writing any keys; playersOgre becomes 0 and the
						// preview is destroyed.
						audio.PlayOneShot(buttonPressCancel, 1);
						createOgre = false;
						playersOgre = 0;
						if (startMenuPlayer != null) {
							Destroy (startMenuPlayer);
						}
					}
				}
				// Info and Exit Buttons
				if (showStats == false) {
					//Button to open the instructions
					if (GUI.Button(new Rect(Screen.width-120,(Screen.height-200),100,30),"Info",mainButton)) {
						previousMode = gameMode;
						gameMode = 6;
						gamePaused = true;
					}
					if (GUI.Button(new Rect(Screen.width-120,(Screen.height-160),100,30),"Exit Game",mainButton)) {
						Application.Quit();
					}
				}
			}
			////////////////////////////////////////////////////////////////////
			/////////////////////END MAIN GAMEMODE AREA/////////////////////////////
			////////////////////////////////////////////////////////////////////
			break;	//END CASE 0
		case 1:	// LEVEL START INTRODUCTION
			GUI.Box(new Rect(Screen.width/2 - Screen.width/3,90,Screen.width/1.5f,180),System.String.Empty,mainBorder);
			GUI.Label(new Rect(Screen.width/2,115,0,40), "LEVEL: " + gameLevel , levelStartStyle);
			GUI.Label(new Rect(Screen.width/2,150,0,40), "BUILDINGS: " + bldgCount, levelStartText);
			// The barn door is shown, the menu preview removed and per-level jumps reset. Scene
			// 01_02 is then loaded, and the coroutine enters play mode after 0.1 s so
			// SceneCreation builds into the new scene.
			if (GUI.Button(new Rect((Screen.width-70)/2,215,80,30), "Start", mainButton)) {
				musicBox.GetComponent<MusicSystem>().audioStart = true;
				transform.GetComponent<Achievements>().totalJumpsLevel = 0;	// reset total jump count for achievement tracking
				if (startMenuPlayer != null) {
					Destroy (startMenuPlayer);
				}
				barnDoor.SetActive(true);
				audio.PlayOneShot(buttonPress, 1);
				StartCoroutine(DelayLoadLevelModeTwo());
				Application.LoadLevel("01_02");
			}
			break;
		case 2:	// GAME PLAY
			break;
		case 3:	// LEVEL END SUMMARY AND CONTINUE
			// Saves the run once per completed level under SG+slot keys, which SceneCreation's
			// resume branch reads back. The gameLevel saved here is the level just completed.
			if (saveAfterLevel == true) {
				PlayerPrefs.SetInt("SG" + playersOgre + "GL",gameLevel);
				PlayerPrefs.SetInt("SG" + playersOgre + "PTS",player.transform.GetComponent<PlayerHealth>().playerScore);
				PlayerPrefs.SetFloat("SG" + playersOgre + "MT",player.transform.GetComponent<PlayerHealth>().maxTime);
				PlayerPrefs.SetInt("SG" + playersOgre + "CE",player.transform.GetComponent<PlayerHealth>().curEnergy);
				PlayerPrefs.SetInt("SG" + playersOgre + "CH",player.transform.GetComponent<PlayerHealth>().curHealth);
				// Save Stats while we're here
				PlayerPrefs.SetInt("SG" + playersOgre + "TJG",transform.GetComponent<Achievements>().totalJumpsGame);
				PlayerPrefs.SetInt("SG" + playersOgre + "PPUG",transform.GetComponent<Achievements>().pointPowerUpsGame);
				PlayerPrefs.SetInt("SG" + playersOgre + "HPUG",transform.GetComponent<Achievements>().healthPowerUpsGame);
				PlayerPrefs.SetInt("SG" + playersOgre + "CPUG",transform.GetComponent<Achievements>().clockPowerUpsGame);
				PlayerPrefs.SetInt("SG" + playersOgre + "PTL",transform.GetComponent<Achievements>().pointsThisLevel);
				saveAfterLevel = false;
			}
			// The bonus figures shown match what Update added: timeBonusAward seconds and
			// gameLevel health.
			if (player != null) {
				GUI.Box(new Rect(Screen.width/2 - Screen.width/3,55,Screen.width/1.5f,180),System.String.Empty,mainBorder);
				GUI.Label(new Rect(Screen.width/2,80,0,40), "LEVEL: " + gameLevel + " COMPLETE" , levelStartStyle);
				GUI.Label(new Rect(Screen.width/2,115,0,40), "LEVEL SCORE: " + player.GetComponent<PlayerHealth>().levelScore, levelStartText);
				GUI.Label(new Rect(Screen.width/2 - 125,140,0,40), "TIME BONUS: " + timeBonusAward + " SECs", levelStartText);
				GUI.Label(new Rect(Screen.width/2 + 125,140,0,40), "HEALTH BONUS: " + gameLevel + " HP", levelStartText);
			}
			// Advances to the next level's intro with its new building count. buildLevel stays
			// false until the intro's Start runs the coroutine.
			if (GUI.Button(new Rect(Screen.width/2 - 140,180,100,30), "Continue", mainButton)) {
				musicBox.GetComponent<MusicSystem>().audioFade = true;
				barnDoor.SetActive(true);
				audio.PlayOneShot(buttonPress, 1);
				gameLevel++;
				bldgCount = (10 + gameLevel * 10);
				gameMode = 1;
				buildLevel = false;
			}
			// Destroys the persistent level, player, camera and music objects and returns to the
			// startup scene; the save written above is what Resume later reads.
			if (GUI.Button(new Rect(Screen.width/2 + 40,180,100,30), "Save & Exit", mainButton)) {
				musicBox.GetComponent<MusicSystem>().audioFade = true;
				Destroy(levelMain);
				Destroy(player);
				Destroy(mainCamera);
				Destroy(musicBox);
				Application.LoadLevel("StartupScene");
			}
			break;	//END CASE 3
		case 4:		// PLAYER HAS DIED
			// Shows the death summary while the player object exists. Below, the slot's saved game
			// keys are deleted on every GUI call of this screen, which leaves Resume disabled.
			if (player != null) {
				GUI.Box(new Rect(Screen.width/2 - Screen.width/3,90,Screen.width/1.5f,180),System.String.Empty,mainBorder);
				GUI.Label(new Rect(Screen.width/2,115,0,40), "YOU HAVE DIED!!" , levelStartStyle);
				GUI.Label(new Rect(Screen.width/2,150,0,40), "LEVEL SCORE: " + player.GetComponent<PlayerHealth>().levelScore, levelStartText);
				GUI.Label(new Rect(Screen.width/2,175,0,40), "TOTAL SCORE: " + player.GetComponent<PlayerHealth>().playerScore, levelStartText);
			}
			// Delete saved game
			PlayerPrefs.DeleteKey("SG" + playersOgre + "GL");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "PTS");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "TL");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "MT");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "CE");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "CH");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "TJG");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "PPUG");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "HPUG");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "CPUG");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "PTL");
			// If new high score, create box area
			if (newHighScore == true || newHighLevel == true) {
				GUI.Box(new Rect(Screen.width/2 - Screen.width/3,Screen.height-80,Screen.width/1.5f,70),System.String.Empty,mainBorder);
			}
			// Write new high score message
			if (newHighScore == true) {
				GUI.Label(new Rect(Screen.width/2,Screen.height-55,0,0), "YOU HAVE A NEW HIGH SCORE!!", levelStartText);
			}
			// Write new high level message
			if (newHighLevel == true) {
				GUI.Label(new Rect(Screen.width/2,Screen.height-35,0,0), "YOU HAVE A NEW HIGH LEVEL!!", levelStartText);
			}
			// Main Menu Button
			if (GUI.Button(new Rect(Screen.width/2 - 95,215,80,30), "Main Menu", mainButton)) {
				// Returns to the startup scene. Camera and music are destroyed, and newGame makes
				// the next Update destroy this object too.
				audio.PlayOneShot(buttonPress, 1);
				newGame = true;
				gameMode = 0;
				buildLevel = false;
				Destroy(GameObject.FindGameObjectWithTag("MainCamera"));
				Destroy(musicBox);
				DontDestroyOnLoad(gameObject);
				Application.LoadLevel("StartupScene");
			}
			// Exit Game Button
			if (GUI.Button(new Rect(Screen.width/2 + 15,215,80,30), "Exit Game", mainButton)) {
				Application.Quit();
			}
			break;	//END CASE 4
		case 5:		// TIME OUT
			// Mirrors the death screen: totals, deleted save, high-score notices and the same two
			// buttons, here in the default GUI skin.
			if (player != null) {
				GUI.Box(new Rect(Screen.width/2 - Screen.width/3,90,Screen.width/1.5f,180),System.String.Empty,mainBorder);
				GUI.Label(new Rect(Screen.width/2,115,0,40), "TIME IS UP!!" , levelStartStyle);
				GUI.Label(new Rect(Screen.width/2,150,0,40), "LEVEL SCORE: " + player.GetComponent<PlayerHealth>().levelScore, levelStartText);
				GUI.Label(new Rect(Screen.width/2,175,0,40), "TOTAL SCORE: " + player.GetComponent<PlayerHealth>().playerScore, levelStartText);
			}
			// Delete saved game
			PlayerPrefs.DeleteKey("SG" + playersOgre + "GL");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "PTS");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "TL");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "MT");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "CE");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "CH");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "TJG");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "PPUG");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "HPUG");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "CPUG");
			PlayerPrefs.DeleteKey("SG" + playersOgre + "PTL");
			// If new high score, create box area
			if (newHighScore == true || newHighLevel == true) {
				GUI.Box(new Rect(Screen.width/2 - Screen.width/3,Screen.height-80,Screen.width/1.5f,70),System.String.Empty,mainBorder);
			}
			// Write new high score message
			if (newHighScore == true) {
				GUI.Label(new Rect(Screen.width/2,Screen.height-55,0,0), "YOU HAVE A NEW HIGH SCORE!!", levelStartText);
			}
			// Write new high level message
			if (newHighLevel == true) {
				GUI.Label(new Rect(Screen.width/2,Screen.height-35,0,0), "YOU HAVE A NEW HIGH LEVEL!!", levelStartText);
			}
			// Main Menu Button
			if (GUI.Button(new Rect(Screen.width/2 - 95,215,80,30), "Main Menu")) {
				audio.PlayOneShot(buttonPress, 1);
				newGame = true;
				gameMode = 0;
				buildLevel = false;
				Destroy(GameObject.FindGameObjectWithTag("MainCamera"));
				Destroy(musicBox);
				DontDestroyOnLoad(gameObject);
				Application.LoadLevel("StartupScene");
			}
			// Exit Game Button
			if (GUI.Button(new Rect(Screen.width/2 + 15,215,80,30), "Exit Game")) {
				Application.Quit();
			}
			break;	//END CASE 5
		case 6:		// Instructions / Pause
			// Instructions and pause share this screen; Back, like the Pause key in Update,
			// restores previousMode.
			GUI.Box(new Rect(Screen.width/2 - Screen.width/3,30,Screen.width/1.5f,(Screen.height - 60)),System.String.Empty,mainBorder);
			GUI.Label(new Rect(Screen.width/2,50,0,40), "GAME PAUSED" , levelStartStyle);
			GUI.Label(new Rect(Screen.width/2,100,0,0), "CONTROLS" , levelStartText);
			GUI.Label(new Rect(Screen.width/2,125,0,0), "Movement Options" , levelStartTitle);
			GUI.Label(new Rect(Screen.width/2,145,0,0), "A S W D, Arrows, or Hold Both Mouse Buttons", scoresTextCenter);
			GUI.Label(new Rect(Screen.width/2,175,0,0), "Mouse Look" , levelStartTitle);
			GUI.Label(new Rect(Screen.width/2,195,0,0), "Right Mouse Buton", scoresTextCenter);
			GUI.Label(new Rect(Screen.width/2,225,0,0), "Jump" , levelStartTitle);
			GUI.Label(new Rect(Screen.width/2,245,0,0), "Space Bar", scoresTextCenter);
			GUI.Label(new Rect(Screen.width/2,275,0,0), "Sprint" , levelStartTitle);
			GUI.Label(new Rect(Screen.width/2,295,0,0), "R", scoresTextCenter);
			GUI.Label(new Rect(Screen.width/2,325,0,0), "Tips" , levelStartTitle);
			GUI.Label(new Rect(Screen.width/2,345,0,0), "- Sprint Costs More Energy the Higher Level You are on.", scoresTextCenter);
			GUI.Label(new Rect(Screen.width/2,365,0,0), "- Time and Health Bonuses Increase Each Level.", scoresTextCenter);
			GUI.Label(new Rect(Screen.width/2,385,0,0), "- Sprint Bonus Per Building Increases Slowly as Levels Increase.", scoresTextCenter);
			GUI.Label(new Rect(Screen.width/2,405,0,0), "- Geysers Cause a Shockwave When You Land Destroying Buildings in a Large Radius.", scoresTextCenter);
			if (GUI.Button(new Rect(Screen.width/2 - 60,Screen.height-90,120,30), "Back", mainButton)) {
				gamePaused = false;
				gameMode = previousMode;
			}
			break;	// END CASE 6
		}	// End switch(gameMode)
	}	// END OnGUI

	/// <summary>
	/// Per-frame work of the mode machine. The Pause key toggles mode 6 from any mode, and each
	/// case runs the logic for the current mode.
	/// </summary>
	void Update () {
		// Pause remembers the current mode and returns to it on the next press. Info also sets
		// gamePaused, so either Back or Pause leaves that screen.
		if (Input.GetButtonDown("Pause")) {
			if (gamePaused == false) {
				previousMode = gameMode;
				gameMode = 6;
				gamePaused = true;
			} else {
				gameMode = previousMode;
				gamePaused = false;
			}
		}
		if (newGame == true) {
			// Runs on the frame after an end screen's Main Menu button requested the startup
			// scene.
			Destroy (gameObject);
		}
		switch (gameMode) {
		case 0:			// MAIN MENU
			// Main menu: clears game-wide power-up counters, removes the in-game player each frame
			// and keeps the barn door hidden.
			levelMain.GetComponent<Achievements>().pointPowerUpsGame = 0;
			levelMain.GetComponent<Achievements>().healthPowerUpsGame = 0;
			levelMain.GetComponent<Achievements>().clockPowerUpsGame = 0;
			Destroy(player);
			barnDoor.SetActive(false);
			break;
		case 1: 			// WAITING TO START THIS LEVEL. Nothing til button clicked.
			// Intro: keeps per-level counters at 0 until Start. On later levels the old level's
			// orbit continues and the level score is cleared.
			levelMain.GetComponent<Achievements>().pointsThisLevel = 0;
			levelMain.GetComponent<Achievements>().pointPowerUpsLevel = 0;
			levelMain.GetComponent<Achievements>().healthPowerUpsLevel = 0;
			levelMain.GetComponent<Achievements>().clockPowerUpsLevel = 0;
			if (gameLevel > 1 && (player != null)) {	// second time around, rotate old level out of view for level introduction
				// Turns the orbit target about 50 degrees per second, as GameOver does, while the
				// intro shows.
				for (x = 0; x < 100; x++) {
					if (tempTarget != null) {
						tempTarget.transform.Rotate(Vector3.up * (Time.deltaTime / 2), Space.World);
					}
				}
				player.GetComponent<PlayerHealth>().levelScore = 0;	// Reset level score to 0. This level isn't done yet.
			}
			break;
		case 2: 			// GAME PLAY
			if (player != null) {
				// maxTime is the remaining time in seconds, counted down on each frame of play.
				player.GetComponent<PlayerHealth>().maxTime -= Time.deltaTime;
				mainCamera.GetComponent<CameraControllercs>().target = player;
				if (tempTarget != null) {
					Destroy (tempTarget);
				}
				// Camera target, orbit cleanup and controller enable are reapplied on every play
				// frame.
				player.GetComponent<CharacterControllercs>().enabled = true;
				// Health of exactly 0 leads to mode 4 and time at or below 0 to mode 5. When both
				// hold in one frame, mode 5 wins because it is checked last.
				if (player.GetComponent<PlayerHealth>().curHealth == 0) {
					gameMode = 4;					// if player has died, end game
					player.GetComponent<CharacterControllercs>().enabled = false;
				}
				if (player.GetComponent<PlayerHealth>().maxTime <= 0) {
					gameMode = 5;					// if time has run out, end game
					player.GetComponent<CharacterControllercs>().enabled = false;
				}
			}
			// These one-shot flags are re-armed on every play frame, so the next end screen runs
			// its save, sound, stats and merge once.
			saveAfterLevel = true;
			levelFinished = false;
			updateStats = true;
			highScoresChecked = false;
			newHighScore = false;
			deathAnimation = true;
			levelCompletePlayed = false;
			gameOverPlayed = false;
			if (buildLevel == true) {				//Create game on first play mode
				SceneCreation();
			}
			// The level is complete once no buildings remain and the build has finished. The bonus
			// is gameLevel + 39 seconds plus gameLevel health, e.g. 43 s and 4 HP at level 4, and
			// timeBonus keeps it to one grant until mode 3 re-arms it.
			if (bldgCount == 0 && buildLevel == false) {			// if no buildings remain, end level and give time and health bonus
				player.transform.Find("buildingCollider").GetComponent<CharacterController>().radius = 0.5f;
				if (timeBonus == true) {
					timeBonusAward = gameLevel + 39;
					player.GetComponent<PlayerHealth>().maxTime += timeBonusAward;
					player.GetComponent<PlayerHealth>().curHealth += gameLevel;
					timeBonus = false;
				}
				gameMode = 3;
				player.GetComponent<CharacterControllercs>().enabled = false;
			}
			break;
		case 3:				// LEVEL FINISHED, LEVEL STATS COMING UP
			// Marks the level as finished and hides the barn door for the summary.
			levelFinished = true;
			barnDoor.SetActive(false);
			// only play level complete for first time through
			if (levelCompletePlayed == false) {
				audio.PlayOneShot(levelComplete, 1);
				//Count up the levels completed
				PlayerPrefs.SetInt("CHARLEVELS" + playersOgre, PlayerPrefs.GetInt("CHARLEVELS" + playersOgre) + 1);
			}
			levelCompletePlayed = true;
			// Idles the ogre, re-arms the time bonus for the next level and orbits the camera
			// around a target at the player, as GameOver does.
			player.transform.FindChild("MaleOgre001").animation.Play("idle");
			timeBonus = true;
			if (tempTarget == null) {
				tempTarget = Instantiate(tempTargetPrefab, player.transform.position, player.transform.rotation) as GameObject;
				mainCamera.GetComponent<CameraControllercs>().target = tempTarget;
			}
			for (x = 0; x < 100; x++) {
				tempTarget.transform.Rotate(Vector3.up * (Time.deltaTime/2), Space.World);
			}
			break;
		case 4: 			// PLAYER DEAD
			barnDoor.SetActive(false);
			if (deathAnimation == true) {
				// The death animation starts once; play mode re-arms deathAnimation for the next
				// game.
				player.transform.FindChild("MaleOgre001").animation.Play("death");
				deathAnimation = false;
			}
			// GameOver runs on every frame of this mode, and its own flags keep its one-time parts
			// from repeating.
			GameOver();
			break;
		case 5:				// TIME RAN OUT
			barnDoor.SetActive(false);
			GameOver();
			// A new high score or level dances, as GameOver's end sound does.
			if (newHighScore == true || newHighLevel == true) {
				player.transform.FindChild("MaleOgre001").animation.Play("Dance");
			} else {
				player.transform.FindChild("MaleOgre001").animation.Play("Cry");
			}
			break;
		case 6:				// Pause Game
			// Pause hides the barn door and disables movement; play mode re-enables the controller
			// when the previous mode returns.
			barnDoor.SetActive(false);
			if (player != null) {
				player.GetComponent<CharacterControllercs>().enabled = false;
			}
			break;
		}
	}
}

/*
 * Records one-time unlocks for the current character in player preferences and queues each new
 * unlock for an on-screen pop-up. Start registers every achievement's name and description, plus a
 * zero flag for each stored character. Each frame, Update re-reads the character from the sibling
 * CreatePlatforms component and runs every check against counters that other scripts fill (kill
 * times, geysers, power-ups, points, regions). UpdateAchievement sets the flag, plays the sound
 * and appends to two parallel broadcast lists. OnGUI draws those lists, and a coroutine trims them
 * after five seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class Achievements : MonoBehaviour
{
    string tempPlayerName;
    string playerName;
    int numAchBroadcast;
    /// <summary>
    /// Parallel lists, index for index: the achievement number to show, and whether its five-second
    /// removal timer has started (0 not yet, 1 started).
    /// </summary>
    List<int> broadcastAchievementsNumber = new List<int>();
    List<int> broadcastAchievementsTriggered = new List<int>();
    int charNum;
    public GameObject player;
    /// <summary>
    /// Indexed directly by achievement number, so slot 0 is unused and numbers 1 to 44 fit in 45
    /// entries.
    /// </summary>
    public Texture[] achIcons = new Texture[45];
    public AudioClip achievementSound;
    GUIStyle mainBorder;
    public GUIStyle achTitle;
    GUIStyle scoresTextLeft;
    /// <summary>
    /// Only column 1 of each of the four rows is read here; the region unlock needs all four set to
    /// 1.
    /// </summary>
    public int[,] regionsThisGame = new int[4, 2];
    public int geyserCount;
    public bool noHealthLost = true;
    /// <summary>
    /// Time.time stamps added from outside; stamps older than ten seconds are pruned every frame,
    /// so the count is a rolling ten-second window.
    /// </summary>
    public List<float> killTimes = new List<float>();
    List<int> killTimesDelete = new List<int>();
    float sprintStartTime;
    public int pointPowerUpsLevel;
    public int healthPowerUpsLevel;
    public int clockPowerUpsLevel;
    public int pointPowerUpsGame;
    public int healthPowerUpsGame;
    public int clockPowerUpsGame;
    public int pointsThisLevel;
    public int totalJumpsLevel;
    public int totalJumpsGame;
    /// <summary>
    /// Writes the name and description only when they are absent, so repeated starts keep the
    /// existing text. Each of up to five stored characters gets a 0 flag for this achievement, and
    /// a flag already earned is not reset. Flag keys are the character name plus ACH plus the
    /// number, so two characters with the same name share flags.
    /// </summary>
    void CreateAchievement(int achNum, string achName, string achDesc)
    {
        if(!PlayerPrefs.HasKey("ACHNAME" + achNum))
        {
            PlayerPrefs.SetString("ACHNAME" + achNum, achName);
        }
        if(!PlayerPrefs.HasKey("ACHDESC" + achNum))
        {
            PlayerPrefs.SetString("ACHDESC" + achNum, achDesc);
        }
        for(int i = 0; i < 5; i++)
        {
            if(PlayerPrefs.HasKey("CHARNAME" + (i + 1)))
            {
                tempPlayerName = PlayerPrefs.GetString("CHARNAME" + (i + 1));
                if(!PlayerPrefs.HasKey(tempPlayerName + "ACH" + achNum))
                {
                    PlayerPrefs.SetInt(tempPlayerName + "ACH" + achNum, 0);
                }
            }
        }
    }
//Create Achievements
    void Start()
    {
        // Borrows the pop-up GUI styles from CreatePlatforms on the same object, so that component
        // must be present before Start runs.
        mainBorder = transform.GetComponent<CreatePlatforms>().mainBorder;
        scoresTextLeft = transform.GetComponent<CreatePlatforms>().scoresTextLeft;
        CreateAchievement(1, "Destroyer", "Destroy 10 Buildings in 10 Seconds.");
        CreateAchievement(2, "Devastator", "Destroy 50 Buildings in 10 Seconds.");
        CreateAchievement(3, "Annihilator", "Destroy 100 Buildings in 10 Seconds.");
        CreateAchievement(4, "Traveller", "Visit All 4 Regions in one session.");
        CreateAchievement(5, "Easy Rider", "Take a Ride on a Geyser.");
        CreateAchievement(6, "Frequent Flyer", "Ride 4 Geysers in One Level.");
        CreateAchievement(7, "Vandal", "Destroy 100 Total Buildings.");
        CreateAchievement(8, "Raider", "Destroy 1000 Total Buildings.");
        CreateAchievement(9, "Pillager", "Destroy 10,000 Total Buildings.");
        CreateAchievement(10, "Despoiler", "Destroy 100,000 Total Buildings.");
        CreateAchievement(11, "Eradicator", "Destroy 1,000,000 Total Buildings.");
        CreateAchievement(12, "Wrecker", "Destroy 10,000,000 Total Buildings.");
        CreateAchievement(13, "Ravisher", "Destroy 100,000,000 Total Buildings.");
        CreateAchievement(14, "Mutilator", "Destroy 1,000,000,000 Total Buildsings.");
        CreateAchievement(15, "Survivalist", "Complete a Level Without Taking Any Damage.");
        CreateAchievement(16, "Quick Like Bunny", "Sprint for 6 Seconds.");
        CreateAchievement(17, "Quick Like Cheetah", "Sprint for 10 Seconds.");
        CreateAchievement(18, "Quick Like Turtle", "Try to Sprint with No Energy");
        CreateAchievement(19, "Healthy", "Use 3 Health Power Ups in One Level.");
        CreateAchievement(20, "Super Healthy", "Use 10 Health Power Ups in One Game.");
        CreateAchievement(21, "Time Traveller", "Use 3 Time Power Ups in One Level.");
        CreateAchievement(22, "Time Manipulator", "Use 10 Time Power Ups in One Game.");
        CreateAchievement(23, "Gainful", "Use 3 Point Power Ups in One Level.");
        CreateAchievement(24, "Lucrative", "Use 10 Point Power Ups in One Game.");
        CreateAchievement(25, "Power Up Master", "Use all 3 Power Up Types in One Game.");
        CreateAchievement(26, "Leveler", "Complete 10 Total Levels.");
        CreateAchievement(27, "Devoted Leveler", "Complete 100 Total Levels.");
        CreateAchievement(28, "Committed Leveler", "Complete 1000 Total Levels.");
        CreateAchievement(29, "Ardent Leveler", "Complete 10,000 Total Levels.");
        CreateAchievement(30, "Fanatic Leveler", "Complete 100,000 Total Levels.");
        CreateAchievement(31, "Zealous Leveler", "Complete 1,000,000 Total Levels.");
        CreateAchievement(32, "Level 10", "Complete Level 10.");
        CreateAchievement(33, "Level 20", "Complete Level 20.");
        CreateAchievement(34, "Level 30", "Complete Level 30.");
        CreateAchievement(35, "Level 40", "Complete Level 40.");
        CreateAchievement(36, "Level 50", "Complete Level 50.");
        CreateAchievement(37, "Killing Machine", "Collect 1000 Points in One Level.");
        CreateAchievement(38, "Murder Spree", "Collect 10,000 Points in One Level.");
        CreateAchievement(39, "Rampage", "Collect 100,000 Points in One Level.");
        CreateAchievement(40, "Jumper", "Make your ogre jump up into the air.");
        CreateAchievement(41, "Vaulter", "Jump 10 times in one level.");
        CreateAchievement(42, "Bouncy", "Jump 20 times in one Game.");
        CreateAchievement(43, "Leaper", "Jump 30 times in one Game.");
        CreateAchievement(44, "Mexican Jumping Bean", "Jump 50 times in one Game.");
    }
//Time Limited Achievements
    IEnumerator TurnOffAchBroadcast(int achIndex)
    {
        // Marks this entry as timed so OnGUI does not start a second timer for it. After five
        // seconds it removes the first entry of both lists rather than the one at achIndex, so
        // pop-ups leave in queue order.
        broadcastAchievementsTriggered[achIndex] = 1;
        yield return new WaitForSeconds(5f);
        broadcastAchievementsNumber.RemoveAt(0);
        broadcastAchievementsTriggered.RemoveAt(0);
    }
    void UpdateAchievement(int achNum)
    {
        // A stored 1 means earned, so each achievement fires once per character. A missing key
        // reads as 0.
        if(PlayerPrefs.GetInt(playerName + "ACH" + achNum) == 0)
        {
            audio.PlayOneShot(achievementSound);
            PlayerPrefs.SetInt(playerName + "ACH" + achNum, 1);
            broadcastAchievementsNumber.Add(achNum);
            broadcastAchievementsTriggered.Add(0);
        }
    }
    void TimeBasedAchievements()
    {
        // Walks backwards so that RemoveAt does not shift entries not yet visited.
        for(int i = killTimes.Count - 1; i >= 0; i--)
        {
            if(Time.time - killTimes[i] > 10.0f)
            {
                killTimes.RemoveAt(i);
            }
        }
        // Example: twelve stamps within the last ten seconds give a count of 12, which reaches
        // only the first threshold; 50 and 100 reach the next two.
        if(killTimes.Count >= 10)
        {
            UpdateAchievement(1);
        }
        if(killTimes.Count >= 50)
        {
            UpdateAchievement(2);
        }
        if(killTimes.Count >= 100)
        {
            UpdateAchievement(3);
        }
    }
//Level Achievements
    void AchievementFour()
    {
        // The extra preference test only skips the call; UpdateAchievement repeats the same test
        // anyway.
        if(regionsThisGame[0,1] == 1 && regionsThisGame[1,1] == 1 && regionsThisGame[2,1] == 1 && regionsThisGame[3,1] == 1 && PlayerPrefs.GetInt(playerName + "ACH" + 4) == 0)
        {
            UpdateAchievement(4);
        }
    }
    void AchievementFive()
    {
        // Equality test, so this fires only on frames where geyserCount is exactly 1; the next
        // check needs exactly 4.
        if(geyserCount == 1 && PlayerPrefs.GetInt(playerName + "ACH" + 5) == 0)
        {
            UpdateAchievement(5);
        }
    }
    void AchievementSix()
    {
        if(geyserCount == 4 && PlayerPrefs.GetInt(playerName + "ACH" + 6) == 0)
        {
            UpdateAchievement(6);
        }
    }
//Game Achievements
    void CheckTotalKills()
    {
        // Exact equality with the stored total: each tier unlocks only on a frame where the total
        // sits exactly at that value.
        if(PlayerPrefs.GetInt("CHARKILLS" + charNum) == 100)
        {
            UpdateAchievement(7);
        }
        if(PlayerPrefs.GetInt("CHARKILLS" + charNum) == 1000)
        {
            UpdateAchievement(8);
        }
        if(PlayerPrefs.GetInt("CHARKILLS" + charNum) == 10000)
        {
            UpdateAchievement(9);
        }
        if(PlayerPrefs.GetInt("CHARKILLS" + charNum) == 100000)
        {
            UpdateAchievement(10);
        }
        if(PlayerPrefs.GetInt("CHARKILLS" + charNum) == 1000000)
        {
            UpdateAchievement(11);
        }
        if(PlayerPrefs.GetInt("CHARKILLS" + charNum) == 10000000)
        {
            UpdateAchievement(12);
        }
        if(PlayerPrefs.GetInt("CHARKILLS" + charNum) == 100000000)
        {
            UpdateAchievement(13);
        }
        if(PlayerPrefs.GetInt("CHARKILLS" + charNum) == 1000000000)
        {
            UpdateAchievement(14);
        }
    }
    void AchievementFifteen()
    {
        // levelFinished is read from CreatePlatforms. noHealthLost starts true and is never
        // changed in this class.
        if(transform.GetComponent<CreatePlatforms>().levelFinished && noHealthLost)
        {
            UpdateAchievement(15);
        }
    }
    void CheckSprint()
    {
        // GetButtonDown is true only on the press frame, which restarts the sprint timer.
        // GetButton stays true for as long as the button is held.
        if(Input.GetButtonDown("Run"))
        {
            sprintStartTime = Time.time;
        }
        if(Input.GetButton("Run"))
        {
            // The longer tier is tested first, so at most one sprint unlock fires per frame.
            // Example: holding for 7 seconds unlocks 16; holding on to 10 seconds then unlocks 17.
            if(Time.time - sprintStartTime >= 10)
            {
                UpdateAchievement(17);
            }
            else if(Time.time - sprintStartTime >= 6)
            {
                UpdateAchievement(16);
            }
        }
        // Uses the same press frame as the timer reset. curEnergy comes from the PlayerHealth
        // component on the player object found in Update.
        if(Input.GetButtonDown("Run") && player.transform.GetComponent<PlayerHealth>().curEnergy <= 0)
        {
            UpdateAchievement(18);
        }
    }
    void CheckPowerUps()
    {
        // Per-level counters are compared with 3 and per-game counters with 10, both by equality;
        // using each of the three types in one game unlocks 25.
        if(healthPowerUpsLevel == 3)
        {
            UpdateAchievement(19);
        }
        if(clockPowerUpsLevel == 3)
        {
            UpdateAchievement(21);
        }
        if(pointPowerUpsLevel == 3)
        {
            UpdateAchievement(23);
        }
        if(healthPowerUpsGame == 10)
        {
            UpdateAchievement(20);
        }
        if(clockPowerUpsGame == 10)
        {
            UpdateAchievement(22);
        }
        if(pointPowerUpsGame == 10)
        {
            UpdateAchievement(24);
        }
        if(healthPowerUpsGame > 0 && clockPowerUpsGame > 0 && pointPowerUpsGame > 0)
        {
            UpdateAchievement(25);
        }
    }
    void CheckTotalLevels()
    {
        // An else-if chain from the highest tier down, so only the highest tier passed is tried
        // each frame. Example: 150 stored levels reaches 100 but not 1000, so the call is for 27.
        if(PlayerPrefs.GetInt("CHARLEVELS" + transform.GetComponent<CreatePlatforms>().playersOgre) >= 1000000)
        {
            UpdateAchievement(31);
        }
        else if(PlayerPrefs.GetInt("CHARLEVELS" + transform.GetComponent<CreatePlatforms>().playersOgre) >= 100000)
        {
            UpdateAchievement(30);
        }
        else if(PlayerPrefs.GetInt("CHARLEVELS" + transform.GetComponent<CreatePlatforms>().playersOgre) >= 10000)
        {
            UpdateAchievement(29);
        }
        else if(PlayerPrefs.GetInt("CHARLEVELS" + transform.GetComponent<CreatePlatforms>().playersOgre) >= 1000)
        {
            UpdateAchievement(28);
        }
        else if(PlayerPrefs.GetInt("CHARLEVELS" + transform.GetComponent<CreatePlatforms>().playersOgre) >= 100)
        {
            UpdateAchievement(27);
        }
        else if(PlayerPrefs.GetInt("CHARLEVELS" + transform.GetComponent<CreatePlatforms>().playersOgre) >= 10)
        {
            UpdateAchievement(26);
        }

    }
    void CheckGameLevel()
    {
        // A gameLevel one above a milestone counts as completing that milestone; for example,
        // gameLevel 21 unlocks 33, "Complete Level 20".
        if(transform.GetComponent<CreatePlatforms>().gameLevel == 51)
        {
            UpdateAchievement(36);
        }
        else if(transform.GetComponent<CreatePlatforms>().gameLevel == 41)
        {
            UpdateAchievement(35);
        }
        if(transform.GetComponent<CreatePlatforms>().gameLevel == 31)
        {
            UpdateAchievement(34);
        }
        if(transform.GetComponent<CreatePlatforms>().gameLevel == 21)
        {
            UpdateAchievement(33);
        }
        if(transform.GetComponent<CreatePlatforms>().gameLevel == 11)
        {
            UpdateAchievement(32);
        }
    }
    void CheckPointsThisLevel()
    {
        // Each tier unlocks once the total reaches it: 1050 unlocks 37.
        if(pointsThisLevel >= 100000)
        {
            UpdateAchievement(39);
        }
        if(pointsThisLevel >= 10000)
        {
            UpdateAchievement(38);
        }
        if(pointsThisLevel >= 1000)
        {
            UpdateAchievement(37);
        }
    }
    void CheckJumps()
    {
        // Counts presses of the Jump button on their press frame; both counters rise together.
        if(Input.GetButtonDown("Jump"))
        {
            totalJumpsLevel += 1;
            totalJumpsGame += 1;
        }
        // The level counter drives the first-jump and ten-jump unlocks; the game counter drives
        // the 20, 30 and 50 tiers.
        if(totalJumpsLevel == 1)
        {
            UpdateAchievement(40);
        }
        if(totalJumpsLevel == 10)
        {
            UpdateAchievement(41);
        }
        if(totalJumpsGame == 20)
        {
            UpdateAchievement(42);
        }
        if(totalJumpsGame == 30)
        {
            UpdateAchievement(43);
        }
        if(totalJumpsGame == 50)
        {
            UpdateAchievement(44);
        }
    }
//GUI OnGUI
    void OnGUI()
    {
        // v caps the visible pop-ups at two; later ones stay queued until earlier ones are
        // removed.
        int v = 1;
        for(int i = 0; i < broadcastAchievementsNumber.Count;i++)
        {
            if(v<3)
            {
                // Each slot sits 90 pixels above the previous one; for example, i = 1 puts the box
                // top at Screen.height - 194.
                GUI.Box(new Rect(10, Screen.height - (104 + (90 * i)), 420, 84), "", mainBorder);
                GUI.Label(new Rect(90, Screen.height - (73 + (90 * i)), 0, 0), PlayerPrefs.GetString("ACHNAME" + broadcastAchievementsNumber[i]), achTitle );
                GUI.Label(new Rect(90, Screen.height - (43 + (90 * i)), 0, 0), PlayerPrefs.GetString("ACHDESC" + broadcastAchievementsNumber[i]), scoresTextLeft);
                GUI.Label(new Rect(23, Screen.height - (94 + (90 * i)), 64, 64), achIcons[broadcastAchievementsNumber[i]]);
                // The timer is started here, so the five seconds count from first display, not
                // from the unlock.
                if(broadcastAchievementsTriggered[i] == 0)
                {
                    StartCoroutine(TurnOffAchBroadcast(i));
                }
                v++;
            }
        }
    }
//Update Function
    void Update()
    {
        // Player, character number and name are fetched again every frame, so the checks always
        // read the current values in CreatePlatforms.
        player = GameObject.FindWithTag("Player");
        charNum = transform.GetComponent<CreatePlatforms>().playersOgre;
        playerName = transform.GetComponent<CreatePlatforms>().playerName;
        TimeBasedAchievements();
        AchievementFour();
        AchievementFive();
        AchievementSix();
        CheckTotalKills();
        AchievementFifteen();
        CheckSprint();
        CheckPowerUps();
        CheckTotalLevels();
        CheckGameLevel();
        CheckPointsThisLevel();
        CheckJumps();
    }
}

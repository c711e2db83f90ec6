/*
 * Drives each menu and gameplay job from start to finish. A test feeds Play text commands (click,
 * type, press, hold, wait) and asserts on the returned screen text, the recorded Engine.drawn
 * calls, live game objects and PlayerPrefs keys. Every test starts with a boot, directly or
 * through NewGame, Resume or TimeOut. The boot points PlayerPrefs at a new temporary file and sets
 * Random.seed to 3, so one test's saves never reach another and the random draws repeat. Engine,
 * Input, GUI and PlayerPrefs are static, so the assembly runs tests one at a time. The assertions
 * read a button as its text in brackets, in some cases followed by its style name in parentheses.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>One test for each job of the game, through the start-up scene as the example builds it.</summary>
public class JobTests {
	/// <summary>
	/// Counts screen lines that equal line exactly. The text is escaped and anchored at both ends
	/// per line, so Count("[Info]\n[Info] (x)\n", "[Info]") is 1. Without the escape, the brackets
	/// in "[Info]" would form a regex character class.
	/// </summary>
	static int Count(string screen, string line) { return Regex.Matches(screen, "^" + Regex.Escape(line) + "$", RegexOptions.Multiline).Count; }

	[Fact]
	public void StartUpMenu() {
		string screen = Play.Boot();
		Assert.Contains("HIGH SCORES", screen);
		Assert.Contains("HIGHEST LEVEL", screen);
		// A fresh preferences file has no table entries, and both high tables show five Empty
		// places each.
		Assert.Equal(10, Count(screen, "Empty"));
		Assert.Contains("- Choose An Ogre -", screen);
		// All five ogre slots are free, and each one draws a Create button with no style suffix.
		Assert.Equal(5, Count(screen, "[Create an Ogre]"));
		Assert.Contains("[Info]", screen);
		Assert.Contains("[Exit Game]", screen);
		// Boot alone must start the music on the object tagged musicSystem.
		Assert.True(GameObject.FindWithTag("musicSystem").audio.isPlaying);
		// Booting writes the achievement texts into PlayerPrefs as ACHNAMEn and ACHDESCn keys.
		Assert.Equal("Destroyer", PlayerPrefs.GetString("ACHNAME1"));
		Assert.Equal("Jump 50 times in one Game.", PlayerPrefs.GetString("ACHDESC44"));
	}

	[Fact]
	public void CreateAnOgre() {
		Play.Boot();
		string screen = Play.Run("click Create an Ogre");
		// Each form element must be drawn exactly once. Image buttons have empty text, so the
		// screen lists them by style name, and GUI.Button then matches a click against style.name.
		foreach (string line in new[] { "Name Your Ogre", "{}", "Select a Tattoo", "[none]", "[tattooOne]", "[tattooTwo]", "[tattooThree]", "Choose a Skin",
			"[greenSkin]", "[blueSkin]", "[yellowSkin]", "[redSkin]", "[purpleSkin]", "[orangeSkin]", "[arrowRight]", "[arrowLeft]", "Create Ogre" }) Assert.Equal(1, Count(screen, line));
		// With no name typed, Create Ogre is drawn as a box in the disabled style rather than as a
		// button, so it cannot be clicked.
		Assert.Contains(Engine.drawn, d => d.kind == "box" && d.text == "Create Ogre" && d.style.name == "mainButtonDisabled");
		// The typed text is what GUI.TextField returns, so the name field becomes Bob.
		Play.Run("type Bob");
		Play.Run("click tattooTwo");
		Play.Run("click blueSkin");
		screen = Play.Run("click Create Ogre");
		// Slot 1 stores the choices: blueSkin as 2 and tattooTwo as 2. The new ogre is listed as
		// selected, in redButton style.
		Assert.Contains("[Bob] (redButton)", screen);
		Assert.Equal("Bob", PlayerPrefs.GetString("CHARNAME1"));
		Assert.Equal(2, PlayerPrefs.GetInt("CHARSKIN1"));
		Assert.Equal(2, PlayerPrefs.GetInt("CHARTAT1"));
		// The kill and power-up counters exist from creation on, even while they are zero.
		Assert.True(PlayerPrefs.HasKey("CHARKILLS1") && PlayerPrefs.HasKey("CHARPUPS1"));
		Play.Run("click Create an Ogre");
		Play.Run("type Ann");
		// Cancel throws away the half-made second ogre, so no CHARNAME2 is written and four free
		// slots remain.
		screen = Play.Run("click Cancel");
		Assert.False(PlayerPrefs.HasKey("CHARNAME2"));
		Assert.Equal(4, Count(screen, "[Create an Ogre]"));
	}

	[Fact]
	public void SelectAnOgre() {
		Play.Boot();
		// Slots written straight into PlayerPrefs after boot show up without a reboot.
		PlayerPrefs.SetString("CHARNAME1", "Bob");
		PlayerPrefs.SetInt("CHARSKIN1", 2);
		PlayerPrefs.SetInt("CHARTAT1", 3);
		PlayerPrefs.SetString("CHARNAME2", "Ann");
		string screen = Play.Run("click Bob");
		// Only the clicked ogre is styled redButton. Resume is disabled because slot 1 has no
		// SG1GL key.
		foreach (string line in new[] { "[Bob] (redButton)", "[Ann]", "Bob", "[Stats]", "[Start]", "[Resume] (mainButtonDisabled)", "[Delete]" }) Assert.Equal(1, Count(screen, line));
		// The Player's preview model wears the stored choices: skin 2 maps to blueOgre, and tattoo
		// 3 maps to tattooThreeTexture in the _DecalTex slot.
		Material skin = Play.Player.transform.Find("MaleOgre001").Find("MaleOgreModel").renderer.material;
		Assert.Equal("blueOgre", skin.name);
		Assert.Equal("tattooThreeTexture", skin.GetTexture("_DecalTex").name);
		// An SG2GL key marks a saved game in slot 2, so Ann's Resume line has no disabled style
		// after it.
		PlayerPrefs.SetInt("SG2GL", 1);
		Assert.Contains("[Resume]\n", Play.Run("click Ann"));
	}

	[Fact]
	public void Stats() {
		Play.Boot();
		PlayerPrefs.SetString("CHARNAME1", "Bob");
		PlayerPrefs.SetInt("CHARKILLS1", 12);
		PlayerPrefs.SetInt("CHARHSCORE1", 345);
		// Achievement flags are keyed by the ogre's name, then ACH, then the number, so this key
		// unlocks achievement 40 for Bob only.
		PlayerPrefs.SetInt("BobACH40", 1);
		Play.Run("click Bob");
		string screen = Play.Run("click Stats");
		// Each label and value must end a line. The unlocked achievement shows its name, its
		// description and its icon image.
		foreach (string line in new[] { "Jumper", "Make your ogre jump up into the air.", "<achIcons40>", "Buildings Destroyed", "12", "Games Played", "Levels Completed",
			"Highest Level", "Highest Score", "345", "Geysers Rides", "Power Ups Used", "[Back]" }) Assert.Contains(line + "\n", screen);
		// A single unlocked achievement leaves nothing to scroll, so no down arrow is drawn.
		Assert.DoesNotContain("[arrowDown]", screen);
		Assert.Contains("- Choose An Ogre -", Play.Run("click Back"));
	}

	[Fact]
	public void DeleteAnOgre() {
		Play.Boot();
		Play.NewOgre("Bob");
		// Delete first asks for confirmation and names the ogre. No returns to Bob's panel with
		// nothing removed.
		Assert.Contains("Are you Sure You Want to Delete Bob", Play.Run("click Delete"));
		Assert.Contains("[Bob] (redButton)", Play.Run("click No"));
		// Slot 1's saved game must go with the ogre: a new ogre in that slot later shows Resume
		// disabled.
		PlayerPrefs.SetInt("SG1GL", 2);
		Play.Run("click Delete");
		string screen = Play.Run("click Yes");
		Assert.Equal(5, Count(screen, "[Create an Ogre]"));
		// Deletion clears the name, the counters and the name-keyed achievement flags.
		Assert.False(PlayerPrefs.HasKey("CHARNAME1") || PlayerPrefs.HasKey("CHARKILLS1") || PlayerPrefs.HasKey("BobACH1"));
		Assert.Contains("[Resume] (mainButtonDisabled)", Play.NewOgre("Ann"));
	}

	[Fact]
	public void ResetTables() {
		Play.Boot();
		PlayerPrefs.SetInt("HighScore1", 500);
		PlayerPrefs.SetString("HighScoreName1", "Bob");
		PlayerPrefs.SetInt("HighLevel1", 7);
		Assert.Contains("Are you Sure You Want to Reset the High Scores Table?", Play.Run("click Reset Scores"));
		// Score lines read score, dash, name. Answering No keeps the entry.
		Assert.Contains("500\n-\nBob", Play.Run("click No"));
		Play.Run("click Reset Scores");
		string screen = Play.Run("click Yes");
		// Yes clears only the score table. The level entry of 7 stays until Reset Levels is
		// confirmed.
		Assert.DoesNotContain("500", screen);
		Assert.Contains("7\n-", screen);
		Assert.Contains("Are you Sure You Want to Reset the High Levels Table?", Play.Run("click Reset Levels"));
		Play.Run("click Yes");
		Assert.Equal(0, PlayerPrefs.GetInt("HighLevel1"));
		// After both resets, all ten places read Empty again on the next drawn screen.
		Assert.Equal(10, Count(Play.Run("wait 0.1"), "Empty"));
	}

	[Fact]
	public void InfoAndPause() {
		Play.Boot();
		// Info opens the paused help screen from the menu, and Back returns to the ogre list.
		string screen = Play.Run("click Info");
		Assert.Contains("GAME PAUSED", screen);
		Assert.Contains("A S W D, Arrows, or Hold Both Mouse Buttons", screen);
		Assert.Contains("- Choose An Ogre -", Play.Run("click Back"));
		Play.NewOgre("Bob");
		Play.StartLevel();
		// In play, Pause freezes everything: two seconds of forward input move neither the clock
		// nor the player.
		Assert.Contains("GAME PAUSED", Play.Run("press Pause"));
		float clock = Play.Health.maxTime;
		Vector3 place = Play.Player.transform.position;
		Play.Run("hold Vertical 2");
		Assert.Equal(clock, Play.Health.maxTime);
		Assert.Equal(place.z, Play.Player.transform.position.z);
		// A second Pause resumes play at full health. One second of forward input then runs the
		// clock down and carries the player more than 5 units forward.
		Assert.Contains("100 / 100", Play.Run("press Pause"));
		Play.Run("hold Vertical 1");
		Assert.True(Play.Health.maxTime < clock && Play.Player.transform.position.z > place.z + 5);
		// The minimap camera follows the player's z.
		Assert.Equal(Play.Player.transform.position.z, GameObject.FindWithTag("miniMapCamera").transform.position.z);
	}

	[Fact]
	public void ExitGame() {
		Play.Boot();
		// On the menu, Exit Game ends the session at once.
		Assert.Contains("(the game has ended)", Play.Run("click Exit Game"));
		Play.NewGame();
		// Zero health is picked up on the next frame and brings the death screen, whose Exit Game
		// sets Engine.quit.
		Play.Health.curHealth = 0;
		Assert.Contains("YOU HAVE DIED!!", Play.Run("wait 0.1"));
		Play.Run("click Exit Game");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void NewGameAndLevelIntro() {
		Play.Boot();
		Play.NewOgre("Bob");
		string screen = Play.Run("click Start");
		// The first Start shows the intro for level 1, with its 20 buildings.
		Assert.Contains("LEVEL: 1\nBUILDINGS: 20\n[Start]", screen);
		Play.Run("click Start");
		screen = Play.Run("wait 1");
		// The HUD after one second reads: score 0, health 100 / 100, a 1 / 40 gauge, a two-minute
		// clock, level 1 and 20 buildings left.
		Assert.Contains("0\n100 / 100\n1 / 40\n02:00\n1\n20\n", screen);
		Assert.Contains(Engine.drawn, d => d.style != null && d.style.name == "miniMapBorder");
		// The level builds exactly its 20 buildings, agreeing with bldgCount. It also has one
		// mountains object, one ground object, 11 trees, 999 rocks, one geyser per platform and
		// one creationCollider.
		Assert.Equal(20, GameObject.FindGameObjectsWithTag("building").Length);
		Assert.Equal(20, Play.Main.bldgCount);
		Assert.Single(Engine.objects, o => o.name.StartsWith("mountains"));
		Assert.Single(Engine.objects, o => o.name.StartsWith("ground"));
		Assert.Equal(11, Engine.objects.Count(o => o.name.StartsWith("tree")));
		Assert.Equal(999, Engine.objects.Count(o => o.name.StartsWith("rock")));
		Assert.Equal(Engine.objects.Count(o => o.name.StartsWith("platform")), GameObject.FindGameObjectsWithTag("geyser").Length);
		Assert.Single(GameObject.FindGameObjectsWithTag("creationCollider"));
		// Two more seconds take the clock from 02:00 to 01:58.
		Assert.Contains("01:58", Play.Run("wait 2"));
	}

	[Fact]
	public void SprintAndMinimap() {
		Play.NewGame();
		Play.Health.curEnergy = 40;
		float z = Play.Player.transform.position.z;
		// Back, where no building stands: 1 for the press and 1 each 0.2 s after it.
		Play.Run("hold Vertical+Run 1 -1");
		// Sprinting backwards for one second covers 11 to 13 units and takes energy from 40 to 35.
		Assert.InRange(z - Play.Player.transform.position.z, 11f, 13f);
		Assert.Equal(35, Play.Health.curEnergy);
		// The sprint trail is hidden again once the hold ends.
		Assert.False(Play.Player.transform.Find("SprintTrail").renderer.enabled);
		Vector3 from = Play.Player.transform.position, above = GameObject.FindWithTag("miniMapCamera").transform.position;
		// The minimap camera sits 20 units above the player, at the same x and z.
		Assert.Equal(new[] { from.x, 20, from.z }, new[] { above.x, above.y, above.z });
	}

	[Fact]
	public void DestroyBuildings() {
		Play.NewGame();
		GameObject building = GameObject.FindWithTag("building");
		Play.Touch(building);
		// Touch's frame triggers the hit, and this further frame removes the building.
		// Assert.False relies on a destroyed object converting to false.
		Engine.Step();
		Assert.False(building);
		// One building gives 10 points and 2 energy, adds a kill to CHARKILLS1 and lowers the
		// count to 19. It also leaves a poison cloud and an explosion whose letter A to D follows
		// levelStyle.
		Assert.Equal(10, Play.Health.playerScore);
		Assert.Equal(2, Play.Health.curEnergy);
		Assert.Equal(1, PlayerPrefs.GetInt("CHARKILLS1"));
		Assert.Equal(19, Play.Main.bldgCount);
		Assert.Single(Engine.objects, o => o.GetComponent<PoisonCloudHealthAdjustment>() != null);
		Assert.Single(Engine.objects, o => o.name == "explosion" + "ABCD"[Play.Main.levelStyle] + "(Clone)");
	}

	[Fact]
	public void PoisonClouds() {
		Play.NewGame();
		Play.Touch(GameObject.FindWithTag("building"));
		// The cloud spares the player at first: health is 100 at 0.9 s and 99 at 1.2 s. It stays
		// 99 at 2.9 s and is 98 at 3.2 s, so one point is lost about every two seconds, and
		// noHealthLost is cleared.
		Play.Run("wait 0.9");
		Assert.Equal(100, Play.Health.curHealth);
		Play.Run("wait 0.3");
		Assert.Equal(99, Play.Health.curHealth);
		Play.Run("wait 1.7");
		Assert.Equal(99, Play.Health.curHealth);
		Play.Run("wait 0.3");
		Assert.Equal(98, Play.Health.curHealth);
		Assert.False(Play.Ach.noHealthLost);
	}

	[Fact]
	public void PowerUps() {
		// The saved game starts at 50 health, so the heart brings it to 71.
		Play.Resume(20);
		GameObject[] powerUps = Engine.objects.Where(o => o.GetComponent<PowerUp>() != null).ToArray();
		Assert.True(powerUps.Length >= 3);
		Play.Touch(GameObject.FindWithTag("heart"));
		Assert.Equal(71, Play.Health.curHealth);
		Assert.Contains("\n21\n", Play.Run("wait 0.1"));
		Play.Run("wait 1.9");
		float clock = Play.Health.maxTime;
		Play.Touch(GameObject.FindWithTag("clock"));
		// The clock pick-up adds about 25 seconds. The tenth of a second of slack covers the frame
		// that runs during Touch.
		Assert.InRange(Play.Health.maxTime - clock, 24.9f, 25f);
		Play.Run("wait 1.8");
		Play.Touch(GameObject.FindWithTag("chest"));
		// Buildings touched on the way add to both; the chest adds to the score alone.
		Assert.Equal(2100, Play.Health.playerScore - Play.Ach.pointsThisLevel);
		// Each of the three pick-ups is removed and counted in CHARPUPS1, and also in both the
		// level tally and the game tally of its kind.
		Assert.Equal(powerUps.Length - 3, Engine.objects.Count(o => o.GetComponent<PowerUp>() != null));
		Assert.Equal(3, PlayerPrefs.GetInt("CHARPUPS1"));
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, new[] { Play.Ach.healthPowerUpsLevel, Play.Ach.clockPowerUpsLevel, Play.Ach.pointPowerUpsLevel,
			Play.Ach.healthPowerUpsGame, Play.Ach.clockPowerUpsGame, Play.Ach.pointPowerUpsGame });
		// The chest's 2100 shows on the next frame, along with achievement flag 25.
		Assert.Contains("\n2100\n", Play.Run("wait 0.1"));
		Assert.Equal(1, PlayerPrefs.GetInt("BobACH25"));
		Play.Run("wait 1");
		// A second later, no object with a GUIText pop-up is left.
		Assert.DoesNotContain(Engine.objects, o => o.guiText != null);
	}

	[Fact]
	public void Geysers() {
		Play.NewGame();
		Play.Touch(GameObject.FindWithTag("geyser"));
		// A ride is counted at once, while achievement flag 5 is written on a later frame.
		Assert.Equal(1, PlayerPrefs.GetInt("CHARGEYS1"));
		Play.Run("wait 0.1");
		Assert.Equal(1, PlayerPrefs.GetInt("BobACH5"));
	}

	[Fact]
	public void LevelComplete() {
		Play.NewGame();
		Play.Health.curHealth = 50;
		float clock = Play.Health.maxTime;
		Play.KillAll();
		string screen = Play.Run("wait 0.1");
		// Clearing level 1 with 50 health gives a 40-second time bonus and 1 HP. Both show on
		// screen and in health and clock.
		Assert.Contains("LEVEL: 1 COMPLETE\nLEVEL SCORE: " + Play.Health.levelScore + "\nTIME BONUS: 40 SECs\nHEALTH BONUS: 1 HP", screen);
		Assert.Equal(51, Play.Health.curHealth);
		Assert.InRange(Play.Health.maxTime - clock, 39.5f, 40f);
		// Completing a level saves the game as SG1GL and adds to the ogre's completed levels.
		Assert.Equal(1, PlayerPrefs.GetInt("SG1GL"));
		Assert.Equal(1, PlayerPrefs.GetInt("CHARLEVELS1"));
		// Level 2 has 30 buildings.
		Assert.Contains("LEVEL: 2\nBUILDINGS: 30", Play.Run("click Continue"));
		Play.Run("click Start");
		Play.Run("wait 1");
		Assert.Equal(30, Play.Main.bldgCount);
		Play.KillAll();
		// Save & Exit returns to the ogre list with no player object, and two completed levels are
		// recorded.
		screen = Play.Run("click Save & Exit");
		Assert.Contains("- Choose An Ogre -\n[Bob]\n", screen);
		Assert.Null(GameObject.FindWithTag("Player"));
		Assert.Equal(2, PlayerPrefs.GetInt("CHARLEVELS1"));
	}

	[Fact]
	public void ResumeRestoresTheSave() {
		Play.NewGame();
		// A jump before clearing the level puts a non-zero jump count into the save.
		Play.Run("press Jump");
		Play.KillAll();
		Play.Run("wait 0.1");
		// These values, taken on the completion screen, must come back exactly after Save & Exit
		// and Resume. Only the clock may drop, by the 0.2 s played since.
		int[] saved = { Play.Health.playerScore, Play.Health.curEnergy, Play.Health.curHealth, Play.Ach.totalJumpsGame, Play.Ach.pointsThisLevel };
		float clock = Play.Health.maxTime;
		Play.Run("click Save & Exit");
		Play.Run("click Bob");
		Assert.Contains("LEVEL: 2\nBUILDINGS: 30", Play.Run("click Resume"));
		Play.Run("click Start");
		Play.Run("wait 0.2");
		Assert.Equal(saved, new[] { Play.Health.playerScore, Play.Health.curEnergy, Play.Health.curHealth, Play.Ach.totalJumpsGame, Play.Ach.pointsThisLevel });
		Assert.InRange(Play.Health.maxTime, clock - 0.2f, clock);
		Assert.Equal(2, Play.Main.gameLevel);
	}

	[Fact]
	public void Death() {
		Play.NewGame();
		Play.KillAll();
		Play.Run("click Continue");
		Play.Run("click Start");
		Play.Run("wait 1");
		int score = Play.Health.playerScore;
		Play.Health.curHealth = 0;
		string screen = Play.Run("wait 0.1");
		// Death on level 2 before any kill gives a level score of 0 and a total equal to level
		// 1's.
		Assert.Contains("YOU HAVE DIED!!\nLEVEL SCORE: 0\nTOTAL SCORE: " + score, screen);
		Assert.Contains("YOU HAVE A NEW HIGH SCORE!!\nYOU HAVE A NEW HIGH LEVEL!!", screen);
		// On empty tables, the score and level both take first place. The ogre's games played,
		// best score and best level are recorded.
		Assert.Equal(new[] { score, 2, 1, score, 2 }, new[] { PlayerPrefs.GetInt("HighScore1"), PlayerPrefs.GetInt("HighLevel1"),
			PlayerPrefs.GetInt("CHARGAMES1"), PlayerPrefs.GetInt("CHARHSCORE1"), PlayerPrefs.GetInt("CHARHLVL1") });
		// Death removes the saved game.
		Assert.False(PlayerPrefs.HasKey("SG1GL"));
		screen = Play.Run("click Main Menu");
		Assert.Contains(score + "\n-\nBob\n", screen);
		// The first frame after Main Menu shows the tables with Bob's entry, and the next shows
		// the ogre menu. The player is gone, and only one music object exists.
		Assert.Contains("- Choose An Ogre -", Play.Run("wait 0.1"));
		Assert.Null(GameObject.FindWithTag("Player"));
		Assert.Single(GameObject.FindGameObjectsWithTag("musicSystem"));
	}

	[Fact]
	public void TimeOut() {
		string screen = Play.TimeOut();
		// TimeOut's one building gives 10 points. A time-up still records the high score, the
		// games played and the highest level.
		Assert.Contains("TIME IS UP!!\nLEVEL SCORE: 10\nTOTAL SCORE: 10", screen);
		Assert.Contains("[Main Menu]\n[Exit Game]", screen);
		Assert.Equal(new[] { 10, 1, 1 }, new[] { PlayerPrefs.GetInt("HighScore1"), PlayerPrefs.GetInt("CHARGAMES1"), PlayerPrefs.GetInt("CHARHLVL1") });
		Play.Run("click Main Menu");
		Assert.Contains("10\n-\nBob\n", Play.Run("wait 0.1"));
		Assert.Single(GameObject.FindGameObjectsWithTag("musicSystem"));
	}

	[Fact]
	public void Achievements() {
		Play.NewGame();
		Play.KillAll();
		// After clearing every building without damage, a single jump sets BobACH40 at once. Its
		// Jumper notice appears only after the Destroyer and Survivalist notices have shown for
		// five seconds.
		string screen = Play.Run("press Jump");
		Assert.Contains("Destroyer\nDestroy 10 Buildings in 10 Seconds.\n<achIcons1>", screen);
		Assert.Contains("Survivalist", screen);
		Assert.DoesNotContain("Jumper", screen);
		Assert.Equal(1, PlayerPrefs.GetInt("BobACH40"));
		screen = Play.Run("wait 5");
		Assert.Contains("Jumper\nMake your ogre jump up into the air.\n<achIcons40>", screen);
		Assert.DoesNotContain("Destroyer", screen);
		Assert.DoesNotContain("Jumper", Play.Run("wait 5"));
		Play.Run("click Save & Exit");
		Play.Run("click Bob");
		screen = Play.Run("click Stats");
		// All three unlocks appear in the ogre's stats after the game.
		Assert.Contains("Destroyer", screen);
		Assert.Contains("Survivalist", screen);
		Assert.Contains("Jumper", screen);
	}

	[Fact]
	public void Music() {
		Play.Boot();
		AudioSource music = GameObject.FindWithTag("musicSystem").audio;
		AudioClip first = music.clip;
		// The menu music changes clip within 1.1 s, and starting a game lowers its volume below 1.
		Play.Run("wait 1.1");
		Assert.NotEqual(first, music.clip);
		Play.NewOgre("Bob");
		Play.Run("click Start");
		Assert.True(music.volume < 1);
	}

	[Fact]
	public void Effects() {
		Play.Resume(2);
		Play.Touch(GameObject.FindWithTag("building"));
		Play.Touch(GameObject.FindWithTag("heart"));
		Engine.Step();
		GameObject explosion = Engine.objects.First(o => o.GetComponent<ShockwaveCore>() != null);
		GameObject cloud = Engine.objects.First(o => o.GetComponent<SmokeAnimation>() != null);
		GameObject popUp = Engine.objects.First(o => o.GetComponent<GUIHealthIncrease>() != null);
		Assert.True(explosion.animation.IsPlaying("ShockwaveCore001"));
		Assert.True(cloud.animation.IsPlaying("Smoke001"));
		Assert.True(popUp.animation.IsPlaying("GUIHealthIncrease"));
		// The smoke scrolls its main texture's vertical offset by about 0.1 per second.
		float offset = cloud.renderer.material.GetTextureOffset("_MainTex").y;
		Play.Run("wait 1");
		Assert.InRange(cloud.renderer.material.GetTextureOffset("_MainTex").y - offset, 0.09f, 0.11f);
	}

	[Fact]
	public void TestSeeding() {
		Play.Boot();
		PlayerPrefs.SetString("CHARNAME1", "Bob");
		// A second boot with AddPlayerPrefs keeps the same preferences file and adds the stat
		// values that the assertion below reads for Bob.
		Game.Boot("AddPlayerPrefs");
		Play.Run("click Bob");
		Assert.Contains("Geysers Rides\n16\nPower Ups Used\n42\n", Play.Run("click Stats"));
	}
}

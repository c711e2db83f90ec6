using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the game as the console does, with saved preferences in a fresh file.</summary>
public static class Play {
	/// <summary>A fresh preferences file, a fixed random seed, then the start-up scene.</summary>
	public static string Boot(params string[] args) {
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "ogre-" + Guid.NewGuid() + ".txt");
		UnityEngine.Random.seed = 3;
		return Game.Boot(args);
	}
	public static string Run(string command) { return Game.Run(command); }
	public static string NewOgre(string name) {
		Run("click Create an Ogre");
		Run("type " + name);
		return Run("click Create Ogre");
	}
	/// <summary>From the selected ogre's menu: Start, the intro's Start, and one second of play.</summary>
	public static string StartLevel() {
		Run("click Start");
		Run("click Start");
		return Run("wait 1");
	}
	/// <summary>Boots, creates the ogre "Bob" and plays level 1 for a second.</summary>
	public static string NewGame() {
		Boot();
		NewOgre("Bob");
		return StartLevel();
	}
	/// <summary>A new game where one building is destroyed, then the clock runs out.</summary>
	public static string TimeOut() {
		NewGame();
		Touch(GameObject.FindWithTag("building"));
		Health.maxTime = 0.1f;
		return Run("wait 0.2");
	}
	public static GameObject Player { get { return GameObject.FindWithTag("Player"); } }
	public static PlayerHealth Health { get { return Player.GetComponent<PlayerHealth>(); } }
	public static CreatePlatforms Main { get { return GameObject.FindWithTag("levelMain").GetComponent<CreatePlatforms>(); } }
	public static Achievements Ach { get { return GameObject.FindWithTag("levelMain").GetComponent<Achievements>(); } }
	/// <summary>Puts the player on the object, then runs a frame so it triggers.</summary>
	public static void Touch(GameObject target) {
		Player.transform.position = new Vector3(target.transform.position.x, 1, target.transform.position.z);
		Engine.Step();
	}
	/// <summary>Walks the player into every building left, one a frame.</summary>
	public static void KillAll() {
		foreach (GameObject b in GameObject.FindGameObjectsWithTag("building")) Touch(b);
		Engine.Step();
	}
	/// <summary>An ogre "Bob" in slot 1 with a saved game after level <paramref name="level"/>.</summary>
	public static void SavedGame(int level) {
		PlayerPrefs.SetString("CHARNAME1", "Bob");
		PlayerPrefs.SetInt("CHARSKIN1", 1);
		PlayerPrefs.SetInt("SG1GL", level);
		PlayerPrefs.SetFloat("SG1MT", 120);
		PlayerPrefs.SetInt("SG1CE", 5);
		PlayerPrefs.SetInt("SG1CH", 50);
	}
	/// <summary>Boots, saves that game (and whatever <paramref name="seed"/> adds), then resumes
	/// it and plays the next level for a second.</summary>
	public static string Resume(int level, Action seed = null) {
		Boot();
		SavedGame(level);
		if (seed != null) seed();
		Run("click Bob");
		Run("click Resume");
		Run("click Start");
		return Run("wait 1");
	}
}

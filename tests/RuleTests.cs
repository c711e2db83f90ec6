/*
 * Pins the numeric rules behind the jobs: high-table ranking, the points multiplier, sprint cost,
 * stats scrolling limits, achievement thresholds, region marking, first-region choice, and the
 * clean slate of a re-created ogre. Each test seeds PlayerPrefs or live fields after a boot and
 * reads the outcome from the screen, components or keys.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the jobs rest on.</summary>
public class RuleTests {
	[Fact]
	public void HighTablesKeepFivePlacesInOrder() {
		Play.Boot();
		// Places 1 to 5 hold scores 500 down to 100 and levels 9 down to 5.
		for (int i = 1; i <= 5; i++) {
			PlayerPrefs.SetInt("HighScore" + i, 600 - 100 * i);
			PlayerPrefs.SetString("HighScoreName" + i, "Old" + i);
			PlayerPrefs.SetInt("HighLevel" + i, 10 - i);
		}
		Play.NewOgre("Bob");
		Play.StartLevel();
		// A score of 250 on level 1 ranks fourth, so Old4 moves to fifth and 100 drops off. Level
		// 1 is below every level entry, so place 5 keeps level 5.
		Play.Health.playerScore = 250;
		Play.Health.curHealth = 0;
		string screen = Play.Run("wait 0.1");
		Assert.Contains("YOU HAVE A NEW HIGH SCORE!!", screen);
		Assert.DoesNotContain("NEW HIGH LEVEL", screen);
		Assert.Contains("500\n-\nOld1\n400\n-\nOld2\n300\n-\nOld3\n250\n-\nBob\n200\n-\nOld4\n", Play.Run("click Main Menu"));
		Assert.Equal(5, PlayerPrefs.GetInt("HighLevel5"));
	}

	[Fact]
	public void PointsMultiplierFollowsWholeSecondsSinceTheLastKill() {
		Play.NewGame();
		Play.Touch(GameObject.FindWithTag("building"));
		// After a gap of g whole seconds, a building is worth 10 × max(6 − g, 1): 50 at 1 s, 10 at
		// 5 s, and still 10 at 7 s.
		foreach (int gap in new[] { 1, 2, 3, 4, 5, 7 }) {
			Play.Run("wait " + gap);
			int score = Play.Health.playerScore;
			Play.Touch(GameObject.FindWithTag("building"));
			Assert.Equal(10 * System.Math.Max(6 - gap, 1), Play.Health.playerScore - score);
		}
	}

	[Fact]
	public void SprintPressCostsMoreAtHigherLevels() {
		Play.NewGame();
		Play.Main.gameLevel = 12;
		Play.Health.curEnergy = 40;
		// At level 12, a single sprint press costs 3 energy.
		Play.Run("press Run");
		Assert.Equal(37, Play.Health.curEnergy);
	}

	[Fact]
	public void StatsScrollStopsAtBothEnds() {
		Play.Boot();
		PlayerPrefs.SetString("CHARNAME1", "Bob");
		// Eight unlocked achievements overflow the list. Three arrowDown clicks leave achStart at
		// 3, which shows the scrolling stops there, with Traveller out of view and Easy Rider and
		// Jumper in view.
		foreach (int ach in new[] { 1, 4, 5, 7, 15, 19, 26, 40 }) PlayerPrefs.SetInt("BobACH" + ach, 1);
		Play.Run("click Bob");
		string screen = Play.Run("click Stats");
		Assert.Contains("[arrowUp]", screen);
		Assert.DoesNotContain("Leveler", screen);
		Play.Run("click arrowUp");
		Assert.Equal(1, Play.Main.achStart);
		for (int i = 0; i < 3; i++) screen = Play.Run("click arrowDown");
		Assert.Equal(3, Play.Main.achStart);
		Assert.DoesNotContain("Traveller", screen);
		Assert.Contains("Easy Rider", screen);
		Assert.Contains("Jumper", screen);
	}

	[Fact]
	public void AchievementsUnlockAtTheCountsTheirDescriptionsGive() {
		Play.Resume(3, () => {
			PlayerPrefs.SetInt("CHARLEVELS1", 9);
			PlayerPrefs.SetInt("SG1PTL", 995);
		});
		Play.KillAll();
		Play.Run("hold Run 10.1");
		// 50 kills in ten seconds, points stepping from 995 over 1000, the tenth completed level,
		// ten seconds of sprint.
		foreach (int ach in new[] { 1, 2, 37, 26, 16, 17 }) Assert.Equal(1, PlayerPrefs.GetInt("BobACH" + ach));
		// Flag 3 stays unset under the same play.
		Assert.Equal(0, PlayerPrefs.GetInt("BobACH3"));
	}

	[Fact]
	public void FirstLevelOfTheSessionMarksOnlyItsOwnRegion() {
		Play.Resume(1);
		// Column 1 of regionsThisGame has a 1 only for the style played. The style here is not 0,
		// so a zero default cannot pass the check.
		int style = Play.Main.levelStyle;
		Assert.NotEqual(0, style);
		for (int s = 0; s < 4; s++) Assert.Equal(s == style ? 1 : 0, Play.Ach.regionsThisGame[s, 1]);
	}

	[Fact]
	public void NewGamesDrawTheirFirstRegion() {
		var styles = new System.Collections.Generic.HashSet<int>();
		// Seeds 1 to 4 must not all start the game in the same region.
		for (int seed = 1; seed <= 4; seed++) {
			Play.Boot();
			Random.seed = seed;
			Play.NewOgre("Bob");
			Play.StartLevel();
			styles.Add(Play.Main.levelStyle);
		}
		Assert.True(styles.Count > 1);
	}

	[Fact]
	public void DeletedOgreCreatedAgainHasNoAchievements() {
		Play.Boot();
		PlayerPrefs.SetString("CHARNAME1", "Bob");
		PlayerPrefs.SetInt("BobACH40", 1);
		Play.Run("click Bob");
		Play.Run("click Delete");
		// A re-created Bob in the same slot must not inherit BobACH40.
		Play.Run("click Yes");
		Play.NewOgre("Bob");
		Play.Run("click Bob");
		Assert.DoesNotContain("Jumper", Play.Run("click Stats"));
	}

	[Fact]
	public void ExitAfterTimeOutEntersTheGameOnce() {
		// The time-up score is recorded only once: place 1 holds 10 and place 2 stays 0.
		Assert.Contains("YOU HAVE A NEW HIGH SCORE!!", Play.TimeOut());
		Play.Run("click Exit Game");
		Assert.True(Engine.quit);
		Assert.Equal(new[] { 10, 0 }, new[] { PlayerPrefs.GetInt("HighScore1"), PlayerPrefs.GetInt("HighScore2") });
	}
}

/*
 * Each test starts a new game, since xUnit constructs the class once per test, then feeds input
 * commands to Play.Run and checks where the player or main camera ends up.
 */
using UnityEngine;
using Xunit;

/// <summary>The two scripts the first commit lacked: the player's movement and the main camera.</summary>
public class ScriptTests {
	public ScriptTests() {
		Play.NewGame();
	}

	[Fact]
	public void WalksForwardAndTurns() {
		Vector3 start = Play.Player.transform.position;
		Play.Run("hold Vertical 1");
		// One second of walking is expected to cover 5 to 7 units.
		Assert.InRange(Play.Player.transform.position.z - start.z, 5f, 7f);
		Play.Run("hold Horizontal 0.75");
		Play.Run("hold Vertical 1");
		// After 0.75 seconds of turning, forward walking is expected to move along x instead of z.
		Assert.InRange(Play.Player.transform.position.x - start.x, 5f, 7f);
		Play.Run("hold Mouse0 1");
		// Holding only the left mouse button leaves the distance unchanged.
		Assert.InRange(Play.Player.transform.position.x - start.x, 5f, 7f);
	}

	[Fact]
	public void BothMouseButtonsWalk() {
		Vector3 start = Play.Player.transform.position;
		Play.Run("hold Mouse0+Mouse1 1");
		Assert.InRange(Play.Player.transform.position.z - start.z, 5f, 7f);
	}

	[Fact]
	public void JumpsAndLands() {
		Play.Run("press Jump");
		Assert.True(Play.Player.transform.position.y > 1.1f);
		Play.Run("wait 1");
		Assert.Equal(1f, Play.Player.transform.position.y);
	}

	[Fact]
	public void SprintsNoFasterWithNoEnergy() {
		Play.Health.curEnergy = 0;
		float z = Play.Player.transform.position.z;
		Play.Run("hold Vertical+Run 1");
		// With no energy, running covers the same 5 to 7 units as walking.
		Assert.InRange(Play.Player.transform.position.z - z, 5f, 7f);
	}

	[Fact]
	public void CameraStaysBehindAndTurnsWithRightMouse() {
		Transform camera = GameObject.FindWithTag("MainCamera").transform;
		Vector3 player = Play.Player.transform.position;
		Assert.True(camera.position.z < player.z && camera.position.y > player.y);
		Play.Run("hold Mouse1+Mouse X 0.75");
		Assert.True(camera.position.x < player.x - 5);
	}
}

/*
 * Level tests that drive Game with touch commands, then read the controllers' static counters and
 * the saved preferences. A drag turns the view one degree per 6 pixels, so each 120-pixel step of
 * Shoot is 20 degrees. fire is a touch beginning at 940 100. headHigh tilts the view by 27 pixels,
 * 4.5 degrees, which is where a single shot kills.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
	const string fire = "touch began 940 100";
	const string headHigh = "touch moved 500 300 0 27";

	/// <summary>
	/// Turns by that many pixels and fires once the gun is ready again.
	/// </summary>
	static string Shoot(Game game, int dx) => game.Play("touch moved 500 300 " + dx + " 0", fire, "frames 5");

	[Fact]
	public void ShootingEveryEnemyOfLevelOneWinsIt()
	{
		Game game = new Game(("unlockedLevelsCounter", 1));
		game.Level(1);
		game.Play(headHigh);
		// From a yaw of 0 the turns go -40, -20, 0, 20, 40, stay at 40, then go back through 20,
		// 0, -20 and -40: ten head shots, two per direction, for level one's ten enemies.
		foreach (int dx in new[] { -240, 120, 120, 120, 120, 0, -120, -120, -120, -120 })
			Shoot(game, dx);
		Assert.Equal(0, GamePlayController_Script.enemyCounter);
		Assert.Equal("gameOverScene", Engine.loadedLevel);
		// Only after the game-over scene runs its own frames is level 2 stored as unlocked.
		game.Play("frames 2");
		Assert.Equal(0, PlayerPrefs.GetInt("missionFailed"));
		Assert.Equal(2, PlayerPrefs.GetInt("unlockedLevelsCounter"));
	}

	[Fact]
	public void AHeadShotKillsAtOnceAndABodyOnTheThirdHit()
	{
		Game game = new Game();
		game.Level(1);
		Shoot(game, 0);
		Shoot(game, 0);
		// Two body shots leave all ten enemies standing; the third kills one.
		Assert.Equal(10, GamePlayController_Script.enemyCounter);
		Shoot(game, 0);
		Assert.Equal(9, GamePlayController_Script.enemyCounter);
		Assert.False(Physics.Raycast(Vector3.zero, Vector3.forward, out RaycastHit hit));
		game.Play(headHigh);
		// At head height, one shot 20 degrees over is enough.
		Shoot(game, 120);
		Assert.Equal(8, GamePlayController_Script.enemyCounter);
	}

	[Fact]
	public void EnemyFireHurtsAndShakesForEachTenPointsUntilThePlayerDies()
	{
		Game game = new Game();
		game.Level(1);
		string printed = game.Play("wait 3.2");
		// Health goes from 300 to 250 after five hits in 3.2 seconds, ten points per hit;
		// splitting on the sound name gives six pieces for five sounds.
		Assert.Equal(250, PlayerController_Script.playerHealtBarWidht);
		Assert.Equal(6, printed.Split("sound: playerHit_clip").Length);
		Assert.True(Camera.main.gameObject.GetComponent<TouchLook>().shake_intensity > 0f);
		printed = game.Play("wait 15");
		Assert.Equal("gameOverScene", Engine.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("missionFailed"));
		Assert.Contains("sound: playerDeath_clip", printed);
	}

	[Fact]
	public void SharpShooterSendsANewPackForEachClearedWaveAndSavesTheKills()
	{
		Game game = new Game();
		game.Level(101);
		game.Play(headHigh);
		foreach (int dx in new[] { -240, 120, 120, 120, 120 })
			Shoot(game, dx);
		// Clearing the first pack of five brings in a cloned pack of five more, and the kills keep
		// counting across packs.
		Assert.NotNull(GameObject.Find("enemyPack(Clone)"));
		Assert.Equal(5, GamePlaySSController_Script.enemyCounter);
		Assert.Contains("label [350 100 200 200] labelStyle \"Kills  5\"", game.Play("show"));
		Shoot(game, 0);
		Assert.Equal(6, GamePlaySSController_Script.killsCounter);
		// After 25 more seconds the level ends with missionFailed set to 3 and the six kills saved
		// under the level's key.
		game.Play("wait 25");
		Assert.Equal("gameOverScene", Engine.loadedLevel);
		Assert.Equal(6, PlayerPrefs.GetInt("currentlevel101Kills"));
		Assert.Equal(3, PlayerPrefs.GetInt("missionFailed"));
	}

	[Fact]
	public void TheLastEnemyKilledByTheLastBulletWinsTheLevel()
	{
		Game game = new Game();
		game.Level(1);
		GamePlayController_Script.enemyCounter = 1;
		PlayerController_Script.currentMagzine_bulletsCount = 1;
		PlayerController_Script.totalBullets = 0;
		// The only bullet kills the last enemy, and that counts as a win although ammo is now out,
		// unlike EliminationEndsAsFailureOnEmptyAmmo.
		game.Play(headHigh, fire);
		Assert.True(PlayerController_Script.zeroAmmo);
		Assert.Equal("gameOverScene", Engine.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("missionFailed"));
	}
}

/*
 * Play tests on elimination levels, driven through Game and checked by the controllers' static
 * fields, the objects found by name and the printed sound and animation lines.
 */
using UnityEngine;
using Xunit;

public class GamePlayTests
{
	const string fire = "touch began 940 100";

	[Fact]
	public void FiringSpendsAmmoAtTheFireRateAndMarksTheSurfaceHit()
	{
		Game game = new Game();
		game.Level(1);
		// The first shot, 10 degrees off to the side, hits no enemy but still spends a bullet.
		game.Play("touch moved 500 300 60 0", fire, "touch moved 500 300 -60 0", "frames 6");
		Assert.Null(GameObject.Find("enemyHit(Clone)"));
		// Two fires at once make a single shot because of the fire rate: the magazine goes from 30
		// to 28, counting the first shot, and the split gives two pieces for one fire sound.
		string printed = game.Play(fire, fire);
		Assert.Equal(28, PlayerController_Script.currentMagzine_bulletsCount);
		Assert.Equal(2, printed.Split("sound: fireButton_Clip").Length);
		Assert.NotNull(GameObject.Find("enemyHit(Clone)"));
		Assert.NotNull(GameObject.Find("muzzleFlash(Clone)"));
		// Turning 60 degrees one way, then 60 the other way, then tilting 30 degrees hits metal,
		// then glass, then ground.
		game.Play("frames 6", "touch moved 500 300 360 0", fire);
		Assert.NotNull(GameObject.Find("metalHit(Clone)"));
		game.Play("frames 6", "touch moved 500 300 -720 0", fire);
		Assert.NotNull(GameObject.Find("glassHit(Clone)"));
		game.Play("frames 6", "touch moved 500 300 360 -180", fire);
		Assert.NotNull(GameObject.Find("groundHit(Clone)"));
		// Five shots leave 25 rounds in the magazine, and the reserve stays at 90.
		Assert.Equal("25 || 90", game.Play("show").Split('"')[1]);
		PlayerController_Script.currentMagzine_bulletsCount = 0;
		// On an empty magazine, firing plays the empty animation and sound instead of a shot.
		printed = game.Play("frames 6", fire);
		Assert.Contains("animation: M16_fire(rifle_empty)", printed);
		Assert.Contains("sound: outOfAmmo_Clip", printed);
	}

	[Fact]
	public void ReloadingFillsTheMagazineFromReserveAndBlocksFiring()
	{
		Game game = new Game();
		game.Level(1);
		// The reload touch sets the magazine back to 30 at once and takes the two spent rounds
		// from the reserve, 90 to 88; the magazine prop shows up only later.
		game.Play(fire, "frames 6", fire, "touch stationary 80 100");
		Assert.Equal(30, PlayerController_Script.currentMagzine_bulletsCount);
		Assert.Equal(88, PlayerController_Script.totalBullets);
		Assert.Null(GameObject.Find("magazineHolder"));
		// During the reload a fire touch makes no shot, and within a second the old magazine comes
		// out.
		string printed = game.Play("frames 6", fire, "wait 1");
		Assert.DoesNotContain("fireButton_Clip", printed);
		Assert.Contains("sound: reloadClipOut_Clip", printed);
		Assert.NotNull(GameObject.Find("magazineHolder"));
		// By 3.5 seconds in, the new magazine is in and firing works again.
		printed = game.Play("wait 2.5", fire);
		Assert.Contains("sound: reloadClipIn_Clip", printed);
		Assert.Contains("sound: fireButton_Clip", printed);
		Assert.Null(GameObject.Find("magazineHolder"));
	}

	[Fact]
	public void ZoomTogglesTheFieldOfViewAndKitsRestoreHealthAndAmmo()
	{
		Game game = new Game();
		game.Level(1);
		game.Play("click 815 700");
		Assert.Equal(30f, Camera.main.fieldOfView);
		game.Play("click 815 700");
		Assert.Equal(60f, Camera.main.fieldOfView);
		PlayerController_Script.playerHealtBarWidht = 100;
		// The shot leaves 29 rounds and the health kit raises 100 to 300. The ammo kit then fills
		// the magazine to 30 with 90 in reserve.
		game.Play(fire, "pickup healthKit");
		Assert.Equal(300, PlayerController_Script.playerHealtBarWidht);
		Assert.Equal(29, PlayerController_Script.currentMagzine_bulletsCount);
		game.Play("pickup bulletsKit");
		Assert.Equal(30, PlayerController_Script.currentMagzine_bulletsCount);
		Assert.Equal(90, PlayerController_Script.totalBullets);
	}

	[Fact]
	public void EliminationEndsAsFailureOnEmptyAmmo()
	{
		Game game = new Game();
		game.Level(1);
		PlayerController_Script.currentMagzine_bulletsCount = 0;
		PlayerController_Script.totalBullets = 0;
		// With magazine and reserve both empty, two frames end the level as a failure and bring
		// back the menu music.
		string printed = game.Play("frames 2");
		Assert.Equal("gameOverScene", Engine.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("missionFailed"));
		Assert.Contains("play: bgMusic_MenuClip", printed);
	}

	[Fact]
	public void PacksSwitchOnAsTheEnemiesFall()
	{
		Game game = new Game();
		game.Level(2);
		// Level two starts with 14 enemies. At 9 left the second pack switches on and the centre
		// collider goes; at 4 left the third pack switches on.
		Assert.Equal(14, GamePlayController_Script.enemyCounter);
		Assert.NotNull(GameObject.Find("centerCollider"));
		GamePlayController_Script.enemyCounter = 9;
		game.Play("frames 1");
		Assert.NotNull(GameObject.Find("enemyPack02"));
		Assert.Null(GameObject.Find("enemyPack03"));
		Assert.Null(GameObject.Find("centerCollider"));
		GamePlayController_Script.enemyCounter = 4;
		game.Play("frames 1");
		Assert.NotNull(GameObject.Find("enemyPack03"));
	}

	[Fact]
	public void PauseFreezesTimeAndResumesRestartsOrLeaves()
	{
		Game game = new Game();
		game.Level(1);
		// Pausing shows the interstitial notice and sets timeScale to 0, so Time.time stays the
		// same across five frames.
		string printed = game.Play("click 989 128", "frames 1");
		Assert.Contains("ads: an interstitial would be shown", printed);
		Assert.Equal(0f, Time.timeScale);
		float frozen = Time.time;
		game.Play("frames 5");
		Assert.Equal(frozen, Time.time);
		game.Play("click 521 325");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(PauseController_Script.paused);
		Assert.DoesNotContain("ads:", game.Play("key Escape"));
		Assert.True(PauseController_Script.paused);
		// Restart reloads the same elimination scene and clears the pause; leaving for the menu
		// sets timeScale back to 1.
		game.Play("click 516 400", "frames 2");
		Assert.Equal("gamePlayEliminationScene01", Engine.loadedLevel);
		Assert.False(PauseController_Script.paused);
		game.Play("key Escape", "click 541 475");
		Assert.Equal("mainMenuScene", Engine.loadedLevel);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void TouchLookTurnsAndStopsAtItsBounds()
	{
		Game game = new Game();
		game.Level(1);
		Transform look = Camera.main.transform;
		// A drag starting at the fire spot, 940 100, does not turn the view.
		game.Play("touch moved 500 300 120 0");
		Assert.Equal(20f, look.eulerAngles.y, 2);
		game.Play("touch moved 940 100 120 0");
		Assert.Equal(20f, look.eulerAngles.y, 2);
		// 480 more pixels would reach 100 degrees, but yaw stops at 89.9; 300 pixels would give 50
		// degrees of pitch, but it stops at 44.9.
		game.Play("touch moved 500 300 480 0");
		Assert.Equal(89.9f, look.eulerAngles.y, 2);
		game.Play("touch moved 500 300 0 -300");
		Assert.Equal(44.9f, look.eulerAngles.x, 2);
		// -1080 pixels push yaw toward -90.1, stopped at -89.9 and read as 270.1; +600 pixels push
		// pitch toward -55.1, stopped at -44.9 and read as 315.1.
		game.Play("touch moved 500 300 -1080 600");
		Assert.Equal(270.1f, look.eulerAngles.y, 2);
		Assert.Equal(315.1f, look.eulerAngles.x, 2);
	}

	[Fact]
	public void EffectsDestroyThemselvesAfterTheirTime()
	{
		Game game = new Game();
		game.Level(1);
		// The muzzle flash is gone within four frames, while the enemy hit mark lasts until about
		// a second has passed.
		game.Play(fire, "frames 2");
		Assert.NotNull(GameObject.Find("muzzleFlash(Clone)"));
		game.Play("frames 2");
		Assert.Null(GameObject.Find("muzzleFlash(Clone)"));
		Assert.NotNull(GameObject.Find("enemyHit(Clone)"));
		game.Play("wait 1");
		Assert.Null(GameObject.Find("enemyHit(Clone)"));
	}
}

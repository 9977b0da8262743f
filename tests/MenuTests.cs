/*
 * Menu tests: each starts Game from the start-up scene, clicks screen points where the menus draw
 * their buttons, and then checks the loaded scene, the saved preferences, the sound volumes, or
 * the GUI lines that show prints. Preferences given to Game are the only ones stored at the start,
 * so each test fixes the unlock, level and result state it needs.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void StartUpOpensTheMainMenuWithTheMenuMusicAndTheSavedSound()
	{
		Game game = new Game(("soundOn", 0));
		Assert.Equal("mainMenuScene", Engine.loadedLevel);
		Assert.Contains("play: bgMusic_MenuClip (loop)", game.printed);
		// A saved soundOn of 0 mutes both the menu music and the button sound from the start.
		Assert.Equal(0f, Game.sound.bgMusic.volume);
		Assert.Contains("sound: buttonSound_Clip at volume 0", game.Play("click 100 420"));
	}

	[Fact]
	public void MainMenuLinksOpenTheirUrlsAndEscapeQuits()
	{
		Game game = new Game();
		// Each of the three clicks prints a url line, and the main menu stays loaded.
		string printed = game.Play("click 100 420", "click 60 710", "click 100 500");
		Assert.Contains("url: https://play.google.com/store/search?q=elmeragamesstudio&hl=en", printed);
		Assert.Contains("url: https://www.facebook.com/ElmeRaGamesStudio", printed);
		Assert.Contains("url: https://play.google.com/store/apps/details?id=com.elmera.frontline.soldier.combat&hl=en", printed);
		Assert.Equal("mainMenuScene", Engine.loadedLevel);
		Assert.Contains("quit", game.Play("key Escape"));
		Assert.True(Engine.quit);
	}

	[Fact]
	public void ModeSelectStoresTheModeAndOpensLevelSelectAndEscapeGoesBack()
	{
		Game game = new Game();
		// The second mode button stores mode 2 and opens level select; pressing Escape on mode
		// select returns to the main menu.
		game.Play("load levelModeScene", "click 235 475");
		Assert.Equal(2, PlayerPrefs.GetInt("currentGameMode"));
		Assert.Equal("levelsScene", Engine.loadedLevel);
		game.Play("load levelModeScene", "key Escape");
		Assert.Equal("mainMenuScene", Engine.loadedLevel);
	}

	[Fact]
	public void LevelSelectOpensUnlockedLevelsOnlyAndTheFirstRunUnlocksLevelOne()
	{
		Game game = new Game();
		// Opening level select for the first time stores unlockedLevelsCounter as 1.
		game.Play("click 100 330", "click 235 275", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("unlockedLevelsCounter"));
		// The second level button is still locked, so clicking it neither changes the scene nor
		// writes currentLevel.
		game.Play("click 361 290");
		Assert.Equal("levelsScene", Engine.loadedLevel);
		Assert.False(PlayerPrefs.HasKey("currentLevel"));
		game.Play("click 211 290");
		Assert.Equal(1, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal("loadingScene", Engine.loadedLevel);
	}

	[Fact]
	public void LevelSelectKeepsTheBestSharpShooterKills()
	{
		Game game = new Game(("maxlevel101Kills", 5), ("currentlevel101Kills", 8), ("maxlevel102Kills", 9), ("currentlevel102Kills", 3), ("unlockedLevelsCounter", 4));
		game.Play("load levelsScene");
		// Each level's best becomes the larger of its stored best and its last run: 101 gets
		// max(5, 8) = 8 and 102 keeps max(9, 3) = 9. A key for 103 is written although none was
		// given, and the unlock count stays at 4.
		Assert.Equal(8, PlayerPrefs.GetInt("maxlevel101Kills"));
		Assert.Equal(9, PlayerPrefs.GetInt("maxlevel102Kills"));
		Assert.True(PlayerPrefs.HasKey("maxlevel103Kills"));
		Assert.Equal(4, PlayerPrefs.GetInt("unlockedLevelsCounter"));
	}

	[Fact]
	public void LoadingPicksTheSceneForTheLevel()
	{
		Game game = new Game();
		// Level 5 maps to the second elimination scene and 102 to the second sharp-shooter scene.
		// Level 11 has no scene, so loading an empty name fails and the loading scene stays.
		game.Level(5);
		Assert.Equal("gamePlayEliminationScene02", Engine.loadedLevel);
		game.Level(102);
		Assert.Equal("gamePlaySShooterScene02", Engine.loadedLevel);
		Assert.Contains("error: Level '' couldn't be loaded", game.Level(11));
		Assert.Equal("loadingScene", Engine.loadedLevel);
	}

	[Fact]
	public void GameOverAfterSuccessUnlocksTheNextLevelOnceAndOpensIt()
	{
		Game game = new Game(("currentLevel", 3), ("unlockedLevelsCounter", 3), ("missionFailed", 0));
		// After a success on level 3 with 3 unlocked, three frames raise the count to 4 and draw
		// the success texture. The next-level button then sets currentLevel to 4 without unlocking
		// a fifth.
		string shown = game.Play("load gameOverScene", "frames 3", "show");
		Assert.Equal(4, PlayerPrefs.GetInt("unlockedLevelsCounter"));
		Assert.Contains("texture [0 80 512 53] missionSuccededTexture", shown);
		game.Play("click 541 325");
		Assert.Equal(4, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal(4, PlayerPrefs.GetInt("unlockedLevelsCounter"));
		Assert.Equal("loadingScene", Engine.loadedLevel);
	}

	[Fact]
	public void GameOverAfterFailureRestartsOrGoesToTheMenu()
	{
		Game game = new Game(("currentLevel", 3), ("unlockedLevelsCounter", 3), ("missionFailed", 1));
		// After a failure no next-level button is drawn. 516 400 restarts through the loading
		// scene and 541 475 returns to the menu, leaving the unlock count at 3.
		string shown = game.Play("load gameOverScene", "show");
		Assert.Contains("missionFailedTexture", shown);
		Assert.DoesNotContain("nextLevelButtonStyle", shown);
		game.Play("click 516 400");
		Assert.Equal("loadingScene", Engine.loadedLevel);
		game.Play("load gameOverScene", "click 541 475");
		Assert.Equal("mainMenuScene", Engine.loadedLevel);
		Assert.Equal(3, PlayerPrefs.GetInt("unlockedLevelsCounter"));
	}

	[Fact]
	public void SettingsBarsStepTheVolumesWithinTheirBounds()
	{
		Game game = new Game();
		// The plus on the music bar keeps the volume at its top of 1, and eleven minus clicks take
		// it down to 0 and no lower.
		game.Play("load settingsScene", "click 742 507");
		Assert.Equal(1f, Game.sound.bgMusic.volume);
		for (int i = 0; i < 11; i++)
			game.Play("click 547 507");
		Assert.Equal(0f, Game.sound.bgMusic.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("progressBarWidth_Sound"));
		// One minus on the FX bar gives volume 0.9 and a 135-pixel bar, so each tenth of volume is
		// 15 pixels of a 150-pixel bar; the music bar is drawn 0 wide.
		string shown = game.Play("click 547 567", "frames 1", "show");
		Assert.Contains("texture [570 495 0 27] progressBarTexture", shown);
		Assert.Contains("texture [570 555 135 27] progressBarTexture", shown);
		Assert.Equal(0.9f, StartUpSoundController_Script.buttonSound.volume, 3);
		Assert.Equal(0.9f, PlayerPrefs.GetFloat("FXVolume"), 3);
		game.Play("click 54 675");
		Assert.Equal("mainMenuScene", Engine.loadedLevel);
		// Both volumes come back after a restart because they were saved.
		game.Restart();
		Assert.Equal(0f, Game.sound.bgMusic.volume);
		Assert.Equal(0.9f, StartUpSoundController_Script.buttonSound.volume, 3);
		// With sound toggled off the FX bar is drawn 0 wide; toggling sound back on restores the
		// saved 0.9 and the 135-pixel bar.
		game.Play("click 140 710", "click 114 587", "frames 1");
		Assert.Contains("texture [570 555 0 27] progressBarTexture", game.Play("show"));
		game.Play("click 54 675", "frames 1", "click 140 710", "click 114 587", "frames 1");
		Assert.Equal(0.9f, StartUpSoundController_Script.buttonSound.volume, 3);
		Assert.Contains("texture [570 555 135 27] progressBarTexture", game.Play("show"));
	}

	[Fact]
	public void ScrollTestScrollsWithinTheContent()
	{
		Game game = new Game();
		// Before any drag, the click at 815 145 does not log the ninth entry; after a 1000-pixel
		// drag to the left, the same click does.
		game.Play("load scrollTestScene", "click 815 145");
		Assert.DoesNotContain("log: Testing 9", game.printed);
		game.Play("touch moved 500 400 -1000 0");
		Assert.Contains("log: Testing 9", game.Play("click 815 145"));
	}

	[Fact]
	public void PlayOpensModeSelectAndSharpShooterStartsItsFirstLevel()
	{
		Game game = new Game();
		game.Play("click 100 330");
		Assert.Equal("levelModeScene", Engine.loadedLevel);
		string shown = game.Play("click 235 475", "frames 1", "show");
		// This mode draws three level buttons, so the split gives four pieces; after two frames of
		// loading, the first button leads to level 101.
		Assert.Equal(4, shown.Split("levelButtonStyle").Length);
		game.Play("click 211 290", "frames 2");
		Assert.Equal(101, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal("gamePlaySShooterScene01", Engine.loadedLevel);
	}

	[Fact]
	public void SettingsOpensFromTheMainMenu()
	{
		Game game = new Game();
		string shown = game.Play("click 114 587", "frames 1", "show");
		Assert.Equal("settingsScene", Engine.loadedLevel);
		Assert.Contains("label [590 535 200 200] fxLabelStyle \"SOUNDS FX\"", shown);
	}

	[Fact]
	public void TheSoundToggleTurnsSoundOffAndOnAndHoldsAfterARestart()
	{
		Game game = new Game();
		game.Play("click 140 710");
		Assert.Equal(0, PlayerPrefs.GetInt("soundOn"));
		Assert.Equal(0f, Game.sound.bgMusic.volume);
		game.Restart();
		Assert.Equal(0f, Game.sound.bgMusic.volume);
		// After a restart the saved soundOn of 0 keeps the toggle drawn as off; turning it on
		// gives the button sound full volume.
		Assert.Contains("toggle off [110 680 60 60] soundToggleStyle", game.Play("show"));
		game.Play("click 140 710");
		Assert.Equal(1, PlayerPrefs.GetInt("soundOn"));
		Assert.Equal(1f, StartUpSoundController_Script.buttonSound.volume);
	}

	[Fact]
	public void GameOverAfterSharpShooterShowsTheKills()
	{
		Game game = new Game(("currentLevel", 101), ("currentlevel101Kills", 7), ("missionFailed", 3));
		// A missionFailed of 3 shows the kills from currentlevel101Kills and no success texture.
		string shown = game.Play("load gameOverScene", "show");
		Assert.Contains("label [450 200 200 200] label \"Kills  7\"", shown);
		Assert.DoesNotContain("missionSuccededTexture", shown);
	}
}

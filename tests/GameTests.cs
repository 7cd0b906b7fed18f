/*
 * Tests GameManager on a bare canvas from Scenes.Canvas. Each test calls its buttons and level
 * loads directly, then checks the printed events, ads and LoadLevel requests, along with
 * PlayerPrefs and Time.timeScale. Asked returns the last level requested, so each load can be
 * checked right after its call.
 */
using UnityEngine;
using Xunit;

public class GameTests : EngineTest
{
	[Fact]
	public void LevelLoadsPickTheirSceneAndCountLevels()
	{
		GameManager game = Scenes.Canvas();
		PlayerPrefs.SetInt("levelCurrent", 1);
		game.Game1Load();
		string[] printed = Printed();
		Assert.Contains("Event: Start Level 1", printed);
		Assert.Contains("LoadLevel: Game 1", printed);
		PlayerPrefs.SetInt("Sputnik", 1);
		game.Game2Load();
		// With Sputnik at 1, Game2Load asks for "Game 2.1", while Game3Load still asks for plain
		// "Game 3".
		Assert.Equal("Game 2.1", Asked());
		game.Game3Load();
		Assert.Equal("Game 3", Asked());
		PlayerPrefs.SetInt("RocketNumber", 4);
		game.Game4Load();
		Assert.Equal("Game 4.1", Asked());
		Assert.Equal(5, PlayerPrefs.GetInt("levelCurrent"));
		PlayerPrefs.SetInt("levelCurrent", 10);
		game.ButtonNextLevel();
		Assert.Equal("Game", Asked());
		Assert.Equal(10, PlayerPrefs.GetInt("levelCurrent"));
	}

	[Fact]
	public void PauseSoundCameraLinksAndKeys()
	{
		GameManager game = Scenes.Canvas();
		game.ButtonPause(true);
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.PopupPause.activeSelf);
		string[] printed = Printed();
		Assert.Contains("Event: Pause", printed);
		Assert.Contains("Ad: pause", printed);
		game.ButtonPause(false);
		Assert.Equal(1, Time.timeScale);
		Assert.False(game.PopupPause.activeSelf);
		Assert.Contains("Event: Tap Resume PW", Printed());

		AudioSource sound = Scenes.Child("Boom", null).AddComponent<AudioSource>();
		game.SoundPlay("Boom");
		Assert.True(sound.isPlaying);
		game.ChangeFarCamera();
		Assert.Equal(10000, game.CameraMain.far);
		game.OpenGameURL("https://example.com/game");
		Assert.Contains("OpenURL: https://example.com/game", Printed());

		// A key pressed before a frame is down for that frame only, so each Frame delivers one
		// key; P is expected to show 50, and M to bring the score back to 0.
		Engine.Press(KeyCode.P);
		Engine.Frame(0.1f);
		Assert.Equal("50", game.TextScores.text);
		Engine.Press(KeyCode.M);
		Engine.Frame(0.1f);
		Assert.Equal("0", game.TextScores.text);
		Engine.Press(KeyCode.W);
		// W and L in the same frame open both popups at once.
		Engine.Press(KeyCode.L);
		Engine.Frame(0.1f);
		Assert.True(game.PopupWin.activeSelf && game.PopupLose.activeSelf);
	}

	[Fact]
	public void MainMenuAndFirstLevelLoadAfterTwoUnscaledSecondsWithTheLossAd()
	{
		GameManager game = Scenes.Canvas();
		game.Lose();
		game.ButtonMainMenu();
		// Run(1.8f) is 18 frames of 0.1 s; with this first frame, 1.9 s pass with no request, and
		// the menu loads shortly after.
		Engine.Frame(0.1f);
		Assert.Contains("Ad: lose", Printed());
		Run(1.8f);
		Assert.Null(Asked());
		RunUntil(() => Application.loadedLevelName == "Menu");
		Assert.Contains("Event: Tap Main Menu PW", Printed());
		Assert.Equal(1, Time.timeScale);

		game = Scenes.Canvas();
		PlayerPrefs.SetInt("Earth", 1);
		game.Game0Load();
		Run(1.8f);
		Assert.Null(Asked());
		// With Earth set, the first level's scene is "Game 0_2", after the same wait.
		RunUntil(() => Application.loadedLevelName == "Game 0_2");
	}

	[Fact]
	public void WinPaysAndGivesStarsLoseShowsItsPopup()
	{
		GameManager game = Scenes.Canvas();
		PlayerPrefs.SetInt("levelCurrent", 2);
		PlayerPrefs.SetInt("YourMoney", 50);
		game.Win();
		// The 50 saved plus 100 for the win gives 150.
		Assert.Equal(150, PlayerPrefs.GetInt("YourMoney"));
		Assert.Equal("+100!", game.money.text);
		Assert.Equal(0, Time.timeScale);
		Assert.True(game.PopupWin.activeSelf);
		Assert.All(game.StarsEnabled, s => Assert.True(s.activeSelf));
		Assert.All(game.StarsDisabled, s => Assert.False(s.activeSelf));
		Assert.Equal(3, PlayerPrefs.GetInt("levelStars2"));
		Assert.Contains("Event: Win Level 2", Printed());

		game.Lose();
		Assert.True(game.PopupLose.activeSelf);
		Assert.Contains("Event: Lose Level 2", Printed());
	}

	[Fact]
	public void RestartReloadsTheLevelBeingPlayed()
	{
		GameManager game = Scenes.Canvas();
		game.PopupLose.SetActive(true);
		PlayerPrefs.SetInt("levelCurrent", 1);
		// Each round sets exactly one of the four flags to 1; "none" only clears the three
		// planets, which falls back to "Game 0".
		string[] planets = { "Mars", "Moon", "Earth", "none" };
		string[] scenes = { "Game 0mars", "Game 0moon", "Game 0_2", "Game 0" };
		for (int i = 0; i < planets.Length; i++)
		{
			foreach (string planet in planets)
				PlayerPrefs.SetInt(planet, planet == planets[i] ? 1 : 0);
			game.ButtonRestart();
			Assert.Equal(scenes[i], Asked());
		}
		Assert.False(game.PopupLose.activeSelf);

		// Restart is expected to undo a paused timeScale of 0.
		Time.timeScale = 0;
		PlayerPrefs.SetInt("levelCurrent", 3);
		game.ButtonRestart();
		Assert.Equal("Game 2", Asked());
		Assert.Equal(1, Time.timeScale);
		PlayerPrefs.SetInt("Sputnik", 1);
		// Level n asks for "Game n-1"; with Sputnik set, only levels 3 and 5 switch to the ".1"
		// variant.
		int[] levels = { 2, 3, 4, 5 };
		string[] sputnik = { "Game 1", "Game 2.1", "Game 3", "Game 4.1" };
		for (int i = 0; i < levels.Length; i++)
		{
			PlayerPrefs.SetInt("levelCurrent", levels[i]);
			game.ButtonRestart();
			Assert.Equal(sputnik[i], Asked());
		}
	}
}

/*
 * Drives the menu scenes through a test engine and checks their effects on PlayerPrefs, scene
 * loads and UI state. Each test builds a scene with Scenes, calls menu methods directly the way
 * buttons would, then advances time with Run, RunUntil or Engine.Frame before asserting. Some
 * effects appear only after a frame, and those asserts follow a frame step. Stored preferences
 * outlive Engine.Reset, which the sound test relies on to see a setting carry into a fresh menu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : EngineTest
{
	[Fact]
	public void LoadingFillsItsBarCyclesItsTextAndLoadsTheMenu()
	{
		FakeLoading loading = Scenes.Loading();
		Text anim = GameObject.Find("LoadingText").GetComponent<Text>();
		Assert.Equal("Loading", anim.text);
		// The dots are added on a timer: after 0.6 s of running, one dot has been appended to the
		// starting text.
		Run(0.6f);
		Assert.Equal("Loading.", anim.text);
		RunUntil(() => Application.loadedLevelName == "Menu");
		Assert.True(loading.ProgressBar.fillAmount >= 1);
		// The label is built from the bar's fill truncated to an int, so a full bar of 1 reads
		// "LOADING...100%".
		Assert.Equal("LOADING..." + (int)(100 * loading.ProgressBar.fillAmount) + "%", loading.Progress.text);
	}

	[Fact]
	public void MenuStartsWithItsLevelListAndLoadsALevel()
	{
		MenuManager menu = Scenes.Menu();
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(menu.CameraAudioListener.enabled);
		// LevelButtons is zero-based while LevelNumber is one-based: index 5 holds the sixth
		// button.
		LevelButton last = menu.LevelButtons[5];
		Assert.Equal("btnLevel6", last.name);
		Assert.Equal(6, last.LevelNumber);
		Assert.Same(menu.PanelLevels.transform, last.transform.parent);
		Assert.Same(last.transform, last.StarsOpened[2].transform.parent);
		// The loading window starts visible and is hidden one 0.1 s frame after the menu starts.
		Assert.True(menu.windowLoading.activeSelf);
		Engine.Frame(0.1f);
		Assert.False(menu.windowLoading.activeSelf);

		Assert.False(menu.Previus.activeSelf);
		menu.NextLVL();
		Engine.Frame(0.1f);
		// NextLVL takes effect only after a frame, while PreviusLVL below switches pages at once,
		// so no frame is stepped before its assert.
		Assert.True(menu.LevelCont[1].activeSelf && !menu.LevelCont[0].activeSelf);
		Assert.True(menu.Previus.activeSelf && !menu.Next.activeSelf);
		menu.PreviusLVL();
		Assert.True(menu.LevelCont[0].activeSelf && !menu.LevelCont[1].activeSelf);

		menu.btnStart();
		Assert.True(menu.PopupLevels.activeSelf && !menu.PopupMainMenu.activeSelf);
		// Both paths store the chosen level in levelCurrent: btnLevel(3) writes 3, and the first
		// button's LoadLevel writes 1 and then loads the Game scene on the next frame.
		menu.btnLevel(3);
		Assert.Equal(3, PlayerPrefs.GetInt("levelCurrent"));
		menu.LevelButtons[0].LoadLevel();
		Assert.Equal(1, PlayerPrefs.GetInt("levelCurrent"));
		Engine.Frame(0.1f);
		Assert.Equal("Game", Application.loadedLevelName);
	}

	[Fact]
	public void StarsOpenTheNextLevelUpToLevelMaxAndShowOnTheButtons()
	{
		PlayerPrefs.SetInt("levelStars1", 3);
		PlayerPrefs.SetInt("levelStars2", -1);
		PlayerPrefs.SetInt("levelStars3", 1);
		PlayerPrefs.SetInt("levelStars4", -1);
		PlayerPrefs.SetInt("levelStars6", 2);
		MenuManager menu = Scenes.Menu();
		// The menu rewrites the saved stars on start. Levels 2 and 4 held -1 but follow a level
		// with stars, so they read back as 0 and are open. Level 5 was never set and follows a
		// level with 0 stars, so it stays -1 and locked. Level 6 keeps its 2, and no key is
		// created past level 6.
		Assert.Equal(new[] { 3, 0, 1, 0, -1, 2 }, Enumerable.Range(1, 6).Select(i => PlayerPrefs.GetInt("levelStars" + i)));
		Assert.False(PlayerPrefs.HasKey("levelStars7"));

		LevelButton one = menu.LevelButtons[2], locked = menu.LevelButtons[4];
		// Level 3 has 1 star, so only its first star shows opened and the other two show locked.
		Assert.Equal(new[] { true, false, false }, one.StarsOpened.Select(s => s.activeSelf));
		Assert.Equal(new[] { false, true, true }, one.StarsLocked.Select(s => s.activeSelf));
		Assert.Equal("3", one.TextLevelNumber.text);
		Assert.Equal("Opened", one.GetComponent<Image>().sprite.name);
		Assert.True(menu.LevelButtons[0].StarsOpened.All(s => s.activeSelf));
		// A locked button gets the Locked sprite, is disabled, shows no number and shows no stars
		// at all.
		Assert.Equal("Locked", locked.GetComponent<Image>().sprite.name);
		Assert.False(locked.GetComponent<Button>().enabled);
		Assert.Equal("", locked.TextLevelNumber.text);
		Assert.DoesNotContain(locked.StarsOpened.Concat(locked.StarsLocked), s => s.activeSelf);
	}

	[Fact]
	public void MissionsStartOnTheChosenPlanet()
	{
		MenuManager menu = Scenes.Menu();
		menu.Mars();
		menu.SaveNumMission(0);
		menu.StartGame();
		// Choosing Mars with mission 0 asks for the scene "Game 0mars" and records mission 0 as
		// Sputnik 0.
		Assert.Equal("Game 0mars", Asked());
		Assert.True(menu.TextLoading.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("levelCurrent"));
		Assert.Equal(0, PlayerPrefs.GetInt("Sputnik"));

		menu.Moon();
		menu.SaveNumMission(1);
		menu.StartGame();
		// Mission 1 starts nothing until RocketNumber4 is set to 1. It then asks for the moon
		// scene and records Sputnik 1.
		Assert.Null(Asked());
		PlayerPrefs.SetInt("RocketNumber4", 1);
		menu.StartGame();
		Assert.Equal("Game 0moon", Asked());
		Assert.Equal(1, PlayerPrefs.GetInt("Sputnik"));
	}

	[Fact]
	public void PlanetPagesShowTheirBuyPanelUntilBought()
	{
		MenuManager menu = Scenes.Menu();
		GameObject[] panels = { menu.EarthBuy, menu.MarsBuy, menu.MoonBuy };
		for (int page = 1; page <= 3; page++)
		{
			menu.NextPlanet();
			Assert.True(menu.PlanetCont[page].activeSelf && !menu.PlanetCont[page - 1].activeSelf);
			// Pages 1 to 3 each show only their own buy panel, in the order Earth, Mars, Moon.
			Assert.Equal(Enumerable.Range(1, 3).Select(p => p == page), panels.Select(p => p.activeSelf));
		}
		PlayerPrefs.SetInt("MarsBuy", 1);
		menu.PreviusPlanet();
		Assert.DoesNotContain(panels, p => p.activeSelf);
		Assert.True(menu.MarsBtn.enabled);
	}

	[Fact]
	public void BuyingAPlanetTakesItsPriceWhenThereIsEnoughMoney()
	{
		MenuManager menu = Scenes.Menu();
		menu.NextPlanet();
		PlayerPrefs.SetInt("YourMoney", 4999);
		menu.EarthBuying();
		Assert.True(menu.EarthBuy.activeSelf);
		Assert.Equal(4999, PlayerPrefs.GetInt("YourMoney"));
		PlayerPrefs.SetInt("YourMoney", 5000);
		// The price is exactly 5000: 4999 leaves the panel and the money as they were, while 5000
		// buys the planet, leaves 0 and sets EarthBuy to 1.
		menu.EarthBuying();
		Assert.False(menu.EarthBuy.activeSelf);
		Assert.True(menu.EarthBtn.enabled);
		Assert.Equal(0, PlayerPrefs.GetInt("YourMoney"));
		Assert.Equal(1, PlayerPrefs.GetInt("EarthBuy"));
		Assert.Contains("Ad: buyitem", Printed());
	}

	[Fact]
	public void SoundTurnsOffAndStaysOffInTheNextMenu()
	{
		MenuManager menu = Scenes.Menu();
		menu.btnSoundOnOff();
		Assert.False(menu.CameraAudioListener.enabled);
		Assert.Same(menu.SoundDisabled, menu.ImageSoundButton.sprite);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));

		// Engine.Reset does not clear PlayerPrefs, so the new menu reads sound 0 and starts with
		// its listener off.
		Engine.Reset();
		menu = Scenes.Menu();
		Assert.False(menu.CameraAudioListener.enabled);
		menu.btnSoundOnOff();
		Assert.True(menu.CameraAudioListener.enabled);
		Assert.Same(menu.SoundEnabled, menu.ImageSoundButton.sprite);
	}
}

/*
 * Checks the smaller screen components: link buttons, rating stars, the resizer, rotation, timed
 * show and destroy, world spawning, scene cycling, and the data screen that reads a local JSON
 * book. URL opens and quitting are observed only as lines in the printed log, which Opened filters
 * in call order. Several link targets depend on Application.companyName and bundleIdentifier, so
 * each test sets these before calling. The data screen's private fields are filled by reflection
 * before its object is switched on.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class ScreenTests : EngineTest
{
	string[] Opened()
	{
		// Keeps only OpenURL and Quit lines, so ad and event lines in the same log do not disturb
		// the ordered comparisons.
		return Printed().Where(l => l.StartsWith("OpenURL: ") || l == "Quit").ToArray();
	}

	[Fact]
	public void LinksOpenTheStoreAndTheChannelAndQuitQuits()
	{
		Application.companyName = "LANRIDOR";
		Application.bundleIdentifier = "com.example.rocket";
		BtnUrl url = new GameObject("BtnUrl").AddComponent<BtnUrl>();
		url.OpenGameURL();
		new GameObject("ButtonYouTube").AddComponent<ButtonYouTube>().OpenUrlYouTube();
		MenuManager menu = Scenes.Menu();
		// The menu opens whatever URL it is given unchanged, and btnQuit adds a plain "Quit" line.
		menu.OpenGameURL("https://example.com/more");
		menu.btnQuit();
		Assert.Equal(new[] { "OpenURL: market://details?id=com.example.rocket",
			"OpenURL: https://www.youtube.com/channel/YOUR_CHANNEL_ID?sub_confirmation=1", "OpenURL: https://example.com/more", "Quit" }, Opened());
	}

	[Fact]
	public void PolicyAndDeveloperPagesFollowTheCompanyName()
	{
		Application.bundleIdentifier = "com.example.rocket";
		BtnUrl url = new GameObject("BtnUrl").AddComponent<BtnUrl>();
		Application.companyName = "Fensa Zo";
		// The policy address is built from the company name lowercased with its space removed. A
		// company the code does not recognise yields an empty URL.
		url.OpenPolicy();
		Application.companyName = "Unknown Co";
		url.OpenPolicy();
		url.isMoreGames = true;
		// With isMoreGames set, the company name picks the developer page, which is either a store
		// developer listing or a store search. With isMoreGames cleared, the last company opens
		// its store app page built from the bundle identifier.
		url.OpenGameURL();
		Application.companyName = "Valda Bex";
		url.OpenGameURL();
		Application.companyName = "ValnoNix";
		url.OpenGameURL();
		url.isMoreGames = false;
		url.OpenGameURL();
		Assert.Equal(new[] { "OpenURL: http://privacy.example/fensazo/privacy-policy", "OpenURL: ",
			"OpenURL: https://play.google.com/store/apps/developer?id=BribeRio",
			"OpenURL: http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=Amazing%203D%20Games&node=2350149011",
			"OpenURL: http://www.amazon.com/gp/mas/dl/android?p=com.example.rocket" }, Opened());
	}

	[Fact]
	public void RatingMailsBelowFourStarsOpensTheStoreFromFourAndResetsWhenHidden()
	{
		Application.companyName = "Talne Dex";
		Application.productName = "Rocket";
		Application.bundleIdentifier = "com.example.rocket";
		GameObject panel = Scenes.Inactive("RateAs");
		RateAs rate = panel.AddComponent<RateAs>();
		rate.starsOn = Scenes.Children("On", 5, panel.transform, false);
		rate.starsOff = Scenes.Children("Off", 5, panel.transform, true);
		panel.SetActive(true);
		// Rating 3 lights the first three On stars and leaves the last two Off stars showing.
		rate.RateAsButton(3);
		Assert.Equal(new[] { true, true, true, false, false }, rate.starsOn.Select(s => s.activeSelf));
		Assert.Equal(new[] { false, false, false, true, true }, rate.starsOff.Select(s => s.activeSelf));
		// Ratings below 4 open a mail with the product name as subject and the rating in the body.
		// A 4 opens the store page, and a 5 with a different company opens a different store's app
		// page.
		rate.RateAsButton(4);
		Application.companyName = "ValnoNix";
		rate.RateAsButton(5);
		Assert.Equal(new[] { "OpenURL: mailto:support@talnedex.example?subject=Rocket&body=I rate this game at 3",
			"OpenURL: market://details?id=com.example.rocket", "OpenURL: http://www.amazon.com/gp/mas/dl/android?p=com.example.rocket" }, Opened());
		// Hiding the panel resets the stars: every On star is turned off and every Off star is
		// shown.
		panel.SetActive(false);
		Assert.DoesNotContain(rate.starsOn, s => s.activeSelf);
		Assert.All(rate.starsOff, s => Assert.True(s.activeSelf));
	}

	[Fact]
	public void ResizerScalesButtonsToTheScreenAndRotateSwaysWhileTimeRuns()
	{
		Screen.width = 1600;
		Screen.height = 900;
		GameObject button = Scenes.Child("btn", null);
		button.transform.position = new Vector3(3, 2, 1);
		GameObject obj = Scenes.Inactive("Resizer");
		obj.AddComponent<Resizer>().btn = new[] { button };
		obj.SetActive(true);
		// At 1600x900 the button's x moves from 3 to 4. After the width changes to 1200, a U press
		// and one frame recompute it back to 3.
		Assert.Equal(4, button.transform.position.x, 3);
		Screen.width = 1200;
		Engine.Press(KeyCode.U);
		Engine.Frame(0.1f);
		Assert.Equal(3, button.transform.position.x, 3);

		Transform planet = Scenes.Child("planet", null).AddComponent<rotate>().transform;
		Run(1);
		float x = planet.eulerAngles.x;
		Assert.True(x > 0);
		Time.timeScale = 0;
		// rotate follows scaled time, so with timeScale 0 a further second leaves the angle
		// unchanged.
		Run(1);
		Assert.Equal(x, planet.eulerAngles.x);
	}

	[Fact]
	public void ShowHideFollowsItsMenusAndDestroyerRemovesObjectsInScaledOrUnscaledTime()
	{
		GameObject menu = Scenes.Child("menu", null), btn = Scenes.Child("btn", null, false);
		ShowHide showHide = new GameObject("ShowHide").AddComponent<ShowHide>();
		showHide.menu = new[] { null, menu };
		showHide.btns = new[] { btn };
		menu.AddComponent<Destroyer>();
		// By 0.8 s the menu still exists, so the button is shown. A null entry in the menu array
		// does not stop this.
		Run(0.8f);
		Assert.True(btn.activeSelf);
		// By 1.2 s the Destroyer has removed the menu, and ShowHide hides the button in response.
		Run(0.4f);
		Assert.True(menu == null);
		Assert.False(btn.activeSelf);

		Time.timeScale = 0;
		GameObject scaled = Scenes.Child("scaled", null), unscaled = Scenes.Child("unscaled", null);
		scaled.AddComponent<Destroyer>();
		unscaled.AddComponent<Destroyer>().IsUnscaledTimer = true;
		// With timeScale 0 only the Destroyer set to unscaled time counts down; the scaled one
		// survives the same 1.2 s.
		Run(1.2f);
		Assert.True(unscaled == null && scaled != null);
	}

	[Fact]
	public void InitWorldSpawnsItsPrefabsAndSceneSwaperLoadsTheNextSceneWrappingToTheFirst()
	{
		InitWorld init = new GameObject("InitWorld").AddComponent<InitWorld>();
		init.world = new[] { Scenes.Child("Asteroid", null), Scenes.Child("Comet", null) };
		// One frame is enough for InitWorld to instantiate each prefab in world, found by Unity's
		// "(Clone)" suffix.
		Engine.Frame(0.1f);
		Assert.NotNull(GameObject.Find("Asteroid(Clone)"));
		Assert.NotNull(GameObject.Find("Comet(Clone)"));

		Application.LoadLevel("Menu");
		Engine.Frame(0.1f);
		new GameObject("SceneSwaper").AddComponent<SceneSwaper>().NextScene();
		// From Menu the next scene asked for is Game. From "Game 4.1" it wraps around to Loading.
		Assert.Equal("Game", Asked());
		Application.LoadLevel("Game 4.1");
		Engine.Frame(0.1f);
		new GameObject("SceneSwaper").AddComponent<SceneSwaper>().NextScene();
		Assert.Equal("Loading", Asked());
	}

	[Fact]
	public void SdkScreenShowsTheAdLineAndTheCharactersOfItsLocalBook()
	{
		string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Directory.CreateDirectory(Path.Combine(folder, "heroes"));
		File.WriteAllText(Path.Combine(folder, "heroes", "characters.json"),
			"[{\"name\":\"Ann\",\"age\":30,\"health\":100},{\"name\":\"Bob\",\"age\":41,\"health\":7}]");
		LANRIDORCloud.DataFolder = folder;
		GameObject panel = null;
		Text text = null;
		// Build reassigns the outer panel and text on each call, so later asserts always see the
		// most recently built screen's objects.
		TestAds Build(string bookId)
		{
			GameObject obj = Scenes.Inactive("TestAds");
			TestAds screen = obj.AddComponent<TestAds>();
			panel = Scenes.Child("loadingPanel", null, false);
			text = Scenes.Child("charText", null).AddComponent<Text>();
			// The fields are non-public, so they are set through reflection before the object is
			// activated and its startup code runs.
			foreach (var (field, value) in new (string, object)[] { ("loadingPanel", panel), ("charText", text), ("bookId", bookId) })
				typeof(TestAds).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(screen, value);
			obj.SetActive(true);
			return screen;
		}

		new GameObject("GBNHZinit").AddComponent<GBNHZinit>();
		Build("heroes");
		Run(0.2f);
		Assert.StartsWith("Загрузка данных..\n", text.text);
		Assert.Contains("Не загружены данные по Crosspromo и Youtube\n", text.text);
		// Each character becomes one line with its index, name, age in parentheses and health in
		// red, in file order.
		Assert.Contains("0 - Ann (30) <color=red>100</color>\n1 - Bob (41) <color=red>7</color>\n", text.text);
		Assert.False(panel.activeSelf);

		// A screen switched off before the ad load ends is no longer called by it.
		Engine.Reset();
		new GameObject("GBNHZinit").AddComponent<GBNHZinit>();
		Build("missing").gameObject.SetActive(false);
		// offText keeps the switched-off screen's label, because the next Build call replaces
		// text.
		Text offText = text;
		TestAds empty = Build("missing");
		Run(0.2f);
		Assert.Equal("", offText.text);
		// A book id with no file adds no character lines, leaving only the two header lines.
		Assert.Equal("Загрузка данных..\nНе загружены данные по Crosspromo и Youtube\n", text.text);
		empty.Reward();
		// Reward replaces the whole label instead of appending to it.
		Assert.Equal("Reward\n", text.text);
		empty.Restart();
		// Restart shows the loading panel at once and loads build index 0 on the following frame.
		Assert.True(panel.activeSelf);
		Engine.Frame(0.1f);
		Assert.Equal(0, SceneManager.GetActiveScene().buildIndex);
		Directory.Delete(folder, true);
	}
}

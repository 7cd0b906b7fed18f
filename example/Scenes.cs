/*
 * Builds each scene by hand. Every script goes onto an inactive object, its fields and child
 * objects are filled in, and only then is the object activated, which runs Awake and OnEnable with
 * everything in place. Objects that start inactive in the scene are made inactive children, so
 * their scripts do not wake until their parent is switched on. Menu, Canvas and Game0 return the
 * main script so that callers can press its buttons; Game0 builds the shared canvas first.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The scenes of one round, built as the engine would load them: only the objects their scripts use,
// with each script's fields set before its Awake runs.
public static class Scenes
{
	/// <summary>
	/// Engine.Scenes takes this array, so a scene's position here is the build index that the scene
	/// manager reports and loads.
	/// </summary>
	public static readonly string[] BuildOrder = { "Loading", "Menu", "Game", "Game 0", "Game 0_2", "Game 0mars", "Game 0moon",
		"Game 1", "Game 2", "Game 2.1", "Game 3", "Game 4", "Game 4.1" };

	// An object that stays inactive until Activate, so that its scripts wake with their fields set.
	public static GameObject Inactive(string name, Transform parent = null)
	{
		var obj = new GameObject(name);
		// The object is turned off before its parent is set or any script is added, so
		// AddComponent skips Awake until SetActive(true).
		obj.SetActive(false);
		obj.transform.parent = parent;
		return obj;
	}

	public static GameObject Child(string name, Transform parent, bool active = true)
	{
		GameObject obj = Inactive(name, parent);
		// No components exist yet, so this only sets the flag; an active child still stays off in
		// hierarchy while any parent is inactive.
		obj.SetActive(active);
		return obj;
	}

	public static GameObject[] Children(string name, int count, Transform parent, bool active)
	{
		return Enumerable.Range(0, count).Select(i => Child(name + i, parent, active)).ToArray();
	}

	public static FakeLoading Loading()
	{
		// Created active, so FakeLoading's Awake and OnEnable run here, before its two fields are
		// set; its Start runs in the next frame, after them.
		var loading = new GameObject("FakeLoading").AddComponent<FakeLoading>();
		loading.ProgressBar = new GameObject("ProgressBar").AddComponent<Image>();
		loading.Progress = new GameObject("Progress").AddComponent<Text>();
		GameObject text = Inactive("LoadingText");
		text.AddComponent<Text>();
		text.AddComponent<LoadingAnim>().texts = new[] { "Loading", "Loading.", "Loading..", "Loading..." };
		text.SetActive(true);
		return loading;
	}

	public static MenuManager Menu()
	{
		GameObject camera = Child("Main Camera", null);
		new GameObject("GBNHZinit").AddComponent<GBNHZinit>();
		// Stays inactive until the end, so MenuManager wakes with every field below already
		// assigned.
		GameObject obj = Inactive("MenuManager");
		MenuManager menu = obj.AddComponent<MenuManager>();
		menu.CameraAudioListener = camera.AddComponent<AudioListener>();
		menu.PopupMainMenu = Child("PopupMainMenu", null);
		menu.PopupLevels = Child("PopupLevels", null, false);
		menu.TextLoading = Child("TextLoading", null, false);
		menu.TextLoadingLevel = Child("TextLoadingLevel", null, false);
		menu.windowLoading = Child("windowLoading", null);
		menu.ImageSoundButton = Child("btnSound", null).AddComponent<Image>();
		menu.SoundEnabled = new Sprite { name = "SoundEnabled" };
		menu.SoundDisabled = new Sprite { name = "SoundDisabled" };
		menu.LevelCont = Children("LevelCont", 2, menu.PopupLevels.transform, false);
		menu.LevelCont[0].SetActive(true);
		menu.PanelLevels = Child("PanelLevels", menu.LevelCont[0].transform);
		menu.Next = Child("Next", menu.PopupLevels.transform);
		menu.Previus = Child("Previus", menu.PopupLevels.transform);
		// The button sits under PanelLevels, LevelCont[0] and the inactive PopupLevels, so
		// LevelButton does not wake until PopupLevels is switched on.
		GameObject button = Child("btnLevel1", menu.PanelLevels.transform);
		button.AddComponent<Image>();
		button.AddComponent<Button>();
		LevelButton level = button.AddComponent<LevelButton>();
		level.LevelNumber = 1;
		level.TextLevelNumber = Child("Text", button.transform).AddComponent<Text>();
		level.SpriteButtonOpened = new Sprite { name = "Opened" };
		level.SpriteButtonLocked = new Sprite { name = "Locked" };
		level.StarsOpened = Children("StarOpened", 3, button.transform, false);
		level.StarsLocked = Children("StarLocked", 3, button.transform, true);
		menu.LevelButton = button;
		menu.PlanetCont = Children("PlanetCont", 4, null, false);
		// Of the four planet pages only the first starts active; pages 1 to 3 carry the Earth,
		// Mars and Moon buttons.
		menu.PlanetCont[0].SetActive(true);
		menu.NextPl = Child("NextPl", null);
		menu.PreviusPl = Child("PreviusPl", null);
		menu.EarthBuy = Child("EarthBuy", null, false);
		menu.MarsBuy = Child("MarsBuy", null, false);
		menu.MoonBuy = Child("MoonBuy", null, false);
		menu.EarthBtn = menu.PlanetCont[1].AddComponent<Button>();
		menu.MarsBtn = menu.PlanetCont[2].AddComponent<Button>();
		menu.MoonBtn = menu.PlanetCont[3].AddComponent<Button>();
		obj.SetActive(true);
		return menu;
	}

	// "CanvasGame" with the GameManager and its popups, and the analytics object, as every level has.
	public static GameManager Canvas()
	{
		// Made active and first, so LANRIDORFlurry.Instance is set before GameManager wakes.
		new GameObject("LANRIDORFlurry").AddComponent<LANRIDORFlurry>();
		GameObject canvas = Inactive("CanvasGame");
		GameManager game = canvas.AddComponent<GameManager>();
		game.PopupPause = Child("PopupPause", canvas.transform, false);
		game.PopupWin = Child("PopupWin", canvas.transform, false);
		game.PopupLose = Child("PopupLose", canvas.transform, false);
		game.StarsEnabled = Children("StarEnabled", 3, game.PopupWin.transform, false);
		game.StarsDisabled = Children("StarDisabled", 3, game.PopupWin.transform, true);
		game.TextScores = Child("TextScores", canvas.transform).AddComponent<Text>();
		game.money = Child("money", game.PopupWin.transform).AddComponent<Text>();
		game.CameraMain = Child("Main Camera", null).AddComponent<Camera>();
		canvas.SetActive(true);
		return game;
	}

	public static Level1Controller Game0()
	{
		Canvas();
		Child("countdown", null);
		GameObject obj = Inactive("Level1Controller");
		// LookAtObject is added before Level1Controller, so on activation its Awake and OnEnable
		// run first.
		obj.AddComponent<LookAtObject>();
		Level1Controller level = obj.AddComponent<Level1Controller>();
		level.UFO = Children("Rocket", 5, null, false).Select(r => r.transform).ToArray();
		level.soundUFO = Child("soundUFO", null).AddComponent<AudioSource>();
		// The sound starts disabled and EngineStart locked; Program and the tests wait for the
		// controller to unlock the button.
		level.soundUFO.enabled = false;
		level.EngineStart = Child("EngineStart", null).AddComponent<Button>();
		level.EngineStart.interactable = false;
		level.Polosa = Child("Polosa", null).AddComponent<Image>();
		obj.SetActive(true);
		return level;
	}
}

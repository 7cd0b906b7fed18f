/*
 * Tests the level controllers and the flight trigger. Each test builds a level's objects by hand,
 * runs 0.1 s frames and delivers contacts through SendMessage with tagged objects, since there is
 * no physics. A winning run comes first; for each losing case the test calls Engine.Reset and
 * builds the level again. Reset does not clear PlayerPrefs, so a planet or rocket set earlier
 * carries over.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : EngineTest
{
	/// <summary>
	/// Looks the canvas up by name on every call, so after Engine.Reset it finds the new one.
	/// </summary>
	static GameManager GM { get { return GameObject.Find("CanvasGame").GetComponent<GameManager>(); } }

	static Collider Tagged(string tag, Vector3 position)
	{
		GameObject obj = Scenes.Child(tag, null);
		obj.tag = tag;
		obj.transform.position = position;
		return obj.AddComponent<Collider>();
	}

	static Button LockedButton(string name)
	{
		Button button = Scenes.Child(name, null).AddComponent<Button>();
		button.interactable = false;
		return button;
	}

	/// <summary>
	/// The planet flag picks the material: no flag gives Mat[0], Mars gives Mat[1] and Moon gives
	/// Mat[2] in the tests below.
	/// </summary>
	static Material[] Planets()
	{
		return new[] { new Material(), new Material(), new Material() };
	}

	static MeshRenderer Planet()
	{
		return Scenes.Child("Planet", null).AddComponent<MeshRenderer>();
	}

	static Level2Controller EngineSteps(int rocket)
	{
		PlayerPrefs.SetInt("RocketNumber", rocket);
		Scenes.Canvas();
		// Created active, so the controller's Awake runs before its fields are set; the frame at
		// the end runs its Start and first Update after them.
		Level2Controller level = new GameObject("Level2Controller").AddComponent<Level2Controller>();
		level.Bar = Scenes.Child("Bar", null).AddComponent<Image>();
		level.MegaTimerMax = 5;
		level.MegaTimerMin = -2;
		level.NextStepToWin = 2;
		level.NextStepToWinTimer = 1;
		// Eighteen locked step buttons; rockets 0 to 4 are expected to start at buttons 0, 4, 7,
		// 10 and 14.
		level.NextStepB = Enumerable.Range(0, 18).Select(i => LockedButton("Step" + i)).ToArray();
		level.Rocket = Scenes.Children("Rocket", 5, null, false);
		level.RocketB = Scenes.Children("RocketB", 5, null, false);
		level.Mat = Planets();
		level.ThisMat = Planet();
		Engine.Frame(0.1f);
		return level;
	}

	static Level21Controller Docking()
	{
		Scenes.Canvas();
		// The station at x 100 turns strelka, at the origin, to yaw 90: LookAt gives atan2(100, 0)
		// = 90 degrees.
		Tagged("Station", new Vector3(100, 0, 0));
		Level21Controller level = new GameObject("Level21Controller").AddComponent<Level21Controller>();
		level.OilLeak = Scenes.Child("OilLeak", null);
		level.strelka = Scenes.Child("strelka", null);
		level.StartEngine = LockedButton("StartEngine");
		level.Mat = Planets();
		level.ThisMat = Planet();
		Engine.Frame(0.1f);
		return level;
	}

	static LastLevelController Landing()
	{
		PlayerPrefs.SetInt("RocketNumber", 1);
		Scenes.Canvas();
		LastLevelController level = new GameObject("LastLevelController").AddComponent<LastLevelController>();
		level.Rocket = Scenes.Children("Rocket", 5, null, false);
		level.Polosa = Scenes.Child("Polosa", null).AddComponent<Image>();
		level.EngineStart = LockedButton("EngineStart");
		level.Parachut = Scenes.Child("Parachut", null);
		// Starts small; one 0.1 s frame after ParachutOn it is expected at 0.13.
		level.Parachut.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		level.LastTimer = 3;
		Engine.Frame(0.1f);
		return level;
	}

	[Fact]
	public void LaunchWinsTenSecondsPastZeroAfterTheEngineStartsAndIsLostWithoutIt()
	{
		PlayerPrefs.SetInt("RocketNumber", 2);
		Level1Controller level = Scenes.Game0();
		Engine.Frame(0.1f);
		Assert.True(level.UFO[2].gameObject.activeSelf);
		Assert.Same(level.UFO[2], level.GetComponent<LookAtObject>().LookingObject);
		RunUntil(() => level.EngineStart.interactable);
		Assert.False(level.Polosa.enabled);
		level.UFOStart();
		Run(1);
		Assert.True(level.soundUFO.enabled);
		Assert.Null(GameObject.Find("countdown"));
		// The rocket rises straight above the controller at the origin, so LookAt gives a pitch of
		// -atan2(70, 0) = -90.
		Assert.Equal(70, level.UFO[2].position.y, 0);
		Assert.Equal(-90, level.transform.eulerAngles.x, 1);
		RunUntil(() => level.GM.PopupWin.activeSelf);
		Assert.True(level.BackTime <= -10);
		Assert.False(level.soundUFO.enabled || level.GM.PopupLose.activeSelf);

		Engine.Reset();
		level = Scenes.Game0();
		// Without UFOStart the launch is lost soon after BackTime passes -1.5; with 0.1 s frames
		// it has not yet reached -1.7.
		RunUntil(() => GM.PopupLose.activeSelf);
		Assert.True(level.BackTime <= -1.5f && level.BackTime > -1.7f);
	}

	[Fact]
	public void EngineStepsWinAfterTheStepsAndLoseAtMegaTimerMin()
	{
		PlayerPrefs.SetInt("Mars", 1);
		Level2Controller level = EngineSteps(0);
		Assert.Same(level.Mat[1], level.ThisMat.material);
		Assert.True(level.Rocket[0].activeSelf && level.RocketB[0].activeSelf);
		// Each step button unlocks in turn, and NextStep locks it again.
		for (int step = 0; step < 2; step++)
		{
			RunUntil(() => level.NextStepB[step].interactable);
			level.NextStep();
			Assert.False(level.NextStepB[step].interactable);
		}
		Engine.Frame(0.1f);
		Assert.Equal(0.98f, level.Bar.fillAmount, 2);
		RunUntil(() => GM.PopupWin.activeSelf);
		Assert.False(GM.PopupLose.activeSelf);

		Engine.Reset();
		level = EngineSteps(0);
		// Counting the setup frame, 6.9 s pass without a loss and the loss comes by 7.1 s: the 7 s
		// between MegaTimerMax 5 and MegaTimerMin -2.
		Run(6.8f);
		Assert.False(GM.PopupLose.activeSelf);
		Run(0.2f);
		Assert.True(GM.PopupLose.activeSelf);
	}

	[Fact]
	public void EachRocketStartsAtItsOwnStepButton()
	{
		int[] starts = { 0, 4, 7, 10, 14 };
		for (int rocket = 0; rocket < 5; rocket++)
		{
			Engine.Reset();
			Level2Controller level = EngineSteps(rocket);
			Assert.Equal(starts[rocket], level.RocketOnThisLvl);
			// Setup sets NextStepToWin to 2; only rocket 0 keeps that value.
			Assert.Equal(rocket == 0 ? 2 : 3, level.NextStepToWin);
		}
	}

	[Fact]
	public void DockingWinsTenSecondsAfterOpenedAndLosesWithoutItOrOnEarth()
	{
		PlayerPrefs.SetInt("Moon", 1);
		Level21Controller level = Docking();
		Assert.Same(level.Mat[2], level.ThisMat.material);
		Assert.Equal(90, level.strelka.transform.eulerAngles.y, 1);
		Collider station = GameObject.Find("Station").GetComponent<Collider>();
		level.gameObject.SendMessage("OnTriggerEnter", station);
		Assert.True(level.StartEngine.interactable);
		level.Opened();
		Assert.False(level.OilLeak.activeSelf || level.strelka.activeSelf);
		// 9.8 s after Opened is still short of the ten seconds that win.
		Run(9.8f);
		Assert.False(GM.PopupWin.activeSelf);
		RunUntil(() => GM.PopupWin.activeSelf);
		Assert.False(GM.PopupLose.activeSelf);

		Engine.Reset();
		level = Docking();
		level.gameObject.SendMessage("OnTriggerEnter", GameObject.Find("Station").GetComponent<Collider>());
		// Contact without Opened is lost within 1.6 s.
		Run(1.6f);
		Assert.True(GM.PopupLose.activeSelf);

		Engine.Reset();
		level = Docking();
		// Touching Earth loses at once, with no frame run.
		level.gameObject.SendMessage("OnTriggerEnter", Tagged("Earth", new Vector3()));
		Assert.True(GM.PopupLose.activeSelf);
	}

	[Fact]
	public void FlightWinsAtTheStationAndLosesOnEarth()
	{
		PlayerPrefs.SetInt("RocketNumber", 3);
		Scenes.Canvas();
		Collider station = Tagged("Station", new Vector3(0, 100, 0));
		WinLoseTrigger trigger = new GameObject("Rocket").AddComponent<WinLoseTrigger>();
		trigger.strelka = Scenes.Child("strelka", null);
		trigger.Rocket = Scenes.Children("Rocket", 5, null, false);
		trigger.Mat = Planets();
		trigger.ThisMat = Planet();
		Engine.Frame(0.1f);
		Assert.True(trigger.Rocket[3].activeSelf);
		Assert.Same(trigger.Mat[0], trigger.ThisMat.material);
		// The station at y 100, straight above the origin, makes strelka pitch -90.
		Assert.Equal(-90, trigger.strelka.transform.eulerAngles.x, 1);
		trigger.gameObject.SendMessage("OnTriggerEnter", Tagged("Earth", new Vector3()));
		Assert.True(GM.PopupLose.activeSelf && !GM.PopupWin.activeSelf);
		// The station is expected to open PopupWin even after the Earth loss.
		trigger.gameObject.SendMessage("OnTriggerEnter", station);
		Assert.True(GM.PopupWin.activeSelf);
	}

	[Fact]
	public void LandingWinsUnderTheParachuteAndLosesWithoutItOrOnEarth()
	{
		LastLevelController level = Landing();
		Assert.True(level.Rocket[1].activeSelf);
		RunUntil(() => level.EngineStart.interactable);
		level.ParachutOn();
		Engine.Frame(0.1f);
		Assert.Equal(0.13f, level.Parachut.transform.localScale.x, 3);
		// ParachutIsOn is expected to end once the canopy reaches scale 1.
		RunUntil(() => !level.ParachutIsOn);
		Assert.True(level.Parachut.transform.localScale.x >= 1);
		RunUntil(() => GM.PopupWin.activeSelf);
		Assert.False(GM.PopupLose.activeSelf);

		Engine.Reset();
		level = Landing();
		RunUntil(() => GM.PopupLose.activeSelf);
		Assert.True(level.BackTime <= -1.5f && level.BackTime > -1.7f);

		Engine.Reset();
		level = Landing();
		// The landing learns of the ground through OnCollisionEnter, not through a trigger.
		level.gameObject.SendMessage("OnCollisionEnter", new Collision(Tagged("Earth", new Vector3()).gameObject));
		Assert.True(GM.PopupLose.activeSelf);
	}
}

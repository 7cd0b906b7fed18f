/*
 * Plays one round with no screen: after each load it builds that scene's objects through Scenes,
 * then runs 0.1 s frames until the scripts ask for the next scene, up to "Game 1".
 */
using System;
using UnityEngine;

// The start: does the engine's part for one round of the game, from "Loading" to "Game 1".
public static class Program
{
	const float Step = 0.1f;

	static void RunUntil(Func<bool> done)
	{
		for (int frame = 0; !done(); frame++)
		{
			if (frame == 2000)
				throw new InvalidOperationException("The round stopped in scene " + Application.loadedLevelName);
			Engine.Frame(Step);
		}
	}

	static void RunUntilLoaded(string scene)
	{
		RunUntil(() => Application.loadedLevelName == scene);
	}

	public static void Main()
	{
		Engine.Scenes = Scenes.BuildOrder;
		Application.LoadLevel("Loading");
		// Completes the load first: a load destroys all root objects, so anything built before it
		// would be lost.
		Engine.Frame(0);
		Scenes.Loading();
		RunUntilLoaded("Menu");

		MenuManager menu = Scenes.Menu();
		Engine.Frame(Step);
		menu.SaveNumMission(0);
		menu.StartGame();
		RunUntilLoaded("Game 0");

		Level1Controller level = Scenes.Game0();
		RunUntil(() => level.EngineStart.interactable);
		level.UFOStart();
		RunUntil(() => level.GM.PopupWin.activeSelf);
		Console.WriteLine("Money: " + PlayerPrefs.GetInt("YourMoney") + ", stars: " + PlayerPrefs.GetInt("levelStars1"));
		level.GM.Game1Load();
		RunUntilLoaded("Game 1");
	}
}

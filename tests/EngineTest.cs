using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts a new run of the engine stand-in: no objects, no saved prefs, output captured.
public abstract class EngineTest
{
	const float Step = 0.1f;
	readonly StringWriter output = new StringWriter();

	protected EngineTest()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Engine.Scenes = Scenes.BuildOrder;
		Application.companyName = Application.productName = Application.bundleIdentifier = "";
		Console.SetOut(output);
	}

	protected static void Run(float seconds)
	{
		for (int frame = 0; frame < Math.Round(seconds / Step); frame++)
			Engine.Frame(Step);
	}

	protected static void RunUntil(Func<bool> done)
	{
		for (int frame = 0; !done(); frame++)
		{
			Assert.True(frame < 2000, "never happened");
			Engine.Frame(Step);
		}
	}

	// What was printed since the last call.
	protected string[] Printed()
	{
		string[] lines = output.ToString().Split(Environment.NewLine);
		output.GetStringBuilder().Clear();
		return lines;
	}

	// The last level asked for since the last call, or null.
	protected string Asked()
	{
		return Printed().Where(l => l.StartsWith("LoadLevel: ")).Select(l => l.Substring(11)).LastOrDefault();
	}
}

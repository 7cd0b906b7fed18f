// Stand-in for the publisher's analytics SDK (LANRIDORFlurry) and cloud data SDK (LANRIDORCloud).
// There is no analytics or cloud server here: events are printed, not sent, and books are read from
// local copies.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

// A component on an object named "LANRIDORFlurry".
public class LANRIDORFlurry : MonoBehaviour
{
	public static LANRIDORFlurry Instance;

	void Awake()
	{
		Instance = this;
	}

	public void pSetEventStr(string name)
	{
		Console.WriteLine("Event: " + name);
	}
}

// The cloud can't be reached: a book is a folder named by its id under DataFolder, holding one JSON
// file per sheet, an array of rows.
public static class LANRIDORCloud
{
	public static string DataFolder = "books";

	// Called at once for each local book, with false: not from the cloud.
	public static void AddOnLoadListener(Action<string, bool> listener)
	{
		if (Directory.Exists(DataFolder))
			foreach (string book in Directory.GetDirectories(DataFolder).OrderBy(d => d))
				listener(Path.GetFileName(book), false);
	}

	// The rows by field name, or null where the book has no such sheet.
	public static T[] ReadSheet<T>(string book, string sheet)
	{
		string path = Path.Combine(DataFolder, book, sheet + ".json");
		if (!File.Exists(path))
			return null;
		return JsonSerializer.Deserialize<T[]>(File.ReadAllText(path), new JsonSerializerOptions { IncludeFields = true });
	}
}

// Stand-in for the publisher's ad and cross-promo SDK (GBNHZinit, GBNHZshow). There is no ad server
// here: the load ends unsuccessful, no policy URL comes with it, and no ad is shown.
using System;
using System.Collections.Generic;
using UnityEngine;

// The SDK's init component: its load ends in its object's first Update.
public class GBNHZinit : MonoBehaviour
{
	static readonly List<Action<bool>> listeners = new List<Action<bool>>();
	static bool loaded;

	void Awake()
	{
		loaded = false;
	}

	void Update()
	{
		if (loaded)
			return;
		loaded = true;
		Action<bool>[] waiting = listeners.ToArray();
		listeners.Clear();
		foreach (Action<bool> listener in waiting)
			listener(false);
	}

	// Called with false when the load ends, or at once when it has ended.
	public static void AddOnLoadListener(Action<bool> listener)
	{
		if (loaded)
			listener(false);
		else
			listeners.Add(listener);
	}

	public static void RemoveOnLoadListener(Action<bool> listener)
	{
		listeners.Remove(listener);
	}

	// The policy URL the load brought: none here.
	public static string GetUrlPolicy()
	{
		return "";
	}
}

public class GBNHZshow
{
	public static readonly GBNHZshow Instance = new GBNHZshow();

	public void Show(string place)
	{
		Console.WriteLine("Ad: " + place);
	}
}

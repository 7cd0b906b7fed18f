using UnityEngine;
using UnityEngine.UI;

public class LoadingAnim : MonoBehaviour {

	public string[] texts; //Создайте массив, который расширяется, как вам нравится
	private float nextTime;
	public float delta = 0.5f; //Сколько времени в секундах между сменой
	private int i = 0;
	private Text txt;

	void Awake ()
	{
		txt = GetComponent<Text> ();
		txt.text = texts [i];
		// Unscaled time keeps the text cycling even when Time.timeScale is 0. texts needs at least
		// one entry.
		nextTime = Time.unscaledTime + delta;
	}

	void Update ()
	{
		if (nextTime < Time.unscaledTime) {
			i = (i + 1) % texts.Length;
			txt.text = texts [i];
			nextTime = Time.unscaledTime + delta;
		}
	}
}

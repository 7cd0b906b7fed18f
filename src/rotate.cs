using UnityEngine;

public class rotate : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Scaling by timeScale stops the sway while the game is paused.
		transform.Rotate (Mathf.Sin(Time.time) / 30 * Time.timeScale ,0,0,Space.Self);
	}
}

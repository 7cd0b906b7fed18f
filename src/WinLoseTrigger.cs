/*
 * Shows the saved rocket and ground material, aims an arrow at the Station, and reports a Station
 * hit as a win and an Earth hit as a loss.
 */
using UnityEngine;

public class WinLoseTrigger : MonoBehaviour 
{
	public Vector3 _direction;
	public GameObject strelka;
	public GameObject[] Rocket;
	public GameObject GH;
	public Material[] Mat;
	public MeshRenderer ThisMat;

	// Use this for initialization
	void Start () 
	{
		// The position is captured once, so the arrow keeps aiming where the Station was at start.
		_direction = GameObject.FindGameObjectWithTag ("Station").transform.position;
		GH = GameObject.FindGameObjectWithTag ("Station");
		Rocket [PlayerPrefs.GetInt("RocketNumber")].SetActive (true);
		// Mars wins over Moon; with neither flag set, Mat[0] is used.
		if (PlayerPrefs.GetInt ("Mars") == 1) 
		{
			ThisMat.material = Mat [1];
		}
		else if (PlayerPrefs.GetInt ("Moon") == 1) 
		{
			ThisMat.material = Mat [2];
		} 
		else 
		{
			ThisMat.material = Mat [0];
		}
	}
	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("CPLLIDER " + other.name);
			if (other.CompareTag("Station")) 
			{
				GameObject.Find ("CanvasGame").GetComponent<GameManager>().Win();
			}
			if (other.CompareTag ("Earth")) 
			{
				GameObject.Find ("CanvasGame").GetComponent<GameManager>().Lose();
			}
	}
	void Update()
	{
		strelka.transform.LookAt(_direction);
	}
}

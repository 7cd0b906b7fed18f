/*
 * Stretches buttons horizontally to fit the screen's aspect ratio. Awake stores each button's
 * original position, and ResizeGUI multiplies each stored x by the actual aspect ratio divided by
 * w/h, so repeated calls never compound. Pressing U reapplies the resize.
 */
using UnityEngine;

public class Resizer : MonoBehaviour 
{	
	public GameObject[] btn;
	private Vector3[] vbtn;
	
	public float w = 4;
	public float h = 3;
	private float k = 1;
	private float cw;
	private float ch;
	private float ck;
	
	public void ResizeGUI ()
	{
		k = w/h;
		cw = Screen.width;
		ch = Screen.height;
		ck = cw/ch;
		for(int i=0; i<btn.Length; i++)
		{
			btn [i].transform.position = new Vector3 (vbtn [i].x * ck / k, vbtn [i].y, vbtn [i].z);
		}
	}
	
	public void Awake ()
	{
		vbtn = new Vector3[btn.Length];
		for(int i=0; i<btn.Length; i++)
			vbtn[i] = btn[i].transform.position;
		ResizeGUI ();
	}
	
	public void Update ()
	{
		if (Input.GetKeyDown (KeyCode.U)) {
			ResizeGUI ();
		}
	}
}

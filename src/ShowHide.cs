/*
 * Every frame, shows all btns when any non-null menu object is active and hides them otherwise.
 */
using UnityEngine;

public class ShowHide : MonoBehaviour {

	public GameObject[] menu;
	public GameObject[] btns;
	bool anyMenuActive = false;

	void Update ()
	{
		anyMenuActive = false;
		foreach (GameObject item in menu) {
			if (item != null) {
				if (item.activeSelf) {
					anyMenuActive = true;
				}
			}
		}
		foreach (GameObject item in btns) {
			item.SetActive (anyMenuActive);
		}
	}
}

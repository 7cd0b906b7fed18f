using UnityEngine;

public class ShowHide : MonoBehaviour {

	public GameObject[] menu;
	public GameObject[] btns;
	bool b = false;
	int i;

	void Update ()
	{
		// Buttons show only while at least one menu object is active; null menu entries are
		// skipped.
		b = false;
		foreach (GameObject item in menu) {
			if (item != null) {
				if (item.activeSelf) {
					b = true;
				}
			}
		}
		foreach (GameObject item in btns) {
			item.SetActive (b);
		}
	}
}

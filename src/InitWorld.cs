/*
 * Instantiates every prefab in world once at Start, in array order; Update does nothing.
 */
using UnityEngine;

public class InitWorld : MonoBehaviour {

	public GameObject[] world;

	void Start () {
		for(int i=0; i<world.Length; i++)
		{
			Instantiate(world[i]);
		}
	}

	void Update () {

	}
}

/*
 * Turns this object every frame to face LookingObject, which Level1Controller assigns.
 */
using UnityEngine;

public class LookAtObject : MonoBehaviour {
    public Transform LookingObject;

    void Start () {
    }

    void Update () {
        transform.LookAt(LookingObject);
    }
}

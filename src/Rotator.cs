/*
 * Spins the object each frame about axis by speed, scaled by frame time unless affectedByDeltaTime
 * is off.
 */
using UnityEngine;

public class Rotator : MonoBehaviour {
    public bool affectedByDeltaTime = true;
    public Vector3 axis;
    public float speed;

    private void Update()
    {
        transform.Rotate(axis * speed * (affectedByDeltaTime ? Time.deltaTime : 1f));
    }
}

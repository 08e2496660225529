/*
 * Each fixed physics step, moves this object to the target's x and y while keeping its own z.
 */
using UnityEngine;
using System;

[Serializable]
public class SmoothFollow2D : MonoBehaviour {
    public Transform target;
    public float smoothTime = 0.3f;
 
    private Transform thisTransform;
    private Vector2 velocity;
     
    public void Start() {
        thisTransform = transform;
    }
 
    public void FixedUpdate() {
        // Start must run first, since it caches the transform read here.
        Vector3 position = thisTransform.position;
        position.x = target.position.x;
        position.y = target.position.y;
        thisTransform.position = position;
    }
}

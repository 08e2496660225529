/*
 * Makes a one-shot explosive: a tire collision, or an outside call, runs doAction, which flags it
 * exploded, turns its collider into a trigger, pushes nearby non-tnt rigidbodies outward and
 * upward, and starts the explosion animation. The exploded flag stops repeat blasts.
 */
using UnityEngine;
using System;

[Serializable]
public class TNTScriptjs : MonoBehaviour {
    public GameObject soundGO;
    public SoundManager soundManager;
    public float radius = 200.0f;
    public float power = 900000.0f;
    public BoxCollider2D myCollider;
    public Animator animat;
    private bool exploded;
    public void Start() {
        // Without an object named SoundManager, soundManager keeps any inspector value.
        soundGO = GameObject.Find("SoundManager");
        if (soundGO)
            soundManager = soundGO.GetComponent<SoundManager>();
    }
    
    public void Update() {
    }
    
    public void OnCollisionEnter2D(Collision2D coll) {
        if (coll.gameObject.tag == "tire" && !exploded)
            doAction();
    }
    
    public void explode() {
        if (soundManager)
            soundManager.PlayEffectSound("fx_mineExplode");
        Vector2 explosionPos = transform.position;
        Collider2D[] colliders = Physics2D.OverlapCircleAll(explosionPos, radius);
        for (var i = 0; i < colliders.Length; ++i) {
            if (colliders[i].tag != "tnt") {
                Debug.Log("box hit");
                if (colliders[i].GetComponent<Rigidbody2D>() != null) {
                    var explosionDir = colliders[i].transform.position - (Vector3)explosionPos;
                    // Falloff runs from 1 at the center to 0 at the edge; with radius 200, a body
                    // 50 away gets 0.75 of power.
                    var forceNormalDistancePower = 1 - explosionDir.magnitude / radius;
                    var explosionPower = (explosionDir.normalized * power) * forceNormalDistancePower;
                    colliders[i].GetComponent<Rigidbody2D>().AddForce(explosionPower);
                    // The upward push ignores distance: radius 200 gives 1 - 3/200 = 0.985.
                    var yVerticalModifier = 1 - 3 / radius;
                    var yForce = Vector2.up * power * yVerticalModifier;
                    colliders[i].GetComponent<Rigidbody2D>().AddForce(yForce);
                    colliders[i].GetComponent<Rigidbody2D>().AddTorque(100f);
                }
            }
        }
    }
    
    public void destroyTNT() {
        Destroy(gameObject);
    }
    
    public void doAction() {
        if (exploded)
            return;
        exploded = true;
        // As a trigger, the collider no longer physically blocks bodies.
        myCollider.isTrigger = true;
        explode();
        animat.SetBool("exploded", true);
    }
}

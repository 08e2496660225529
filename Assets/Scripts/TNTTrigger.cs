/*
 * Forwards the first bikebody contact, whether a trigger overlap or a collision, to the linked TNT
 * script's doAction; the triggered flag ignores every later contact.
 */
using UnityEngine;
using System;

[Serializable]
public class TNTTrigger : MonoBehaviour {
    public TNTScriptjs tntscript;
    private bool triggered;
    public void Start() {
    }
    
    public void Update() {
    }
    
    public void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.tag == "bikebody" && !triggered) {
            triggered = true;
            tntscript.doAction();
        }
    }

    public void OnCollisionEnter2D(Collision2D coll) {
        if (coll.gameObject.tag == "bikebody" && !triggered) {
            triggered = true;
            tntscript.doAction();
        }

    }
}

/*
 * Pressure button. When its box collider begins touching anything, it moves its top piece 0.1
 * units down, plays a sound and calls doThis on each linked DoSmthOnScr. When contact ends, it
 * restores the piece and calls undoThis; revert swaps the two calls. isPressed makes only changes
 * in contact fire calls, not every frame of contact.
 */
using UnityEngine;

public class GameButtonScr : MonoBehaviour {
    GameObject go1, go2;
    BoxCollider2D bc;
    public LayerMask layerMask;
    public DoSmthOnScr[] dson;
    Transform tr;
    Vector3 v1, v2;
    bool isPressed;
    AudioSource aus;
    public bool revert;
    void Awake() {
        go1 = transform.GetChild(0).gameObject;
        go2 = transform.GetChild(1).gameObject;
        tr = go2.transform;
        bc = GetComponent<BoxCollider2D>();
        v1 = tr.localPosition;
        v2 = tr.localPosition;
        v2.y -= 0.1f;
        // A button that starts under something counts as pressed without moving or firing, so its
        // first call comes only when contact ends.
        if (bc.IsTouchingLayers()) {
            isPressed = true;
        }
        aus = GetComponent<AudioSource>();
    }
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if(!isPressed) {
            if (bc.IsTouchingLayers()) {
                tr.localPosition = v2;
                isPressed = true;
                // The sound plays only on press; release is silent.
                if (MyConst.isSound) {
                    aus.Play();
                }
                if(dson != null) {
                    if (!revert) {
                        foreach (DoSmthOnScr dso in dson) {
                            dso.doThis();
                        }
                    }
                    else {
                        foreach (DoSmthOnScr dso in dson) {
                            dso.undoThis();
                        }
                    }
                }
            }
        }
        else {
            // Still touching: nothing changes until contact ends.
            if (bc.IsTouchingLayers()) { }
            else {
                tr.localPosition = v1;
                isPressed = false;
                if (dson != null) {
                    if (revert) {
                        foreach (DoSmthOnScr dso in dson) {
                            dso.doThis();
                        }
                    }
                    else {
                        foreach (DoSmthOnScr dso in dson) {
                            dso.undoThis();
                        }
                    }
                }
            }
        }
	}
}

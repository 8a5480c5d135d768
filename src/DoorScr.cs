/*
 * Slides a door between its start position and a point delta units away on x or y. doThis sends it
 * toward the offset point and undoThis back to the start. Each frame moves at most speed units,
 * and state returns to idle on arrival.
 */
using UnityEngine;

public class DoorScr : DoSmthOnScr {
    int state;
    Transform tr;
    Vector3 vec,vec2;
    public float delta;
    public float delay;
    public float speed = 0.05f;
    public bool isX;
	void Start () {
        tr = transform;
        vec = tr.position;
        vec2 = vec;
        // Example: start y 2 and delta 3 give an offset point at y 5.
        if (isX) {
            vec2.x += delta;
        } else {
            vec2.y += delta;
        }
	}
	
	// Update is called once per frame
	void Update () {
        if (state == 1) {
            tr.position = Vector3.MoveTowards(tr.position, vec2, speed);
            if (tr.position == vec2) {
                state = 0;
            }
        }
        if (state == 2) {
            tr.position = Vector3.MoveTowards(tr.position, vec, speed);
            if (tr.position == vec) {
                state = 0;
            }
        }
    }
    public override void doThis() {
        state = 1;
    }
    public override void undoThis() {
        state = 2;
    }
}

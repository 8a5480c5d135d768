/*
 * Copies the target's x and/or y onto this object each frame and keeps its own other coordinates.
 * When the target is gone it fades all listed sprites out, then stops updating.
 */
using UnityEngine;

public class FollowThePlayerScr : MonoBehaviour {
    Transform tr;
    public Transform target;
    public bool toX, toY;
    Vector3 vec;

    /// <summary>
    /// 0 follows, 1 fades, 2 is finished.
    /// </summary>
    int state=0;
    public SpriteRenderer[] srs;
    Color clr;
    float alp=1;

	// Use this for initialization
	void Awake () {
        tr = transform;
        vec = tr.position;
        // One colour, taken from the first renderer, is written to every renderer, so srs must
        // hold at least one entry.
        clr = srs[0].color;

    }

    // Update is called once per frame
    void Update() {
        if (state==2) {
            return;
        }
        if (state==1) {
            // Alpha falls 0.02 per frame, so a full fade from 1 takes about 50 frames.
            alp-=0.02f;
            if (alp<0) {
                alp=0;
                state=2;
            }
            clr.a=alp;
            foreach (SpriteRenderer i in srs) {
                i.color = clr;
            }
        }
        // The first frame without a target only sets state 1. Fading starts the next frame, and
        // this check keeps returning before any move.
        if (target==null) {
            state=1;
            return;
        }
        if (toX) {
            vec.x = target.position.x;
        }
        if (toY) {
            vec.y = target.position.y;
        }
        tr.position = vec;
    }
}

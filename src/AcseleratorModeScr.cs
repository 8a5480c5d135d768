/*
 * Steers the hero by tilting the device. On wake it switches the game and hero into mode 1 and
 * unfreezes time. Each physics step then reads the accelerometer, flips it if `invesrse` is set,
 * and scales it by maxSpeed. Every cps+1 steps it records the vector with its elapsed time into
 * the hero's move writer, then applies it as hero speed. Awake needs GameScr.instance and
 * HeroScr.instance to exist already.
 */
using System.Collections.Generic;
using UnityEngine;

public class AcseleratorModeScr : MonoBehaviour {

    public static AcseleratorModeScr instance;
    private float maxSpeed=15f;
	Vector2 vec;

    List<float> masOfTime;
    List<Vector2> masOfPos;

    float stTime;

    int cadr;

    public int cps=5;

    public bool invesrse;

	// Use this for initialization
    void Awake() {
        instance = this;

        masOfTime = new List<float>();
        masOfPos = new List<Vector2>();

        // Recorded times are measured from this moment, not from level load.
        stTime = Time.time;

        HeroScr.instance.blockUpdate=true;

        GameScr.instance.mode = 1;
        GameScr.instance.heroesMode=1;
        HeroScr.instance.doOnEnable();

        // Unfreezes the level that GameScr.Awake started paused; FixedUpdate does not run while
        // time is frozen, so this cannot wait for it.
        if (GameScr.instance.isStop) {
            Time.timeScale = 1;
            GameScr.instance.isStop=false;
        }
    }

	void FixedUpdate () {

        if (HeroScr.instance==null) {
            return;
        }
        if (HeroScr.instance.getState()==2) {
            return;
        }

        vec = Input.acceleration;

        if (invesrse) {
            vec.x = -vec.x;
            vec.y = -vec.y;
        }

        vec.x *= maxSpeed;
        vec.y *= maxSpeed;

        // With cps = 5 the counter must pass 5, so steps 6, 12, 18 and so on fire. A tilt of 0.4
        // on x becomes 0.4 * 15 = 6.
        cadr++;
        if (cadr>cps) {
            cadr=0;
            // Recording comes before addSpeed, so each stored step is the vector the hero is
            // given.
            GameScr.instance.getHMW(HeroScr.instance.id).addStep1(vec,Time.time - stTime);
            HeroScr.instance.addSpeed(vec);
        }

    }

    void OnDestroy() {
    }
}

/*
 * Steers the hero toward the pointer while it is held. Update tracks the pointer's world position,
 * whether the button is down, and resumes a stopped game on press. Every few physics steps,
 * FixedUpdate adds a velocity toward the pointer and records the hero's velocity as a step. Awake
 * sets the static instance, blocks the hero's own update and sets GameScr's mode to 1, so the
 * HeroScr and GameScr instances must already exist.
 */
using UnityEngine;
using System.Collections.Generic;

public class TouchModeScr : MonoBehaviour
{
    public static TouchModeScr instance;
    /// <summary>
    /// Number of physics steps skipped between impulses; with 3, the work runs on every fourth
    /// step, because cadr must pass cps.
    /// </summary>
    public int cps=3;
    List<float> masOfTime;
    List<Vector2> masOfPos;
    Vector3 vec3 = Vector3.zero;
    int cadr = 0;
    Vector2 mp;
    Vector2 speed;
    float maxSpeed=10;
    float stTime;
    float angle,dist;
    bool isDrag = false;
    void Awake()
    {
        speed = Vector2.zero;
        instance = this;
        masOfTime = new List<float>();
        masOfPos = new List<Vector2>();
        stTime = Time.time;
        HeroScr.instance.blockUpdate = true;
        GameScr.instance.mode = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if (HeroScr.instance == null)
            return;
        if (HeroScr.instance.getState() == 2)
            return;
        mp = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        if (Input.GetMouseButtonDown(0))
        {
            isDrag = true;
            if (GameScr.instance.isStop)
            {
                Time.timeScale = 1;
                GameScr.instance.isStop = false;
            }
        }
       
        if (Input.GetMouseButtonUp(0))
        {
            isDrag = false;
        }
    }

    void FixedUpdate()
    {
        if (HeroScr.instance == null)
            return;
        if (HeroScr.instance.getState() == 2)
            return;
        cadr++;
        if (cadr > cps)
        {
            if (isDrag)
            {
                vec3 = HeroScr.instance.getXY();
                dist = MyConst.dist(vec3, mp);
                // Pull strength grows linearly with distance and reaches 13 at 3 units. For
                // example, 1.5 units away gives 13*1.5/3 = 6.5.
                if (dist > 3)
                    maxSpeed = 13;
                else
                    maxSpeed = 13*dist/3;
                // The angle points from the pointer to the hero, so the cosine and sine are
                // negated to push toward the pointer. An axis where the gap is 0.3 units or less
                // gets no push.
                angle = Mathf.Atan2(vec3.y-mp.y, vec3.x-mp.x);
                if (Mathf.Abs(vec3.x - mp.x) > 0.3f)
                    speed.x = -Mathf.Cos(angle) * maxSpeed;
                else
                    speed.x = 0;
                if (Mathf.Abs(vec3.y - mp.y) > 0.3f)
                    speed.y = -Mathf.Sin(angle) * maxSpeed;
                else
                    speed.y = 0;
                HeroScr.instance.addSpeed(speed);
                
                
            }
            cadr = 0;
            // The step is recorded for hero slot 0 on every cycle, whether or not the pointer is
            // held, with the time since Awake.
            GameScr.instance.getHMW(0).addStep1(HeroScr.instance.getRB().velocity, Time.time - stTime);
        }
    }

    void OnDestroy()
    {
    }
}

/*
 * Turns a mouse drag into a push on the hero. Pressing shows an arrow, dragging aims and stretches
 * it from the press point, and releasing adds a velocity to the hero scaled by the drag length and
 * records it as a step. Awake sets GameScr's mode to 1 and stores the start time used for step
 * times. Nothing happens while there is no hero or its state is 2.
 */
using UnityEngine;

public class PushScr : MonoBehaviour {
    public GameObject arrow;
    Transform tr;
    Vector3 angle = Vector3.zero;
     Vector3 vec;
    Vector3 startP;
     Vector3 scale=new Vector3(1,1,1);
    Vector2 size = new Vector2(1, 0.5f);
    bool isMouse = false;
    SpriteRenderer sr;
    
     Vector2 speed=Vector2.zero;
     float dist;
     float stTime;

     public float maxPushSpeed = 14;

    void Awake()
    {
        tr = arrow.transform;
        sr = arrow.GetComponent<SpriteRenderer>();
        GameScr.instance.mode = 1;
        stTime = Time.time;
    }

	// Update is called once per frame
	void Update () {
        if (HeroScr.instance == null)
            return;
        if (HeroScr.instance.getState() == 2)
            return;
        vec = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        vec.z = -3;

        if (Input.GetMouseButtonDown(0))
        {
            arrow.SetActive(true);
            startP = vec;
            isMouse = true;
        }

        if (Input.GetMouseButtonUp(0))
        {
            if (Time.timeScale == 0)
                Time.timeScale = 1;
            arrow.SetActive(false);
            isMouse = false;
            // dist keeps the value from the last drag; zero means the drag stayed inside the dead
            // zone, so no push is made.
            if (dist != 0)
            {
                // Horizontal speed is cos(angle)*14*(dist/2)*1.3, and vertical speed uses sin with
                // a factor of 2. For example, a full drag (dist 2) straight up gives y = 14*1*2 =
                // 28.
                speed.x = Mathf.Cos(angle.z * Mathf.Deg2Rad) * maxPushSpeed*(dist/2) * 1.3f;
                speed.y = Mathf.Sin(angle.z * Mathf.Deg2Rad) * maxPushSpeed * (dist / 2) * 2f;
                HeroScr.instance.addSpeed(speed);
                GameScr.instance.getHMW(HeroScr.instance.id).addStep1(HeroScr.instance.getRB().velocity,Time.time-stTime);
            }
        }
        if (isMouse)
        {
            angle.z = Mathf.Atan2(-startP.y + vec.y, -startP.x + vec.x) * Mathf.Rad2Deg;
            tr.eulerAngles = angle;
            // Drag length is a third of the pointer's distance from the press point, capped at 2;
            // anything under 0.23 counts as zero.
            dist = MyConst.dist(startP, vec)/3;
            if (dist > 2)
                dist = 2;
            if (dist < 0.23f)
                dist = 0.0f;
            size.x = dist;
            sr.size = size;
            // The arrow is placed on the hero at z -3, not at the pointer.
            vec.x = HeroScr.instance.getX();
            vec.y = HeroScr.instance.getY();
            tr.position = vec;
        }
	}
}

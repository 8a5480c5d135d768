/*
 * Once the hero's x passes ±13.3, widens the main camera a little each frame from width 13 to
 * 19.5, then stops updating for good.
 */
using UnityEngine;

public class MoveCamIfSmthScr : MonoBehaviour
{
    bool flag=false;
    bool flag2=false;
    float new_w = 19.5f;
    float old_w = 13.0f;

    float spd = 0.15f;

    void Awake()
    { 
    }

	// Update is called once per frame
	void Update () {
        if (flag2)
            return;
        if (HeroScr.instance==null)
            return;

        if (!flag)
            if(HeroScr.instance.getX()<-13.3f||HeroScr.instance.getX()>13.3f)
        {
            flag = true;
        }
        if (flag)
        {
            // At 0.15 per frame, the width goes from 13 to 19.5 in about 44 frames.
            old_w += spd;
            if (old_w > new_w)
            {
                old_w = new_w;
                flag2 = true;
            }
            // Converts the width to orthographicSize using the screen aspect. For example, width
            // 19.5 on a 1920x1080 screen gives 19.5/1920*1080 ≈ 10.97.
            Camera.main.orthographicSize = old_w / Screen.width * Screen.height;
        }
	
	}
}

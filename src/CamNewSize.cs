/*
 * In hard mode, widens the main camera gradually from a horizontal half-width of 13 to new_w, 0.1
 * per frame.
 */
using UnityEngine;

public class CamNewSize : HardScr {

    public float new_w = 25;
    float old_w = 13;
    float spd = 0.1f;

   bool flag;



    public override void DoHard() {
        flag = true;
    }


    void Update() {
        if (flag) {
            old_w+=spd;
            if (old_w>new_w) {
                old_w=new_w;
                flag=false;
            }
            // Half-width is turned into half-height through the screen ratio: at 1920x1080, 13
            // gives 13 / 1920 * 1080 ≈ 7.31.
            Camera.main.orthographicSize = old_w / Screen.width * Screen.height;
        }
    }

}

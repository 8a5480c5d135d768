/*
 * In hard mode, copies vecX/vecY into the main camera's follow bounds, which turns following on
 * unless both are single points.
 */
using UnityEngine;

public class CameraNotMoveScr : HardScr {
    public Vector2 vecX;//(-8, 8)
    public Vector2 vecY;//(0, 7)
    public override void DoHard() {
        Camera.main.GetComponent<CameraFollowScr>().minMaxX = vecX;
        Camera.main.GetComponent<CameraFollowScr>().minMaxY = vecY;
    }
}

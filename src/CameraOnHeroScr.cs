/*
 * In hard mode, resizes the camera and turns on hero following with new bounds. It must sit on the
 * camera object, since it reads CameraFollowScr and CameraScr from its own GameObject.
 */
using UnityEngine;

public class CameraOnHeroScr : HardScr {

	Transform tr;
	CameraFollowScr cfs;

    public float newSize;
    public Vector2 vecX = new Vector2(-8, 8);
    public Vector2 vecY = new Vector2(0, 7);



    public override void DoHard() {
        tr = transform;
        cfs = GetComponent<CameraFollowScr>();
		
		GetComponent<CameraScr>().needWidth = newSize;
		GetComponent<CameraScr>().setSize(newSize);
		
		
        // CameraFollowScr subtracts shift.y, so -1 keeps the view 1 unit above the hero.
        cfs.shift = new Vector2(0, -1);
        cfs.minMaxX = vecX;
        cfs.minMaxY = vecY;
    }
}

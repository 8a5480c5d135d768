/*
 * DoHard turns the main camera upside down and moves it to (0, 5.5, -10).
 */
using UnityEngine;

public class RollCameraScr : HardScr
{

    public override void DoHard()
    {
        Camera.main.transform.eulerAngles = new Vector3(0,0,180);
        Camera.main.transform.position = new Vector3(0, 5.5f, -10);
    }
}

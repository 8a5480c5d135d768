/*
 * Once DoHard is called, rotates the target about z by angleSpeed degrees on every physics step
 * and never stops.
 */
using UnityEngine;

public class MoveStuffHardScr : HardScr {

    public Transform target;

    public float angleSpeed = 1.0f;

    bool goHard = false;
    Vector3 vec= Vector3.zero;
    public override void DoHard()
    {
        vec.z = angleSpeed;
        goHard = true;
    }

    void FixedUpdate()
    {
        if (goHard)
        {
            target.eulerAngles += vec;
        }
    }
}

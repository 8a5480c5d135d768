/*
 * DoHard moves this object's local x and y to hardPlace and keeps its local z.
 */
using UnityEngine;

public class MoveThisInHard : HardScr {

    public Vector2 hardPlace;
    Vector3 vec;
    public override void DoHard()
    {
        vec = transform.localPosition;
        vec.x = hardPlace.x;
        vec.y = hardPlace.y;
        transform.localPosition = vec;
    }
}

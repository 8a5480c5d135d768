/*
 * On every physics step an object stays inside this trigger, moves it to newPlace on each axis
 * whose f flag is unset. Axes with a set flag keep their value, and colliders named GroundCheck
 * are ignored.
 */
using UnityEngine;

public class Teleport2Scr : MonoBehaviour {
    public Vector3 newPlace;
  
    Vector3 vec;
    public bool fX, fY, fZ;

    void OnTriggerStay2D(Collider2D other)
    {
        if (other.name == "GroundCheck")
            return;
        vec = other.transform.position;
        if (!fX)
            vec.x = newPlace.x;
        if (!fY)
            vec.y = newPlace.y;
        if (!fZ)
            vec.z = newPlace.z;
        other.transform.position = vec;
    }
}

/*
 * DoHard sets this object's world x and y to newPlace and its x and y scale to newScale, keeping
 * both z values.
 */
using UnityEngine;

public class NewPLaceScr : HardScr
{
    public Vector2 newPlace;
    public Vector2 newScale;
    public override void DoHard()
    {
        transform.position = new Vector3(newPlace.x, newPlace.y,transform.position.z);
        transform.localScale = new Vector3(newScale.x, newScale.y, transform.localScale.z);
    }
}

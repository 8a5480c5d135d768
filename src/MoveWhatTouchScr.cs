/*
 * Drags 2D colliders with the mouse. A press raycasts at the cursor's world point and stores the
 * hit transform and its offset from the cursor. While the button is held, the transform follows
 * the cursor with that offset kept, and releasing the button drops it.
 */
using UnityEngine;

public class MoveWhatTouchScr : MonoBehaviour {

    Vector3 pos2;
    float dx, dy;

	// Use this for initialization
	void Start () {
	
	}
    RaycastHit2D hitInfo;
    Transform tr ;
	// Update is called once per frame
	void Update () {
        Vector2 vec = Camera.main.ScreenToWorldPoint(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
        if (Input.GetMouseButtonDown(0))
        {
          // A zero direction makes the raycast test only the point itself, so it returns the
          // collider under the cursor.
          hitInfo = Physics2D.Raycast(vec, Vector2.zero);
            if (hitInfo)
            {
                pos2 = hitInfo.transform.position;
                dx = vec.x - pos2.x;
                dy = vec.y - pos2.y;
                tr = hitInfo.transform;
            }
        }
        if (Input.GetMouseButton(0)&&tr!=null)
        {
            pos2.x = vec.x - dx;
            pos2.y = vec.y - dy;
            tr.position = pos2;
            
        }
        if (Input.GetMouseButtonUp(0))
        {
            tr = null;
        }
	}
}

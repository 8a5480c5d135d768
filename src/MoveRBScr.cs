/*
 * Drives a Rigidbody2D from button presses. dLeft and dRight store a horizontal speed of -9 or 9,
 * uLeft and uRight set it to zero, and dUp sets the vertical velocity to 15. Update applies the
 * stored horizontal speed again every frame but keeps the physics vertical speed, so gravity and
 * jumps still act.
 */
using UnityEngine;

public class MoveRBScr : MonoBehaviour {

   
    public Transform child;
    Transform tr;

	Rigidbody2D rb;
    float myYspeed;
    float mySpeed;
    float spd=9;

    Vector2 vec = Vector2.zero;
    float hump = 15.0f;
    
    void Awake()
    {
        // Moves the assigned child under this object at startup.
        child.parent = this.transform;
        rb = GetComponent<Rigidbody2D>();
        
    }
	// Update is called once per frame
	void Update () {

        myYspeed = rb.velocity.y;
      rb.velocity=  new Vector2(mySpeed,myYspeed);
	}

    public void dLeft()
    {
        // A left or right press also restarts time if it was frozen at zero.
        if (Time.timeScale == 0)
            Time.timeScale = 1;
        mySpeed = -spd;
        rb.velocity = new Vector2(mySpeed, rb.velocity.y);
    }

    public void dRight()
    {
        if (Time.timeScale == 0)
            Time.timeScale = 1;
        mySpeed = spd;
        rb.velocity = new Vector2(mySpeed, rb.velocity.y);
    }


    public void dUp()
    {
        rb.velocity = new Vector2(rb.velocity.x, hump);
    }
 
    

    public void uLeft()
    {
        mySpeed = 0;
        rb.velocity = new Vector2(mySpeed, rb.velocity.y);
    }

    public void uRight()
    {
        mySpeed = 0;
        rb.velocity = new Vector2(mySpeed, rb.velocity.y);
    }

}

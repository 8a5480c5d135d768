/*
 * Runs one menu hero copy that replays the shared move script. Outside hard mode, Start schedules
 * nextMove, which applies a move and schedules the next one by the gap between step times; when
 * getStep returns false, checkForMove polls every startCopyTime. FixedUpdate applies the chosen
 * horizontal speed with a floor on falling speed, or after goToFinish glides the hero into the
 * finish and destroys it. A click or killMe cancels pending moves and removes the copy after its
 * death animation.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class MenuHeroScr : MonoBehaviour
{
    public float speed;
    public float jumpPower;

    public float minYspeed;

    public LayerMask m_WhatIsGround;

    bool onGround;

    const float k_GroundedRadius = .2f;

    BoxCollider2D GroundChecker;
    Transform m_GroundCheck;

    /// <summary>
    /// Horizontal velocity applied every FixedUpdate; the move methods set it to ±speed or 0.
    /// </summary>
    [HideInInspector] public float mySpeed;
    [HideInInspector] public float myYspeed;

    Rigidbody2D rb;
    Transform tr;

    Vector2 vec;
    Vector3 vec3;

    HeroMoveWriter myHMW;

    int idOfMove;
    int step;
    float timeOfMove;

    float startTime;

    SpriteRenderer sr;

    AnimationOfHero aoh;
    Transform animTr;

    Animator anim;

    bool isRight = true;

    // Use this for initialization
    void Awake()
    {

        tr = transform;
        rb = GetComponent<Rigidbody2D>();

        // The child named GroundCheck must hold a BoxCollider2D; its overlap with m_WhatIsGround
        // decides onGround.
        GroundChecker = transform.Find("GroundCheck").GetComponent<BoxCollider2D>();

        animTr = transform.GetChild(2);
        sr = animTr.GetComponent<SpriteRenderer>();
        aoh = animTr.GetComponent<AnimationOfHero>();

        // In hard mode the hero floats without gravity, spins and heads right at 7, and Start
        // schedules no moves.
        if (MyConst.isHard)
        {

            mySpeed = 7f;
            rb.gravityScale = 0f;
            rb.velocity = new Vector2(mySpeed, 0f);
            rb.constraints = RigidbodyConstraints2D.None;
            rb.angularVelocity = -50f;

        }

    }

    // Use this for initialization
    void Start()
    {

        vec3 = transform.position;

        myHMW = MenuBGscr.instance.getHMW();

        startTime = Time.time;

        if (MyConst.isHard)
        {



        }
        else
        {
            // Step 0's time is counted from Start, so the first move fires at its recorded time,
            // for example 1.121537 s.
            MenuBGscr.instance.getHMW().getStep(step, ref idOfMove, ref timeOfMove);

            Invoke("nextMove", timeOfMove);
        }


    }

    public void nextMove()
    {
        doMove(idOfMove);
        step += 1;
        // startTime now holds the time of the move just made, so the next delay is the difference:
        // after 1.121537, the step at 2.419155 fires 1.297618 s later.
        startTime = timeOfMove;

        if (MenuBGscr.instance.getHMW().getStep(step, ref idOfMove, ref timeOfMove) == false)
        {
            // When no step is returned, checkForMove retries every startCopyTime seconds.
            Invoke("checkForMove", MenuBGscr.instance.startCopyTime);
        }
        else
        {
            Invoke("nextMove", timeOfMove - startTime);
        }

    }

    void OnMouseDown()
    {

        // A clicked copy leaves the count here; it is not reported through PlayerCome.
        MenuBGscr.instance.countOfCopy--;

        killMe();
    }

    float countOfCheck = 0;

    public void checkForMove()
    {
        countOfCheck += 1;

        if (MenuBGscr.instance.getHMW().getStep(step, ref idOfMove, ref timeOfMove) == false)
        {
            Invoke("checkForMove", MenuBGscr.instance.startCopyTime);
        }
        else
        {
            // Takes off the time already spent polling so the move keeps the recorded timing.
            Invoke("nextMove", (timeOfMove - startTime) - countOfCheck * MenuBGscr.instance.startCopyTime);
            // Reset so a later polling phase counts its waits from zero.
            countOfCheck = 0;
        }

    }

    public void doMove(int moveID)
    {

        // Ids outside 1 to 5 do nothing.
        switch (moveID)
        {

            case 1:
                downLeft();
                break;

            case 2:
                upLeft();
                break;

            case 3:
                downRight();
                break;

            case 4:
                upRight();
                break;

            case 5:
                downUp();
                break;

        }

    }

    bool blocked;

    Vector3 posFinish;

    // Update is called once per frame
    void Update()
    {



    }

    int state;

    void FixedUpdate()
    {

        if (state == 2)
        {

            // Moves a fixed MyConst.ghost_speed per physics step; the equality check holds because
            // MoveTowards lands exactly on the target once within that distance.
            tr.position = Vector3.MoveTowards(tr.position, posFinish, MyConst.ghost_speed);

            if (tr.position == posFinish)
            {
                Destroy(gameObject);
            }

        }
        else
        {

            // While blocked, only horizontal speed is zeroed and gravity still acts; ground
            // detection is skipped, so onGround keeps its last value.
            if (blocked)
            {

                rb.velocity = new Vector2(0f, rb.velocity.y);
                return;

            }

            onGround = false;

            if (GroundChecker.IsTouchingLayers(m_WhatIsGround))
            {
                onGround = true;
            }

            myYspeed = rb.velocity.y;

            // minYspeed floors the fall speed; with minYspeed -10, a velocity of -14 becomes -10.
            if (myYspeed < minYspeed)
            {
                myYspeed = minYspeed;
            }

            rb.velocity = new Vector2(mySpeed, myYspeed);

        }

    }

    public void blockMe()
    {

        blocked = true;
        // Uses the myYspeed stored by the last FixedUpdate, not the current velocity.
        rb.velocity = new Vector2(0f, myYspeed);

    }

    public void unblockMe()
    {

        blocked = false;

    }

    public bool checkJumpTrigerForEnemy(Collider2D enemy)
    {

        // True only when the ground-check box touches the given collider.
        if (GroundChecker.IsTouching(enemy))
        {
            return true;
        }

        return false;
    }

    public void setX(float newX)
    {

        vec3 = tr.position;

        vec3.x = newX;

        tr.position = vec3;

    }

    public void setY(float newY)
    {

        vec3 = tr.position;

        vec3.y = newY;

        tr.position = vec3;

    }

    public void setXY(float newX, float newY)
    {

        vec3 = tr.position;

        vec3.x = newX;
        vec3.y = newY;

        tr.position = vec3;

    }

    public float getX()
    {
        return tr.position.x;
    }

    public float getY()
    {
        return tr.position.y;
    }

    public Vector3 getXY()
    {
        return tr.position;
    }

    public void resetSpeed()
    {
        rb.velocity = Vector2.zero;
    }

    public void downLeft()
    {
        aoh.setAnim(1);
        mySpeed = -speed;

        if (isRight)
        {
            isRight = false;

            // Only the animation child is mirrored by negative x scale, so colliders and the
            // ground check on the root stay unflipped.
            animTr.localScale = new Vector3(-1, 1, 1);
        }

    }

    public void downRight()
    {
        aoh.setAnim(1);
        mySpeed = speed;

        if (isRight == false)
        {
            isRight = true;

            animTr.localScale = new Vector3(1, 1, 1);
        }

    }

    public void downUp()
    {

        // Jumps only if the last physics step found ground; clearing onGround at once stops a
        // second downUp before the next FixedUpdate from jumping again.
        if (onGround)
        {

            rb.velocity = new Vector2(rb.velocity.x, jumpPower);
            onGround = false;

        }

    }

    public void upLeft()
    {
        // Both release moves stop horizontal motion and play animation 0.
        aoh.setAnim(0);

        mySpeed = 0f;
    }

    public void upRight()
    {
        aoh.setAnim(0);

        mySpeed = 0f;
    }

    // hero die
    public void killMe()
    {
        // Cancels the pending replay timers so no move overrides the death animation.
        CancelInvoke();

        aoh.killAnim();

        // With the collider off and the body frozen, the hero stays in place for the 2.1 s until
        // destroyBody.
        GetComponent<BoxCollider2D>().enabled = false;
        rb.constraints = RigidbodyConstraints2D.FreezeAll;

        Invoke("destroyBody", 2.1f);

    }

    public void destroyBody()
    {
        Destroy(gameObject);
    }

    public void destroyMe()
    {
        // Delays removal by one second through destroyMe2.
        Invoke("destroyMe2", 1f);
    }

    public void destroyMe2()
    {
        Destroy(gameObject);
    }

    public void goToFinish(Vector3 pos_Finish)
    {

        // Cancels pending scripted moves so none changes speed or animation during the glide.
        CancelInvoke();

        state = 2;

        mySpeed = 0f;
        aoh.setAnim(2);

        posFinish = pos_Finish;

        rb.velocity = Vector2.zero;

        // With the collider off, gravity off and velocity zeroed, only the MoveTowards in
        // FixedUpdate positions the hero from here on.
        GetComponent<BoxCollider2D>().enabled = false;

        rb.gravityScale = 0f;

    }


}

/*
 * Drives the player's hero. The A, D and W keys, or calls to the down and up methods, set a
 * horizontal speed or ask for a jump. Each press raises a flag, and the next physics step records
 * it as a step code with its time since start through GameScr's move writer for this id. Codes: 1
 * left down, 2 left up, 3 right down, 4 right up, 5 jump. In state 1 FixedUpdate applies the
 * ground check, the jump, a floor on vertical speed and the chosen speed to the Rigidbody2D. State
 * 2 glides the hero to a finish point and destroys it.
 */
using UnityEngine;

public class HeroScr : HeroMain {
   
    /// <summary>
    /// Set in Awake, so it points to the most recently woken hero.
    /// </summary>
    public static HeroScr instance;
    /// <summary>
    /// When true, each press also appends a line of C# source text holding the step code and time
    /// to GameScr.str.
    /// </summary>
    public bool isWrite;
    [HideInInspector]
    public bool blockUpdate;
    /// <summary>
    /// Press flags raised by the input methods and consumed in FixedUpdate, so each press is
    /// recorded once at physics timing.
    /// </summary>
    bool isMove1, isMove2, isMove3, isMove4, isMove5;
    float some_spd;
    bool blocked;
    public bool fromStarter = true;
    private void Awake() {
        instance = this;
        tr = transform;
        rb = GetComponent<Rigidbody2D>();
        GroundChecker = transform.Find("GroundCheck").GetComponent<BoxCollider2D> ();
        vec3 = transform.position;
        startTime = Time.time;
        state = 1;
        animTr = transform.GetChild(3);
        sr = animTr.GetComponent<SpriteRenderer>();
        aoh = animTr.GetComponent<AnimationOfHero>();
        isHero = true;
        audioSource = GetComponent<AudioSource>();
        // On level type 1, id and color come from MemorieForFGS.heroId; otherwise id keeps the
        // value it already has.
        if (GameScr.instance.typeOfLevel == 1) {
            id = MemorieForFGS.heroId;
            setColor(id);
        }
        // Uses the start point at index id, so sps needs an entry for that id.
        if (fromStarter) {
            setXY(GameScr.instance.sps[id].transform.position.x,GameScr.instance.sps[id].transform.position.y);
        }
        // When the first start point has type 1, the three sprites under the animation child take
        // MyConst.red_2.
        if (GameScr.instance.sps[0].type == 1) {
            animTr.GetChild(0).GetComponent<SpriteRenderer>().color = MyConst.red_2;
            animTr.GetChild(1).GetComponent<SpriteRenderer>().color = MyConst.red_2;
            animTr.GetChild(2).GetComponent<SpriteRenderer>().color = MyConst.red_2;
        }
        doOnEnable();
    }

    void Start() {
        // Mode 1 gives the collider a new material with friction 0.35; FixedUpdate also leaves the
        // velocity unset in that mode.
        if (GameScr.instance.mode == 1) {
            GetComponent<BoxCollider2D>().sharedMaterial = new PhysicsMaterial2D
            {
                friction = 0.35f
            };
        }
    }

    void Update() {
        keyboardControl();
    }

    public void addNewStep(int new_step) {
        GameScr.instance.getHMW(id).addStep(new_step, Time.time - startTime);
    }
    void FixedUpdate() {
        // State 2 moves MyConst.ghost_speed per physics step toward posFinish, destroys the hero
        // on arrival and skips all other physics work.
        if (state == 2) {
            tr.position = Vector3.MoveTowards(tr.position, posFinish, MyConst.ghost_speed);
            if (tr.position == posFinish) {
                Destroy(gameObject);
            }
            return;
        };
        // While set, the raised press flags stay set and are recorded once updates resume.
        if (blockUpdate) { return; };
        onGround = false;
        if (GroundChecker.IsTouchingLayers(m_WhatIsGround)) {
            onGround = true;
        }
        if (isMove1) {
            isMove1 = false;
            addNewStep(1);
        }
        if (isMove2) {
            isMove2 = false;
            addNewStep(2);
        }
        if (isMove3) {
            isMove3 = false;
            addNewStep(3);
        }
        if (isMove4) {
            isMove4 = false;
            addNewStep(4);
        }
        if (isMove5) {
            isMove5 = false;
            // A jump only fires while the ground check touches ground (and not on hard level 16,
            // where downUp flips gravity instead), but step 5 is recorded either way, so a replay
            // sees the same press.
            if (onGround && !(MyConst.isHard && GameScr.instance.nowLevel == 16)) {
                rb.velocity = new Vector2(rb.velocity.x, MyConst.jumpPower);
                onGround = false;
                if (MyConst.isSound) {
                    audioSource.Play();
                }
            }
            addNewStep(5);
        }
        // The vertical speed never drops below minYspeed. Outside mode 1, x velocity is rewritten
        // from mySpeed every step, so any other x push lasts only one step.
        myYspeed = rb.velocity.y;
        if (myYspeed < minYspeed) { myYspeed = minYspeed; };
        if (GameScr.instance.mode != 1) {
            rb.velocity = new Vector2(mySpeed, myYspeed);
        }
    }

    /// <summary>
    /// Zeroes horizontal velocity and keeps the vertical speed last read in FixedUpdate.
    /// </summary>
    public void blockMe() {
        blocked = true;
        rb.velocity = new Vector2(0, myYspeed);
    }
    public void unblockMe() {
        blocked = false;
    }

    /// <summary>
    /// True only when the ground-check box touches the given collider.
    /// </summary>
    public bool checkJumpTrigerForEnemy(Collider2D enemy) {
        if (GroundChecker.IsTouching(enemy)) {
            return true;
        }
        return false;
    }
    /// <summary>
    /// Hides child 2, turns off the shine, plays the death animation, disables the collider,
    /// freezes the body and destroys the object 2.1 seconds later.
    /// </summary>
    public void killMe() {
        transform.GetChild(2).gameObject.SetActive(false);
        GetComponent<UnitScr>().SetShine(false);
        aoh.killAnim();
        GetComponent<BoxCollider2D>().enabled = false;
        rb.constraints = RigidbodyConstraints2D.FreezeAll;
        Invoke("destroyBody",2.1f);
    }
    public void destroyBody() {
        Destroy(gameObject);
    }
    public void setX(float newX) {
        // Transform.position returns a copy of the struct, so the change has to be written back.
        vec3 = tr.position;
        vec3.x = newX;
        tr.position = vec3;
    }
    public void setY(float newY) {
        vec3 = tr.position;
        vec3.y = newY;
        tr.position = vec3;
    }
    public void setXY(float newX, float newY) {
        vec3 = tr.position;
        vec3.x = newX;
        vec3.y = newY;
        tr.position = vec3;
    }
    public float getX() {
        return tr.position.x;
    }
    public float getY() {
        return tr.position.y;
    }
    public Vector3 getXY() {
        return tr.position;
    }

    public void resetSpeed() {
        rb.velocity = Vector2.zero;
    }
    /// <summary>
    /// Ignored outside state 1. Sets speed to -speed and mirrors the animation child on x when
    /// turning from facing right.
    /// </summary>
    public void downLeft() {
        if (state != 1) {
            return;
        }
        isMove1 = true;
        if (isWrite) {
            GameScr.instance.str += "GameScr.instance.getHMW().addStep(1," + (Time.time - startTime) + "f); " + '\n';
        }
        aoh.setAnim(1);
        mySpeed = -speed;
        if (isRight) {
            isRight = false;
            animTr.localScale = new Vector3(-1,1,1);
        }
    }
    public void downRight() {
        if (state != 1) {
            return;
        }
        isMove3 = true;
        if (isWrite) {
            GameScr.instance.str += "GameScr.instance.getHMW().addStep(3," + (Time.time - startTime) + "f); " + '\n';
        }
        aoh.setAnim(1);
        mySpeed = speed;
        if (!isRight) {
            isRight = true;
            sr.flipX = false;
            animTr.localScale = new Vector3(1, 1, 1);
        }
    }
    /// <summary>
    /// On hard level 16, W flips gravity instead of jumping, for example a gravityScale of 1
    /// becomes -1 and the hero's y scale becomes -1. The step 5 flag is still raised there, but no
    /// source line is written.
    /// </summary>
    public override void downUp() {
        if (state != 1) {
            return;
        }
        isMove5 = true;
        if (MyConst.isHard && GameScr.instance.nowLevel == 16) {
            rb.gravityScale *= -1;
            if (MyConst.isSound) {
                audioSource.Play();
            }

            tr.localScale = new Vector3(1,rb.gravityScale,1);
            return;
        }
        if (isWrite) {
            GameScr.instance.str += "GameScr.instance.getHMW().addStep(5," + (Time.time - startTime) + "f); " + '\n';
        }
    }
    /// <summary>
    /// Releasing either key sets speed to 0 whatever the current direction, so releasing A while D
    /// is held also stops the hero.
    /// </summary>
    public void upLeft() {
        if (state != 1) {
            return;
        }
        aoh.setAnim(0);
        isMove2 = true;
        mySpeed = 0;
        if (isWrite) {
            GameScr.instance.str += "GameScr.instance.getHMW().addStep(2," + (Time.time - startTime) + "f); " + '\n';
        }
    }
    public void upRight() {
        if (state != 1) {
            return;
        }
        aoh.setAnim(0);
        isMove4 = true;
        if (isWrite) {
            GameScr.instance.str += "GameScr.instance.getHMW().addStep(4," + (Time.time - startTime) + "f); " + '\n';
        }
        mySpeed = 0;

    }
    /// <summary>
    /// A key press while GameScr.isStop is set restores time scale 1 and clears the flag before
    /// moving; key releases don't resume.
    /// </summary>
    public void keyboardControl() {
        //KeyboardControl
        if (Input.GetKeyDown(KeyCode.A)) {
            if (GameScr.instance.isStop) {
                Time.timeScale = 1;
                GameScr.instance.isStop = false;
            }
            downLeft();
        }
        if (Input.GetKeyDown(KeyCode.D)) {
            if (GameScr.instance.isStop) {
                Time.timeScale = 1;
                GameScr.instance.isStop = false;
            }
            downRight();
        }
        if (Input.GetKeyDown(KeyCode.W)) {
            if (GameScr.instance.isStop) {
                Time.timeScale = 1;
                GameScr.instance.isStop = false;
            }
            downUp();
        }

        if (Input.GetKeyUp(KeyCode.A)) {
            upLeft();
        }
        if (Input.GetKeyUp(KeyCode.D)) {
            upRight();
        }
    }

    /// <summary>
    /// Replaces the whole velocity, gravity direction included.
    /// </summary>
    public void addSpeed(Vector2 spd_vec) {
        rb.velocity = spd_vec;
    }

    /// <summary>
    /// Records step 4 at half a second past the current time. Zeroes velocity and gravity and
    /// disables the collider, so the state 2 glide is the only motion left.
    /// </summary>
    public void goToFinish(Vector3 pos_Finish) {
        state = 2;
        mySpeed = 0;
        aoh.setAnim(2);
        GameScr.instance.getHMW(id).addStep(4, Time.time - startTime+0.5f);
        posFinish = pos_Finish;
        rb.velocity = Vector2.zero;
        GetComponent<BoxCollider2D>().enabled = false;
        rb.gravityScale = 0;
    }

    public Rigidbody2D getRB() {
        return rb;
    }
}

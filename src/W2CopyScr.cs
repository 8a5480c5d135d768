/*
 * Replays a recorded run as a copy of the hero. Start loads the first step for this copy's id.
 * Each FixedUpdate adds the physics step to a clock, and once the clock reaches the step's time,
 * nextMove2 applies the stored move code through doMove and loads the next one. Movement uses the
 * same velocity handling as the live hero, and goToFinish or destroyMePls end the replay.
 */
using UnityEngine;

public class W2CopyScr : W2HeroMainScr {
	private Vector2 spdMode1 = new Vector2(0,0);
	private float timeC;
	private bool stopNextMove;
	private float tm;
	private bool iDie;
	private bool isOk = true;

	void Awake () {
		step = 0;
		tr = transform;
		rb = GetComponent<Rigidbody2D>();
		GroundChecker = transform.Find("GroundCheck").GetComponent<BoxCollider2D>();
		vec3 = transform.position;
		W2GameScr.instance.countOfCopy++;
		animTr = transform.GetChild(2);
		sr = animTr.GetComponent<SpriteRenderer>();
		aoh = animTr.GetComponent<AnimationOfHero>();
		audioSource = GetComponent<AudioSource>();
	}

	void Start () {
		// Start reads id, so setId must run before it. Instantiate calls Awake at once but Start
		// only later, which leaves room for that call.
		W2StartPlaceScr.getHMW(id).getStep(step, ref idOfMove, ref timeOfMove);
	}

	public void doMove(int moveID) {
		switch(moveID) {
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
			case 11:
				// Code 11 parks the copy where it stands, with no gravity, no speed and a frozen
				// body.
				rb.gravityScale = 0;
				aoh.setAnim(0);
				mySpeed = 0;
				rb.constraints = RigidbodyConstraints2D.FreezeAll;
				break;	
		}
	}

	public void nextMove2() {
		if (stopNextMove) {
			return;
		}
		
		doMove(idOfMove);
		step++;
		// The current move is applied before the next one is fetched, and once getStep returns
		// false no more moves are played.
		if (!W2StartPlaceScr.getHMW(id).getStep(step, ref idOfMove, ref timeOfMove)) {
			stopNextMove = true;
		}
	}

	void FixedUpdate () {
		timeC += Time.fixedDeltaTime;
		// At most one move runs per physics step. The 0.001 slack absorbs float drift: with
		// fixedDeltaTime 0.02 and a move at 0.5, the sum after 25 steps may be just under 0.5 and
		// the move still fires.
		if (timeC + 0.001f >= timeOfMove) {
			nextMove2();
		}
		
		if (state == 2) {	// goToFinish
			tr.position = Vector3.MoveTowards(tr.position, posFinish, MyConst.ghost_speed);
			if (tr.position == posFinish) {
				Destroy(gameObject);
			}
			return;
		}

		onGround = false;

		if (GroundChecker.IsTouchingLayers(m_WhatIsGround))
		{
			onGround = true;
		}
		
		myYspeed = rb.velocity.y;
		// Limits the downward speed; for example, with minYspeed -8 a velocity.y of -12 becomes
		// -8.
		if (myYspeed < minYspeed) {
			myYspeed = minYspeed;
		}

		rb.velocity = new Vector2(mySpeed, myYspeed);
	
	}

	public void setId(int new_id) {
		id = new_id;
	}
	
	public override void downLeft() {
		aoh.setAnim(1);
		mySpeed = -speed;
		if (isRight) {
			isRight = false;
			animTr.localScale = new Vector3(-1,1,1);
		}
	}

	public override void downRight() {
		aoh.setAnim(1);
		mySpeed = speed;
		if (!isRight) {
			isRight = true;
			animTr.localScale = new Vector3(1,1,1);
		}
	}

	public override void downUp() {
		if (onGround) {
			rb.velocity = new Vector2(rb.velocity.x, MyConst.jumpPower);
			onGround = false;			
			if (MyConst.isSound) {
				audioSource.Play();
			}
		}
	}

	public override void upLeft() {
		aoh.setAnim(0);
		mySpeed = 0;
	}

	public override void upRight() {
		aoh.setAnim(0);
		mySpeed = 0;
	}


	public void goToFinish(Vector3 pos_Finish) {
		// Stops the replay and cancels any pending destroyBody, so the copy glides to the finish
		// instead.
		stopNextMove = true;
		CancelInvoke();
		state = 2;
		mySpeed = 0;
		aoh.setAnim(2);
		posFinish = pos_Finish;
		rb.velocity = Vector2.zero;
		GetComponent<BoxCollider2D>().enabled = false;
		rb.gravityScale = 0;
	}

	public override void destroyMePls() {
		if (iDie) {
			return;
		}
		iDie = true;
		killMe();
	}

	public void killMe() {
		transform.GetChild(0).gameObject.SetActive(false);
		GetComponent<UnitScr>().SetShine(false);
	
		aoh.killAnim();
		GetComponent<BoxCollider2D>().enabled = false;
		rb.constraints = RigidbodyConstraints2D.FreezeAll;

		Invoke ("destroyBody", 2.1f);		
	}

	public void destroyBody() {
		Destroy(gameObject);
	}

	
}

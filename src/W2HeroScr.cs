/*
 * Drives the player-controlled hero and records its run. Input methods set motion and raise a
 * flag. The next FixedUpdate turns each flag into a step stored with the seconds since Awake,
 * which W2CopyScr later replays using the same codes. Jumps are also applied in FixedUpdate, only
 * while the ground check touches m_WhatIsGround.
 */
using UnityEngine;

public class W2HeroScr : W2HeroMainScr {
	public static W2HeroScr instance;

	void Awake () {
		instance = this;

		tr = transform;
		rb = GetComponent<Rigidbody2D>();
		GroundChecker = transform.Find("GroundCheck").GetComponent<BoxCollider2D>();
		vec3 = transform.position;

		startTime = Time.time;
		state = 1;

		animTr = transform.GetChild(3);
		sr = animTr.GetComponent<SpriteRenderer>();
		aoh = animTr.GetComponent<AnimationOfHero>();
		isHero = true;
		audioSource = GetComponent<AudioSource>();

		// Places the hero at the start place's position. Without isClear the hero stays inactive,
		// matching heroNotActive in W2GameScr.
		setXY(W2StartPlaceScr.instance.myPos.x, W2StartPlaceScr.instance.myPos.y);

		if (W2StartPlaceScr.isClear) {
			
		}
		else {
			gameObject.SetActive(false);
		}
		
		W2StartPlaceScr.addHMW();
	}
	
	void Start () {

	}

	private void addNewStep(int new_step) {
		W2StartPlaceScr.getHMW().addStep(new_step, Time.time - startTime);
	}

	private bool isMove1, isMove2, isMove3, isMove4, isMove5;

	void FixedUpdate () {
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

		// Flags are checked in order 1 to 5, so a press and release made between two physics steps
		// are stored in that order with the same time.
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
			// Code 5 is recorded whether or not the jump happened, and the copy checks its own
			// ground contact when it replays the code.
			if (onGround) {
				rb.velocity = new Vector2(rb.velocity.x, MyConst.jumpPower);
				onGround = false;			
				if (MyConst.isSound) {
					audioSource.Play();
				}
			}

			addNewStep(5);
		}


		myYspeed = rb.velocity.y;
		if (myYspeed < minYspeed) {
			myYspeed = minYspeed;
		}

		rb.velocity = new Vector2(mySpeed, myYspeed);
	}

	public override void downLeft() {
		// Input is ignored once the hero is heading to the finish.
		if (state != 1) {
			return;
		}
		
		isMove1 = true;
		aoh.setAnim(1);
		mySpeed = -speed;
		if (isRight) {
			isRight = false;
			animTr.localScale = new Vector3(-1,1,1);
		}
	}

	public override void downRight() {
		if (state != 1) {
			return;
		}
	
		isMove3 = true;
		aoh.setAnim(1);
		mySpeed = speed;
		if (!isRight) {
			isRight = true;
			animTr.localScale = new Vector3(1,1,1);
		}
	}

	public override void upLeft() {
		if (state != 1) {
			return;
		}
		aoh.setAnim(0);
		isMove2 = true;
		mySpeed = 0;
	}

	public override void upRight() {
		if (state != 1) {
			return;
		}
		aoh.setAnim(0);
		isMove2 = true;
		mySpeed = 0;
	}

	public override void downUp() {
		if (state != 1) {
			return;
		}
		isMove5 = true;
	}

	public void goToFinish(Vector3 pos_Finish) {
		state = 2;
		mySpeed = 0;
		aoh.setAnim(2);
		posFinish = pos_Finish;
		rb.velocity = Vector2.zero;
		GetComponent<BoxCollider2D>().enabled = false;
		rb.gravityScale = 0;
	}

	/// <summary>
	/// Hides two child objects and the shine, plays the death animation, freezes the body and
	/// removes it 2.1 seconds later.
	/// </summary>
	public override void destroyMePls() {
		transform.GetChild(2).gameObject.SetActive(false);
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

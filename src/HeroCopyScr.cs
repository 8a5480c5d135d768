/*
 * Replays a recorded hero run: each copy reads the HeroMoveWriter GameScr holds for its id and
 * applies each step once its own elapsed time reaches that step's time. In mode 1 a step is a
 * velocity set on the Rigidbody; otherwise it is a move id mapped to the left, right, stop and
 * jump calls, with FixedUpdate applying the speed. Awake counts the copy in GameScr.countOfCopy
 * and destroyMe2 uncounts it; goToFinish stops replay and glides the copy to a point.
 */
using UnityEngine;

public class HeroCopyScr : HeroMain {
	/// <summary>
	/// spdMode1 holds the next loaded mode-1 velocity; timeC is time since this copy started and is
	/// compared with each step's time.
	/// </summary>
	private Vector2 spdMode1 = new Vector2(0f, 0f);
	private float timeC;
	[HideInInspector]
	private bool stopNextMove = false;
	private float tm;
	private bool blocked;
	private bool iDie;
	private bool isOk = true;

	void Awake(){
		step = 0;
		tr = this.transform;
		rb = this.GetComponent<Rigidbody2D> ();
		GroundChecker = this.transform.Find ("GroundCheck").GetComponent<BoxCollider2D> ();
		vec3 = this.transform.position;
		// id here is still the prefab's value; Start and nextMove2 look the writer up again by id,
		// after setId has run.
		myHMW = GameScr.instance.getHMW (id);
		startTime = StartPlaceScr.instance.timeForCopy;

		GameScr.instance.countOfCopy++;

		animTr = this.transform.GetChild (2);
		sr = animTr.GetComponent<SpriteRenderer> ();
		aoh = animTr.GetComponent<AnimationOfHero> ();
		audioSource = this.GetComponent<AudioSource> ();

		if (GameScr.instance.sps [0].type == 1) {
			animTr.GetChild (0).GetComponent<SpriteRenderer> ().color = MyConst.red_2;
			animTr.GetChild (1).GetComponent<SpriteRenderer> ().color = MyConst.red_2;
			animTr.GetChild (2).GetComponent<SpriteRenderer> ().color = MyConst.red_2;
			this.GetComponent<KillScr> ().enabled = true;
		}
		doOnEnable ();
	}

	// Use this for initialization
	void Start () {
		// Loads step 0 before the first FixedUpdate; in mode 1 the collider also gets its own
		// material with friction 0.35.
		if (GameScr.instance.mode != 1) {
			GameScr.instance.getHMW (id).getStep (step, ref idOfMove, ref timeOfMove);
		} else {
			GameScr.instance.getHMW (id).getStep1 (step, ref spdMode1, ref timeOfMove);
			GetComponent<BoxCollider2D> ().sharedMaterial = new PhysicsMaterial2D ();
			GetComponent<BoxCollider2D> ().sharedMaterial.friction = 0.35f;
		}
	}

	public override void setColor(int clr_id){
		switch (clr_id) {
		case 0:
			transform.GetChild (2).GetComponent<SpriteRenderer> ().color = Color.white;
			break;
		case 1:
			transform.GetChild (2).GetComponent<SpriteRenderer> ().color = MyConst.heroId2;
			break;
		}
	}

	/// <summary>
	/// 1 moves left, 3 moves right, 2 and 4 stop, 5 jumps; other ids do nothing.
	/// </summary>
	public void doMove(int moveID){
		switch (moveID) {
		case 1:
			downLeft ();
			break;
		case 2:
			upLeft ();
			break;
		case 3:
			downRight ();
			break;
		case 4:
			upRight ();
			break;
		case 5:
			downUp ();
			break;
		}
	}

	public void nextMove2(){
		if (stopNextMove) {
			return;
		}

		// If the step is not recorded yet, isOk goes false; once it appears, the next call only
		// loads it and the call after applies it. Applying sets the velocity, advances step and
		// preloads the next step.
		if (GameScr.instance.mode == 1) {
			if (!GameScr.instance.getHMW (id).getIsStep1 (step)) {
				isOk = false;
				return;
			}

			if (!isOk) {
				GameScr.instance.getHMW (id).getStep1 (step, ref spdMode1, ref timeOfMove);
				isOk = true;
				return;
			}

			rb.velocity = spdMode1;
			step++;
			startTime = timeOfMove;
			if (!GameScr.instance.getHMW (id).getIsStep1 (step)) {

				return;
			}
			if (GameScr.instance.getHMW (id).getIsStep1 (step)) {
				GameScr.instance.getHMW (id).getStep1 (step, ref spdMode1, ref timeOfMove);
			}
		} else {
			// The loaded move runs only if loading it succeeded. With no next step, step is rolled
			// back and isOk cleared, so later calls retry that index without replaying the old
			// move.
			if (isOk) {
				doMove (idOfMove);
			}
			step++;
			if (!GameScr.instance.getHMW (id).getStep (step, ref idOfMove, ref timeOfMove)) {
				isOk = false;
				step--;
				// When step 0 has not been loaded yet (no move id), step -1 makes the next
				// increment read step 0 again.
				if (step == 0 && idOfMove == 0) {
					step = -1;
				}
			} else {
				isOk = true;
				// Steps within 0.001 s of timeC run in the same call by recursion: moves at 1.2
				// and 1.2005 both fire once timeC reaches 1.2.
				if (timeC + 0.001f >= timeOfMove) {
					nextMove2 ();
				}
			}
		}
	}

	void Update () {
	
	}

	public override void setId(int new_id){
		id = new_id;
		setColor (new_id);
	}

	void FixedUpdate(){
		timeC += Time.fixedDeltaTime;
		if (timeC + 0.001f >= timeOfMove) {
			nextMove2 ();
		}

		if (state == 2) {
			tr.position = Vector3.MoveTowards (tr.position, posFinish, MyConst.ghost_speed);
			if (tr.position == posFinish) {
				Destroy (this.gameObject);
			}
			return;
		}

		// In mode 1 the Rigidbody keeps the velocity from nextMove2 or addSpeed; walking speed and
		// grounding are skipped.
		if (GameScr.instance.mode == 1) {
			return;
		}

		if (blocked) {
			rb.velocity = new Vector2 (0, rb.velocity.y);
			return;
		}



		onGround = false;

		if (GroundChecker.IsTouchingLayers(m_WhatIsGround)) {
			onGround = true;
		}

		myYspeed = rb.velocity.y;
		if (myYspeed < minYspeed) {
			myYspeed = minYspeed;
		}


		rb.velocity = new Vector2 (mySpeed, myYspeed);
	}

	public void blockMe(){
		blocked = true;
		rb.velocity = new Vector2 (0, myYspeed);
	}

	public void unblockMe(){
		blocked = false;
	}

	public bool checkJumpTrigerForEnemy(Collider2D enemy){
		if (GroundChecker.IsTouching (enemy)) {
			return true;
		}
		return false;
	}

	public void addSpeed(Vector2 spd_vec){
		rb.velocity = spd_vec;
	}

	public void setX(float newX){
		vec3 = tr.position;
		vec3.x = newX;
		tr.position = vec3;
	}

	public void setY(float newY){
		vec3 = tr.position;
		vec3.y = newY;
		tr.position = vec3;
	}

	public void setXY(float newX, float newY){
		vec3 = tr.position;
		vec3.x = newX;
		vec3.y = newY;
		tr.position = vec3;
	}

	public float getX(){
		return tr.position.x;
	}

	public float getY(){
		return tr.position.y;
	}

	public Vector3 getXY(){
		return tr.position;
	}

	public void resetSpeed(){
		rb.velocity = Vector2.zero;
	}

	public void downLeft(){
		aoh.setAnim (1);
		mySpeed = -speed;

		if (isRight) {
			isRight = false;
			animTr.localScale = new Vector3 (-1, 1, 1);
		}
	}

	public void downRight(){
		aoh.setAnim (1);
		mySpeed = speed;

		if (!isRight) {
			isRight = true;
			animTr.localScale = new Vector3 (1, 1, 1);
		}
	}

	public override void downUp(){
		base.downUp ();
	}

	public void upLeft(){
		aoh.setAnim (0);
		mySpeed = 0;
	}

	public void upRight(){
		aoh.setAnim (0);
		mySpeed = 0;
	}

	public void destroyMe(){
		Invoke ("destroyMe2", 1);
	}

	public void destroyMe2(){
		if (iDie) {
			return;
		}

		iDie = true;
		GameScr.instance.countOfCopy--;
		killMe ();
	}

	/// <summary>
	/// Calls openFGS if GameScr is waiting for a death, then freezes the body and disables its
	/// collider while the death animation runs, destroying it 2.1 s later.
	/// </summary>
	public void killMe(){
		if (GameScr.instance.waitForDeath) {
			GameScr.instance.openFGS ();
		}

		GetComponent<UnitScr> ().SetShine (false);

		aoh.killAnim ();
		this.GetComponent<BoxCollider2D> ().enabled = false;
		rb.constraints = RigidbodyConstraints2D.FreezeAll;
		Invoke ("destroyBody", 2.1f);
	}

	public void destroyBody(){
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Unlike the plain body, stopNextMove halts replay and setAnim(2) fades the sprites out.
	/// </summary>
	public void goToFinish(Vector3 pos_Finish){
		stopNextMove = true;
		CancelInvoke ();
		state = 2;
		mySpeed = 0;
		aoh.setAnim (2);
		posFinish = pos_Finish;
		rb.velocity = Vector2.zero;
		this.GetComponent<BoxCollider2D> ().enabled = false;
		rb.gravityScale = 0;
	}

}

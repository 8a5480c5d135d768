/*
 * Moves a 2D character: downLeft and downRight set a horizontal speed and flip the sprite, upLeft
 * and upRight zero it, and downUp jumps if ground was seen on the last physics step. FixedUpdate
 * applies that speed with a floor on vertical speed, holds x at zero while blocked, and in state 2
 * glides the object to posFinish and destroys it on arrival.
 */
using UnityEngine;

public class CharacterScr : MonoBehaviour {

	public float speed;
	public float jumpPower;
	public float minYspeed;
	public LayerMask m_WhatIsGround; 
	private bool onGround;
	private const float k_GroundedRadius = .2f;
	private bool isRight = true;
	private BoxCollider2D GroundChecker;
	private Transform m_GroundCheck; 
	float mySpeed;
	float myYspeed;
	private Rigidbody2D rb;
	private Transform tr;
	private Vector2 vec;
	private Vector3 vec3;
	private HeroMoveWriter myHMW;
	private int idOfMove;
	private int step;
	private float timeOfMove;
	private float startTime;
	private SpriteRenderer sr;
	private bool blocked;
	private Vector3 posFinish;
	private int state;

	void Awake(){
		tr = this.transform;
		rb = this.GetComponent<Rigidbody2D> ();
		GroundChecker = this.transform.Find ("GroundCheck").GetComponent<BoxCollider2D> ();
		sr = GetComponent<SpriteRenderer> ();
	}

	// Use this for initialization
	void Start () {

	}

	// Update is called once per frame
	void Update () {

	}

	void FixedUpdate(){
		if (state == 2) {
			tr.position = Vector3.MoveTowards (tr.position, posFinish, MyConst.ghost_speed);
			if (tr.position == posFinish) {
				Destroy (this.gameObject);
			}
			return;
		}
		if (blocked) {
			rb.velocity = new Vector2 (0, rb.velocity.y);
			return;
		}

		// onGround is recomputed every step from the GroundCheck box touching m_WhatIsGround
		// layers; downUp clears it, so a second jump waits for the next check.
		onGround = false;

		if (GroundChecker.IsTouchingLayers(m_WhatIsGround)) {
			onGround = true;
		}
			
		myYspeed = rb.velocity.y;
		// minYspeed floors the vertical speed, capping fall speed while leaving upward speed
		// alone.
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

	void OnTriggerStay2D(Collider2D other){
		if (other.tag == "Player") {
			print (other.GetComponent<Rigidbody2D> ().velocity.x);
		}
	}

	public bool checkJumpTrigerForEnemy(Collider2D enemy){
		if (GroundChecker.IsTouching (enemy)) {
			return true;
		}
		return false;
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
		mySpeed = -speed;

		if (isRight) {
			isRight = false;
			sr.flipX = true;
		}
	}

	public void downRight(){
		mySpeed = speed;

		if (!isRight) {
			isRight = true;
			sr.flipX = false;
		}
	}

	public void downUp(){
		if (onGround) {
			rb.velocity = new Vector2 (rb.velocity.x, jumpPower);
			onGround = false;
		}
	}

	public void upLeft(){
		mySpeed = 0;
	}

	public void upRight(){
		mySpeed = 0;
	}

	/// <summary>
	/// After one second destroyMe2 lowers GameScr's copy count and destroys the object; the
	/// CancelInvoke in goToFinish drops a pending call.
	/// </summary>
	public void destroyMe(){
		Invoke ("destroyMe2", 1);
	}

	public void destroyMe2(){
		GameScr.instance.countOfCopy--;
		Destroy (this.gameObject);
	}

	/// <summary>
	/// Zeroes speed and gravity and disables the collider so the FixedUpdate glide is not disturbed
	/// by physics, and cancels pending invokes so the copy count is not lowered.
	/// </summary>
	public void goToFinish(Vector3 pos_Finish){
		CancelInvoke ();
		state = 2;
		mySpeed = 0;
		upLeft ();
		upRight ();
		posFinish = pos_Finish;
		rb.velocity = Vector2.zero;
		this.GetComponent<BoxCollider2D> ().enabled = false;
		rb.gravityScale = 0;
	}

}

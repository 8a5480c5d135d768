/*
 * Base for the live hero and its copies. It holds their shared tuning values, physics and
 * animation references and replay state, and declares the input methods they override. The
 * position helpers work only after a subclass has set tr.
 */
using UnityEngine;

public class W2HeroMainScr : MonoBehaviour {
	public float speed;
	public float jumpPower;
	public LayerMask m_WhatIsGround;
	public float minYspeed;

	protected bool onGround;
	protected BoxCollider2D GroundChecker;
	protected Transform m_GroundCheck;
	[HideInInspector]
	public float mySpeed;
	[HideInInspector]
	public float myYspeed;
	protected Rigidbody2D rb;
	protected Transform tr;
		
	protected Vector2 vec;
	protected Vector3 vec3;

	protected int idOfMove;
	protected int step;
	[HideInInspector]
	public float timeOfMove;
	[HideInInspector]
	public float startTime;

	protected Transform animTr;
	protected SpriteRenderer sr;
	protected AnimationOfHero aoh;

	protected Vector3 posFinish;
	/// <summary>
	/// Subclasses read state: W2HeroScr accepts input only in state 1, and state 2 means gliding to
	/// the finish.
	/// </summary>
	protected int state;

	public bool isHero;

	public int id;

	protected AudioSource audioSource;

	protected bool isRight = true;

	void Awake () {
		
	}
	
	void Start () {
		
	}

	public virtual void downLeft() {

	}

	public virtual void downRight() {

	}

	public virtual void upLeft() {

	}

	public virtual void upRight() {

	}

	public virtual void downUp() {

	}

	public virtual void setX(float newX) {
		// Transform.position returns a copy, so the vector is edited in vec3 and then assigned
		// back.
		vec3 = tr.position;
		vec3.x = newX;
		tr.position = vec3;
	}

	public virtual void setY(float newY) {
		vec3 = tr.position;
		vec3.y = newY;
		tr.position = vec3;
	}

	public virtual void setXY(float newX, float newY) {
		vec3 = tr.position;
		vec3.x = newX;
		vec3.y = newY;
		tr.position = vec3;
	}

	public virtual float getX() {
		return tr.position.x;
	}

	public virtual float getY() {
		return tr.position.y;
	}

	public virtual Vector3 getXY() {
		return tr.position;
	}

	/// <summary>
	/// Zeroes both axes, including any jump in progress.
	/// </summary>
	public virtual void resetSpeed() {
		rb.velocity = Vector2.zero;
	}

	public virtual void destroyMePls() {
	}

}

/*
 * Base for hero bodies: holds movement settings, the ground check, replay step fields and
 * animation references that subclasses assign in Awake. downUp jumps with MyConst.jumpPower only
 * when grounded, doOnEnable sets gravity from GameScr.heroesMode and setId also tints the sprite
 * by id.
 */
using UnityEngine;

public class HeroMain : MonoBehaviour {
	public float speed;
	public float jumpPower;
	public float minYspeed;
	public LayerMask m_WhatIsGround; 
	protected bool onGround;
	protected bool isRight = true;
	protected BoxCollider2D GroundChecker;
	protected Transform m_GroundCheck; 
	public int id;
	[HideInInspector]
	public float mySpeed;
	[HideInInspector]
	public float myYspeed;
	protected Rigidbody2D rb;
	protected Transform tr;
	protected Vector2 vec;
	protected Vector3 vec3;
	protected HeroMoveWriter myHMW;
	protected int idOfMove;
	[HideInInspector]
	public float timeOfMove;
	protected int step;
	[HideInInspector]
	public float startTime;
	protected Transform animTr; 
	protected SpriteRenderer sr;
	protected AnimationOfHero aoh;
	public bool isHero;
	protected Vector3 posFinish;
	protected int state = 0;

	protected AudioSource audioSource;

	public virtual void downUp(){
		// On hard level 16 each call negates gravityScale instead of jumping and copies it to y
		// scale, so gravity 1 becomes -1 and the body turns upside down; grounding is not checked.
		if (MyConst.isHard && GameScr.instance.nowLevel == 16) {
			

			rb.gravityScale *= -1;

			if (MyConst.isSound) {
				audioSource.Play ();
			}

			tr.localScale = new Vector3 (1f, rb.gravityScale, 1f);
			return;
		}
		if (onGround) {
			rb.velocity = new Vector2 (rb.velocity.x, MyConst.jumpPower);
			onGround = false;
			if (MyConst.isSound) {
				audioSource.Play ();
			}
		}
	}

	/// <summary>
	/// heroesMode 1 removes gravity and 2 sets it to 0.2; rb must already be assigned.
	/// </summary>
	public void doOnEnable(){
		if (GameScr.instance.heroesMode == 1) {
			rb.gravityScale = 0;
		}
		if (GameScr.instance.heroesMode == 2) {
			rb.gravityScale = 0.2f;
		}
	}

	public virtual void setId(int new_id){
		id = new_id;
		setColor (new_id);
	}

	public virtual void setColor(int clr_id){
		switch (clr_id) {
		case 0:
			transform.GetChild (3).GetComponent<SpriteRenderer> ().color = Color.white;
			break;
		case 1:
			transform.GetChild (3).GetComponent<SpriteRenderer> ().color = MyConst.heroId2;
			break;
		}
	}

	public int getState(){
		return state;
	}
}

/*
 * Animates a hero sprite from FixedUpdate in one of three states set through setAnim: idle, a walk
 * cycle that moves two child sprites up and down in turn, or a fade of four renderers' alpha.
 * Awake saves the two children's start positions, which are restored when leaving the walk, and
 * Start saves the four colours that switchColor alternates with rndmColor; killAnim plays a die
 * sound, shows boom and clears every colour.
 */
using UnityEngine;

public class AnimationOfHero : MonoBehaviour {
	public GameObject boom;
	private Transform tr1;
	private Transform tr2;
	private Transform tr3;

	private Vector3 vec1;
	private Vector3 vec2;
	private Vector3 stopPos1;
	private Vector3 stopPos2;

	/// <summary>
	/// state 0 is idle, 1 walking and 2 fading; shagState selects which child moves down in the
	/// walk.
	/// </summary>
	private int state;
	private int shagState;
	private SpriteRenderer sr1;
	private SpriteRenderer sr2;
	private SpriteRenderer sr3;
	private SpriteRenderer sr4;
	private Color clr1;
	private Color clr2;
	private Color clr3;
	private Color clr4;

	private Color rndmColor;

	private bool flag = false;

	private float spd = 0.01f;
	private float alp = 1f;

	private float tm = 0.35f;

	void Awake(){
		tr1 = this.transform.GetChild (0);
		tr2 = this.transform.GetChild (1);
		stopPos1 = tr1.localPosition;
		stopPos2 = tr2.localPosition;
		vec1 = stopPos1;
		vec2 = stopPos2;

		sr1 = this.GetComponent<SpriteRenderer> ();
		sr2 = this.transform.GetChild (0).GetComponent<SpriteRenderer> ();
		sr3 = this.transform.GetChild (1).GetComponent<SpriteRenderer> ();
		sr4 = this.transform.GetChild (2).GetComponent<SpriteRenderer> ();
	}

	// Use this for initialization
	void Start () {
		clr1 = sr1.color;
		clr2 = sr2.color;
		clr3 = sr3.color;
		clr4 = sr4.color;
	}

	void FixedUpdate () {
		if (state == 0) {
		} else {
			if (state == 1) {

				// Child 0 sinks by spd per step while child 1 rises; once child 0 passes -0.39 it
				// is clamped there, child 1 snaps to -0.28 and the roles swap. At 0.01 per step
				// each half covers the 0.11 span in about 11 steps.
				if (shagState == 0) {
					vec1.y -= spd;
					vec2.y += spd;
					if (vec1.y < -0.39f) {
						vec1.y = -0.39f;
						shagState = 1;
						vec2.y = -0.28f;
					}
				}

				if (shagState == 1) {
					vec2.y -= spd;
					vec1.y += spd;
					if (vec2.y < -0.39f) {
						vec2.y = -0.39f;
						shagState = 0;
						vec1.y = -0.28f;
					}
				}

				tr1.localPosition = vec1;
				tr2.localPosition = vec2;
			} else {
				if (state == 2) {
					// Alpha falls 0.038 per step, so from 1 it drops below 0 after 27 steps; state
					// then returns to 0 with alpha held at 0.
					alp -= 0.038f;
					if (alp < 0) {
						state = 0;
						alp = 0;
					}
					clr1.a = alp;
					clr2.a = alp;
					clr3.a = alp;
					clr4.a = alp;
					sr1.color = clr1;
					sr2.color = clr2;
					sr3.color = clr3;
					sr4.color = clr4;
				}
			}
		}
	}


	public void setAnim(int new_state){
		
		if (new_state == 1) {
			vec1.y = -0.28f;
			tr1.localPosition = vec1;
			vec2.y = -0.39f;
			tr2.localPosition = vec2;
			state = 1;
			shagState = 0;
		}

		if (new_state == 0) {
			state = 0;
			tr1.localPosition = stopPos1;
			tr2.localPosition = stopPos2;
		}

		if (new_state == 2) {
			state = 2;
			tr1.localPosition = stopPos1;
			tr2.localPosition = stopPos2;
		}

	}

	/// <summary>
	/// Each call swaps between rndmColor and the saved colours and reschedules itself tm seconds
	/// later, so a single call starts an ongoing blink.
	/// </summary>
	public void switchColor(){
		if (!flag) {
			sr1.color = rndmColor;
			sr2.color = rndmColor;
			sr3.color = rndmColor;
			sr4.color = rndmColor;
		} else {
			sr1.color = clr1;
			sr2.color = clr2;
			sr3.color = clr3;
			sr4.color = clr4;
		}
		flag = !flag;
		Invoke ("switchColor", tm);
	}

	public void killAnim(){
		if (MyConst.isSound) {
			if (GameStats.state == 2) {
				GameScr.instance.playSoundDie ();
			}
			if (GameStats.state == 3) {
				W2GameScr.instance.playSoundDie ();
			}
			if (GameStats.state == 1) {
				menuScr.instance.playSoundDie ();
			}
		}
		boom.SetActive (true);
		sr1.color = Color.clear;
		sr2.color = Color.clear;
		sr3.color = Color.clear;
		sr4.color = Color.clear;
	}

	public void setColor(int clr_id){
		switch (clr_id) {
		case 0:
			sr1.color = Color.white;
			sr2.color = Color.black;
			sr3.color = Color.black;
			sr4.color = Color.black;
			break;
		case 1:
			sr1.color = new Color(246/255f, 204/255f, 94/255f);
			sr2.color = Color.black;
			sr3.color = Color.black;
			sr4.color = Color.black;
			break;
		}
	}

}

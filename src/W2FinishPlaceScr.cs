/*
 * Runs a finish point that heroes and copies enter. OnTriggerStay2D marks an arriving player as
 * finished, sends it gliding here and tells W2GameScr. Type 2 stays locked until setLoad2 fills
 * its progress past distForT2, and type 3 stays locked until openSkull runs. Update drives the
 * fill shader, a short pulse of the entrance and the fade of the keyhole or skull icon.
 */
using UnityEngine;

public class W2FinishPlaceScr : MonoBehaviour {
	public int needForWin = 3;
	protected Vector3 vec3 = new Vector3(1,1,1);
	protected float spdOfClk = 0.01f, spd2 = 0.5f, myp = 0.3f;
	protected Transform tr;
	protected Transform trOfEnter;

	protected SpriteRenderer sr;

	protected GameObject keyhole;
	protected GameObject skull;
	protected AudioSource aus;

	public int type;

	protected MeshRenderer mr;

	public float distForT2;
	public float distForHard;
	protected SpriteRenderer zaglushka;
	protected bool flagZag = true;
	protected bool canFinish;
	protected bool firstCome;
	protected int animOfEnter;

	protected SpriteRenderer srKeyhole;
	protected Color clrsrKeyhole;

	public int id;

	void Awake () {
		tr = transform;
		sr = tr.GetChild(0).GetComponent<SpriteRenderer>();
		aus = GetComponent<AudioSource>();
		zaglushka = tr.GetChild(3).GetComponent<SpriteRenderer>();
		trOfEnter = tr.GetChild(1);
		mr = transform.GetChild(2).GetComponent<MeshRenderer>();
		
		keyhole = tr.GetChild(4).gameObject;
		srKeyhole = keyhole.GetComponent<SpriteRenderer>();
		clrsrKeyhole = srKeyhole.color;

		// Type 2 starts with flagZag false, so its first full load leaves the cover's color
		// unchanged.
		if (type == 2) {
			flagZag = false;
			sr.color = MyConst.place_type_2;
			keyhole.SetActive(true);
		}
		if (type == 3) {
			skull = tr.GetChild(5).gameObject;
			srKeyhole = skull.GetComponent<SpriteRenderer>();
			clrsrKeyhole = srKeyhole.color;

			skull.SetActive(true);
		}
		zaglushka.color = sr.color;

		// In hard mode a nonzero distForHard replaces distForT2, while zero keeps the normal
		// distance.
		if (MyConst.isHard && distForHard != 0) {
			distForT2 = distForHard;
		}
	}

	void Start () {

	}

	protected float startY;
	protected float state;
	protected float goP;
	protected float keyholeAlp;
	protected bool anim;

	void Update () {
		if (anim) {
			// The fill climbs 0.025 per frame up to state, so going from 0 to 0.5 takes 20 frames;
			// a state below goP is reached in a single frame.
			goP += 0.025f;
			if (goP >= state) {
				goP = state;
				startAnim(goP);
				anim = false;	
			} else {
				startAnim(goP);
			}
		}

		if (animOfEnter != 0) {
			// The entrance scale grows 0.01 per frame to 1.1 over about 10 frames, then shrinks
			// back to 1 and the pulse stops.
			if (animOfEnter == 1) {
				vec3.x += spdOfClk;
				vec3.y += spdOfClk;
				if (vec3.x >= 1.1f) {
					animOfEnter = 2;
					vec3.x = 1.1f;
					vec3.y = 1.1f;
				}
			}

			if (animOfEnter == 2) {
				vec3.x -= spdOfClk;
				vec3.y -= spdOfClk;
				if (vec3.x <= 1f) {
					animOfEnter = 0;
					vec3.x = 1f;
					vec3.y = 1f;
				}
			}
			trOfEnter.localScale = vec3;
		}

		
		if (type == 2 && keyholeAlp > 0) {
			keyholeAlp -= 0.05f;
			if (keyholeAlp <= 0) {
				keyholeAlp = 0;
			}
			clrsrKeyhole.a = keyholeAlp;
			srKeyhole.color = clrsrKeyhole;
		}

		if (type == 3 && keyholeAlp > 0) {
			keyholeAlp -= 0.05f;
			if (keyholeAlp <= 0) {
				keyholeAlp = 0;
			}
			clrsrKeyhole.a = keyholeAlp;
			srKeyhole.color = clrsrKeyhole;
		}

	}

	void OnTriggerStay2D(Collider2D other) {
		if (other.gameObject.tag == "Player") {
			if (!firstCome && type != 2) {
				firstCome = true;
			}
			
			// The trigger fires every physics step while the colliders overlap; isFinish makes
			// each player count only once.
			if (!other.gameObject.GetComponent<MeFinishedScr>().isFinish) {
				if (type == 2 || type == 3) {
					if (!canFinish) {
						return;
					}
				}

				animOfEnter = 1;
				other.gameObject.GetComponent<MeFinishedScr>().isFinish = true;
				// Only the object named hero is handled as W2HeroScr, and any other player is
				// treated as a copy.
				if (other.gameObject.name == "hero") {
					W2GameScr.instance.PlayerCome(true, transform.position);
					other.gameObject.GetComponent<W2HeroScr>().goToFinish(transform.position);
				}
				else {
					W2GameScr.instance.PlayerCome(false, transform.position);
					other.gameObject.GetComponent<W2CopyScr>().goToFinish(transform.position);
				}
				
				// Pitch rises 0.1 per arrival from 0.3 and stays at 0.9 once it has passed 0.85.
				if (myp < 0.85f) {
					myp += 0.1f;
				}
				aus.pitch = myp;
				if (MyConst.isSound) {
					aus.Play();
				}
			}
		}
	}

	public void startAnim(float load) {
		// Load is clamped to 0..1 and mapped to _Cutoff as 1 - load + 0.001, so 0 gives 1.001 and
		// 1 gives 0.001.
		if (load < 0) {
			load = 0;
		}
		if (load >= 1) {
			load = 1;
			if (flagZag) {
				zaglushka.color = Color.white;
			}
			flagZag = true;
		}
		mr.material.SetFloat("_Cutoff", 1 - load + 0.001f);
	}

	public void setLoad(float load) {
		anim = true;
		state = load;
	}
	
	public void setLoad2(float load) {
		if (canFinish) {
			return;
		}
		// Progress is load divided by distForT2, so 2 of 4 gives 0.5. Progress above 1 unlocks the
		// point, plays the keyhole sound, starts the icon fade and resets the fill through
		// setLoad(0).
		startAnim(load / distForT2);
		if (load/distForT2 > 1 && !canFinish) {
			canFinish = true;
			if (MyConst.isSound) {
				keyhole.GetComponent<AudioSource>().Play();
			}
			keyholeAlp = 1;
			setLoad (0);
		}
	}

	public void openSkull() {
		if (canFinish) {
			return;
		}
		if (MyConst.isSound) {
			skull.GetComponent<AudioSource>().Play();
		}
		canFinish = true;
		keyholeAlp = 1;
	}
}

/*
 * Runs a finish spot: it reports each arriving player to GameScr, plays an arrival sound of rising
 * pitch and bounces its entry child. Types 2 and 3 stay locked until canFinish is set, type 2
 * through setLoad2 once the load passes distForT2 and type 3 through openSkull; the keyhole or
 * skull sprite then fades. setLoad and startAnim drive a fill shown through the mesh material's
 * _Cutoff value. Awake finds parts by child index 0 to 5, so that order is fixed, and subclasses
 * hook in through doOnAwake and doOnStart.
 */
using UnityEngine;

public class FinishGOScr : MonoBehaviour {

    public int needForWin = 3;
    protected Transform tr;
    /// <summary>
    /// Scale of the entry child during the bounce; it starts at 1 and is written to trOfEnter while
    /// the bounce runs.
    /// </summary>
    protected Vector3 vec3 = new Vector3(1, 1, 1);
    protected Transform trOfEnter;
    protected SpriteRenderer sr;
    protected GameObject keyhole,skull;
    /// <summary>
    /// At 0.01 per frame the bounce takes 10 frames up to 1.1 and 10 back down.
    /// </summary>
    protected float spdOfClk = 0.01f; //Скорость входа
    protected AudioSource aus;
    public int type;
    protected MeshRenderer mr;
    public float distForT2, distForHard;
    protected SpriteRenderer zaglushka;
    protected bool canFinish;
    protected bool firstCome;
    protected int animOfEnter;
    protected SpriteRenderer srKeyhole;
    protected Color clrsrKeyhole;
    public int id;

    /// <summary>
    /// goP is the fill drawn now, state is its target, and myp is the arrival sound pitch.
    /// </summary>
    protected float startY,spd2 = 0.5f,goP,state,myp = 0.3f;
    protected float keyholeAlp;
    /// <summary>
    /// flagZag gates turning zaglushka white when a fill completes; type 2 clears it in Awake, so
    /// its first full fill leaves the color and later ones whiten it.
    /// </summary>
    protected bool anim, flagZag = true;
    void Awake() {
        tr = transform;
        sr = tr.GetChild(0).GetComponent<SpriteRenderer>();
        aus = GetComponent<AudioSource>();
        zaglushka = tr.GetChild(3).GetComponent<SpriteRenderer>();
        trOfEnter = tr.GetChild(1);
        mr = transform.GetChild(2).GetComponent<MeshRenderer>();
        keyhole = tr.GetChild(4).gameObject;
        srKeyhole = keyhole.GetComponent<SpriteRenderer>();
        clrsrKeyhole = srKeyhole.color;
        // Type 2 recolors the base sprite and shows the keyhole, which stays opaque until
        // unlocking starts its fade.
        if (type == 2) {
            flagZag = false;
            sr.color = MyConst.place_type_2;
            keyhole.SetActive(true);
        }
        // Type 3 points the fade color at the skull sprite instead of the keyhole and sets
        // GameScr's waitForDeath.
        if (type == 3) {
            skull = tr.GetChild(5).gameObject;
            srKeyhole = skull.GetComponent<SpriteRenderer>();
            clrsrKeyhole = srKeyhole.color;
            skull.SetActive(true);
            GameScr.instance.waitForDeath = true;
        }
        // Runs after the type 2 recolor, so zaglushka matches the final base color.
        zaglushka.color = sr.color;
        // On hard mode a nonzero distForHard replaces distForT2, the divisor in setLoad2; zero
        // keeps the normal distance.
        if (MyConst.isHard && distForHard != 0) {
            distForT2 = distForHard;
        }
        doOnAwake();
    }
    public virtual void doOnAwake() {

    }
    public virtual void doOnStart() {

    }

	void Start () {
        doOnStart();
	}
    void Update() {
        // Steps goP up by 0.025 per frame toward state, so going from 0 to 1 takes 40 frames; a
        // target below goP is reached at once on the next frame.
        if (anim) {
            goP += 0.025f;
            if (goP >= state) {
                goP = state;
                startAnim(goP);
                anim = false;
            }
            else {
                startAnim(goP);
            }
        }

        // Bounce phases: 1 grows x and y scale to 1.1, 2 shrinks them back to 1, and 0 stops
        // writing the scale.
        if (animOfEnter != 0) {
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
        // Once unlocking sets keyholeAlp to 1, the alpha drops by 0.05 per frame, so the fade
        // takes 20 frames.
        if (type == 2 && keyholeAlp > 0) {
            keyholeAlp -= 0.05f;
            if (keyholeAlp <= 0) {
                keyholeAlp = 0;
            };
            clrsrKeyhole.a = keyholeAlp;
            srKeyhole.color = clrsrKeyhole;
        }
        if (type == 3 && keyholeAlp > 0) {
            keyholeAlp -= 0.05f;
            if (keyholeAlp <= 0) {
                keyholeAlp = 0;
            };
            clrsrKeyhole.a = keyholeAlp;
            srKeyhole.color = clrsrKeyhole;
        }
    }

    /// <summary>
    /// Runs every physics step while a Player overlaps; each player is handled once, because its
    /// MeFinishedScr.isFinish is checked first and set here.
    /// </summary>
    void OnTriggerStay2D(Collider2D other) {
        if (other.gameObject.tag == "Player") {
            if (!firstCome && type != 2) {
                firstCome = true;
            }
            if (!other.gameObject.GetComponent<MeFinishedScr>().isFinish) {
                if (type == 2 || type == 3) {
                    if (!canFinish) { return; }
                }
                animOfEnter = 1;
                other.gameObject.GetComponent<MeFinishedScr>().isFinish = true;
                // The object named hero reports as the main player; any other Player reports as a
                // copy and is also sent onto this spot.
                if (other.gameObject.name == "hero") {
                    GameScr.instance.PlayerCome(true, transform.position);
                }
                else {
                    GameScr.instance.PlayerCome(false, transform.position);
                    other.gameObject.GetComponent<HeroCopyScr>().goToFinish(transform.position);
                }

                // Pitch goes 0.4, 0.5 and so on up to about 0.9 on the sixth arrival, then stays
                // there.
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

    /// <summary>
    /// Clamps load to 0..1 and writes 1 - load + 0.001 to _Cutoff: load 0 gives 1.001, load 0.25
    /// gives 0.751 and load 1 gives 0.001.
    /// </summary>
    public void startAnim(float load) {
        if(load < 0) { load = 0; };
        if(load >= 1) {
            load = 1;
            if(flagZag) {
                zaglushka.color = Color.white;
            }
            flagZag = true;
        }
        mr.material.SetFloat("_Cutoff", 1 - load + 0.001f);
    }

    /// <summary>
    /// Sets the target that Update steps the fill toward from the current goP.
    /// </summary>
    public void setLoad(float load) {
        anim = true;
        state = load;
    }

    /// <summary>
    /// Draws the fill at once as load over distForT2, for example 2 over 4 gives half. Past 1 it
    /// unlocks the spot, plays the keyhole sound if sound is on and starts the fade. Its target of
    /// 0 makes Update drop the fill back on the next frame. Later calls return at once.
    /// </summary>
    public void setLoad2(float load) {
        if(canFinish) { return; }
        startAnim(load/ distForT2);
        if(load / distForT2 > 1 && !canFinish) {
            canFinish = true;
            if (MyConst.isSound) {
                keyhole.GetComponent<AudioSource>().Play();
            }
            keyholeAlp = 1;
            setLoad(0);
        }
    }
    /// <summary>
    /// Needs skull, which Awake sets only for type 3; the first call unlocks the spot and starts
    /// the skull fade, and repeat calls return early.
    /// </summary>
    public void openSkull() {
        if (canFinish) { return; }
        if (MyConst.isSound) {
            skull.GetComponent<AudioSource>().Play();
        }
        canFinish = true;
        keyholeAlp = 1;
    }
}

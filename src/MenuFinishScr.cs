/*
 * Serves as a menu finish point. A Player staying in its trigger is marked finished once, reported
 * to MenuBGscr, and told to glide into this point, while child 1 plays a scale bump to 1.1 and
 * back. Separately, setLoad sets a fill target that FixedUpdate approaches in steps of 0.05 on
 * child 2's material cutoff.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class MenuFinishScr : MonoBehaviour
{

    Transform tr;
    Transform trOfBlack;
    SpriteRenderer sr;

    MeshRenderer mr;

    Transform trOfEnter;
    int animOfEnter;

    public int tyoe;

    Vector3 v1;
    Vector3 v2;

    float startY;

    Vector3 vec3 = new Vector3(1f, 1f, 1f);
    float spdOfClk = 0.01f;

    // Use this for initialization
    void Awake()
    {
        sr = GetComponent<SpriteRenderer>();
        tr = transform;
        trOfBlack = tr.GetChild(0);
        v1 = new Vector3(1f, 1f, 1f);
        v2 = trOfBlack.localPosition;
        startY = v2.y;
        trOfEnter = tr.GetChild(1);
        mr = transform.GetChild(2).GetComponent<MeshRenderer>();

    }

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {

        // goP climbs 0.05 per physics step and clamps to state, so setLoad(0.3) from 0 takes about
        // 6 steps; a target below goP is reached on the next step.
        if (anim)
        {

            goP += 0.05f;

            if (goP >= state)
            {

                goP = state;
                startAnim(goP);

                anim = false;

            }
            else
            {

                startAnim(goP);

            }

        }

        // Enter bump: grows 0.01 per step to 1.1, then shrinks back to 1.0, about 10 steps each
        // way.
        if (animOfEnter != 0)
        {

            if (animOfEnter == 1)
            {

                vec3.x += spdOfClk;
                vec3.y += spdOfClk;

                if (vec3.x >= 1.1f)
                {
                    animOfEnter = 2;

                    vec3.x = 1.1f;
                    vec3.y = 1.1f;

                }

            }

            if (animOfEnter == 2)
            {

                vec3.x -= spdOfClk;
                vec3.y -= spdOfClk;

                if (vec3.x <= 1.0f)
                {
                    animOfEnter = 0;

                    vec3.x = 1f;
                    vec3.y = 1f;

                }
            }

            trOfEnter.localScale = vec3;

        }

    }

    void OnTriggerStay2D(Collider2D other)
    {

        if (other.gameObject.tag == "Player")
        {

            // Set on every stay, so the bump restarts while the player remains inside the trigger.
            animOfEnter = 1;

            // isFinish keeps the same hero from being reported on each physics step it stays in
            // the trigger.
            if (other.gameObject.GetComponent<MeFinishedScr>().isFinish == false)
            {

                other.gameObject.GetComponent<MeFinishedScr>().isFinish = true;

                MenuBGscr.instance.PlayerCome(false, transform.position);
                other.gameObject.GetComponent<MenuHeroScr>().goToFinish(transform.position);



            }

        }

    }

    public void startAnim(float load)
    {

        if (load < 0f)
        {

            load = 0f;

        }

        if (load > 1f)
        {

            load = 1f;

        }

        // Cutoff is 1 − load + 0.001, so load 0 gives 1.001 and load 1 gives 0.001; .material
        // gives this renderer its own material instance.
        mr.material.SetFloat("_Cutoff", 1f - load + 0.001f);

    }

    bool anim = false;
    float state = 0;
    float goP;

    public void setLoad(float load)
    {

        anim = true;
        state = load;

    }

}

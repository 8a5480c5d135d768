/*
 * Counts clicks on a hero button: every third click plays the next of three dance animations on
 * the unlimGO animator and blocks input for 2.2 seconds, and any other click shakes the button.
 * Awake sets the static instance so other code can reach it. Sounds play only when MyConst.isSound
 * is set.
 */
using UnityEngine;

public class HeroesCounterScr : MonoBehaviour
{

    public static HeroesCounterScr instance;
    public GameObject unlimGO;
    Animator anim;
    Animator anim2;
    AudioSource aus;
    bool blocked = false;
    int countOfClick;
    public AudioSource ausJump;
    void Awake()
    {
        instance = this;
        aus = GetComponent<AudioSource>();
        anim2 = GetComponent<Animator>();
        anim = unlimGO.GetComponent<Animator>();
    }
    public void click()
    {
        if (blocked)
            return;
        if (MyConst.isSound)
            menuScr.instance.aus.Play();
        countOfClick++;

        // Clicks 3, 6 and 9 play dance1, dance2 and dance3. Click 9 resets the count, so the cycle
        // starts again from dance1. Clicks made while blocked are ignored and are not counted.
        if (countOfClick==3)
        {
            blocked = true;
            anim.Play("dance1");
            // Invoke calls unblocked by name after 2.2 seconds, which clears blocked.
            Invoke("unblocked", 2.2f);
        }
        else if (countOfClick == 6)
        {
            blocked = true;
            anim.Play("dance2");
            Invoke("unblocked", 2.2f);
        }
        else if (countOfClick == 9)
        {
            blocked = true;
            anim.Play("dance3");
            Invoke("unblocked", 2.2f);
            countOfClick = 0;
        }
        else
        {
            
                anim2.Play("shakeButton");
            if (MyConst.isSound)
                aus.Play();
        }
    }

    void unblocked()
    {
        blocked = false;
    }

    public void playJumpSound()
    {
        if (MyConst.isSound)
            ausJump.Play();
    }
}

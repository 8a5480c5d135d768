/*
 * Fades a UI image and the text on its first child in, holds them, then fades both out and
 * deactivates the object, replaying the cycle each time the object is enabled. Awake stores the
 * image's authored alpha in fa and hides both elements. OnEnable sets flag to 1, and Update then
 * steps through flag 1 (fade in), 2 (hold), 3 (fade out) and 0 (idle).
 */
using UnityEngine;
using UnityEngine.UI;

public class DisapearScr : MonoBehaviour {

    Image img;
    /// <summary>
    /// Fade level from 0 to 1 that all phases share; the image alpha is alp*fa, so it never exceeds
    /// the authored alpha.
    /// </summary>
    float alp;
    float spd=0.02f;
    Color clr,clrt;
    Text txt;
    float fa;
    int flag=0;
    int counter=0;

    void Awake()
    {
        img = GetComponent<Image>();
        clr = img.color;
        fa = clr.a;
        txt = transform.GetChild(0).GetComponent<Text>();
        clrt = txt.color;
        clrt.a = 0.0f;
        clr.a = 0.0f;
        txt.color = clrt;
        img.color = clr;
    }
    void OnEnable()
    {
        flag = 1;
        counter = 0;
    }

    void doflag()
    {
        flag = 2;
    }

    // Update is called once per frame
    void Update () {
        if (flag == 1)
        {
            // A step of 0.05 per frame takes the fade-in from 0 to 1 in 20 frames, while the text
            // jumps straight to full alpha.
            alp += 0.05f;
            if (alp >= 1.0f)
            {
                flag = 2;
                alp = 1.0f;
            }
            clr.a = alp*fa;
            clrt.a = 1.0f;
            img.color = clr;
            txt.color = clrt;
        }
        if (flag == 2)
        {
            counter++;
            // The hold lasts 91 frames, because counter must pass 90.
            if (counter > 90)
            {
                flag = 3;
            }
        }
        if (flag == 3)
        {
            // Fade-out scales the image alpha by fa as the fade-in does.
            alp -= spd;
            // With a step of 0.02, alp falls from 1 to zero in 50 frames. Deactivating the object
            // then stops Update until OnEnable starts a new cycle.
            if (alp <= 0.0f)
            {
                clr.a = alp;
                clrt.a = alp;
                alp = 0.0f;
                flag = 0;
                this.gameObject.SetActive(false);
            }
            clr.a = alp*fa;
            clrt.a = alp;
            img.color = clr;
            txt.color = clrt;
        }

	}

   
}

/*
 * Controls a lock overlay over levels. It shows the threshold MyConst.needStars[needStars] and
 * deactivates itself once the player's star totals reach it, checking again in Awake, Start and
 * every OnEnable. Blockers with animId 1 also hide when their isHard differs from the current
 * mode. Children are addressed by position: 1 is tinted by mode, 2 by star kind, 3 shows the
 * count. Tapping plays sound and an animation, and every third tap shows the tip.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class LevelBlocker : MonoBehaviour
{

    public bool redStar;
    public int typeStars;

    /// <summary>
    /// Index into MyConst.needStars, not a star count itself.
    /// </summary>
    public int needStars;

    public int animId;

    AudioSource aus;
    Animator anim;

    public GameObject tip;

    /// <summary>
    /// Sets the colour of child 1 for every blocker, and for animId 1 also decides which mode keeps
    /// the blocker visible.
    /// </summary>
    public bool isHard = true;

    int counter;

    // Use this for initialization
    void Awake()
    {

        anim = GetComponent<Animator>();
        aus = GetComponent<AudioSource>();

        // Child 3 must carry a Text component, as children 1 and 2 must carry Images below.
        transform.GetChild(3).GetComponent<Text>().text = MyConst.needStars[needStars].ToString();

        // Only animId 1 blockers depend on mode; others stay regardless of mode unless the star
        // test hides them.
        if (animId == 1)
        {

            if (MyConst.isHard)
            {

                if (!isHard)
                {

                    gameObject.SetActive(false);

                }

            }
            else
            {

                if (isHard)
                {

                    gameObject.SetActive(false);

                }

            }

        }

        if (typeStars == 1)
        {

            // Both totals must reach the threshold; with a threshold of 10, 12 normal and 8 hard
            // stars keep the blocker shown.
            if ((MyConst.starCount >= MyConst.needStars[needStars]) && (MyConst.hardStarCount >= MyConst.needStars[needStars]))
            {
                // SetActive(false) does not end Awake, so the colours below are still applied to
                // the hidden object.
                gameObject.SetActive(false);
            }

            if (isHard)
            {

                transform.GetChild(1).GetComponent<Image>().color = MyConst.myRed;

            }
            else
            {

                transform.GetChild(1).GetComponent<Image>().color = MyConst.myBlue;

            }

        }
        else
        {

            // redStar chooses which total unlocks: hard stars when true, normal stars when false.
            if (!redStar)
            {
                if (MyConst.starCount >= MyConst.needStars[needStars])
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                if (MyConst.hardStarCount >= MyConst.needStars[needStars])
                {
                    gameObject.SetActive(false);
                }
            }

            if (isHard)
            {

                transform.GetChild(1).GetComponent<Image>().color = MyConst.myRed;

            }
            else
            {

                transform.GetChild(1).GetComponent<Image>().color = MyConst.myBlue;

            }

            // The star icon matches the star kind: MyConst.redStar for hard stars, a fixed
            // yellow-orange RGB for normal ones.
            if (redStar)
            {
                transform.GetChild(2).GetComponent<Image>().color = MyConst.redStar;
            }
            else
            {
                transform.GetChild(2).GetComponent<Image>().color = new Color(254f / 255f, 204f / 255f, 0f / 255f);
            }

        }

    }

    // Use this for initialization
    void Start()
    {

        // The same unlock test repeats here and in OnEnable, so a blocker re-enabled after the
        // totals grew hides itself at once.
        if (typeStars == 1)
        {

            if ((MyConst.starCount >= MyConst.needStars[needStars]) && (MyConst.hardStarCount >= MyConst.needStars[needStars]))
            {
                gameObject.SetActive(false);
            }

        }
        else
        {

            if (!redStar)
            {
                if (MyConst.starCount >= MyConst.needStars[needStars])
                {
                    gameObject.SetActive(false);
                }
            }
            else
            {
                if (MyConst.hardStarCount >= MyConst.needStars[needStars])
                {
                    gameObject.SetActive(false);
                }
            }

        }

    }

    private void OnEnable()
    {

        if (typeStars == 1)
        {

            if ((MyConst.starCount >= MyConst.needStars[needStars]) && (MyConst.hardStarCount >= MyConst.needStars[needStars]))
            {
                gameObject.SetActive(false);
            }

        }
        else
        {

            if (!redStar)
            {

                if (MyConst.starCount >= MyConst.needStars[needStars])
                {
                    gameObject.SetActive(false);
                }

            }
            else
            {

                if (MyConst.hardStarCount >= MyConst.needStars[needStars])
                {
                    gameObject.SetActive(false);
                }

            }

        }

    }

    public void tapBlocker()
    {

        if (MyConst.isSound)
        {
            aus.Play();
        }

        if (animId == 0)
        {
            // animId selects the animator state; any other value plays nothing but still counts
            // taps.
            anim.Play("blockerAnim");
        }

        if (animId == 1)
        {
            anim.Play("blockerAnim1x1");
        }

        counter++;

        // The tip appears on the third tap and the counter restarts, so it shows again every three
        // taps; with no tip assigned only the counter resets.
        if (counter > 2)
        {

            if (tip != null)
            {
                tip.SetActive(true);
            }

            counter = 0;
        }

    }

    // Update is called once per frame
    void Update()
    {

    }

}

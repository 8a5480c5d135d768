/*
 * Runs a timed star. In normal mode, the fill of the second child image rises over GameScr's
 * timeForStar seconds. When it is full, it clears gameUIscr's isStar and plays a sound, then the
 * object grows, shrinks and is destroyed. In hard mode the star is gray and FixedUpdate does
 * nothing. winGame freezes the timer, and setRedStar turns the fourth child red.
 */
using UnityEngine;
using UnityEngine.UI;
public class forStarScr : MonoBehaviour {
    public static forStarScr instance;
    float timeForStar = 0.0f;
    float time=0;
    float dt =0;

    Image img;
    Image starImg;
    /// <summary>
    /// 0 counts time, 1 runs the grow, shrink and destroy, and 2 (set by winGame) freezes
    /// everything.
    /// </summary>
    int isStar = 0;
    AudioSource aus;

    Transform tr;
    
    Vector3 vec;
    bool shag1=false;

    void Awake()
    {
        tr = transform;
        instance = this;
        img = transform.GetChild(1).GetComponent<Image>();
        starImg = transform.GetChild(3).GetComponent<Image>();
        
        timeForStar = GameScr.instance.timeForStar;
        aus = GetComponent<AudioSource>();
        vec = tr.localScale;

        if (MyConst.isHard)
        {
            aus.pitch = 1.3f;
            starImg.color = MyConst.grayStar;
        }
        else
        {
            starImg.color = MyConst.yelowStar;
        }
    }
    
    // Use this for initialization
	void Start () {
        
	}

	void FixedUpdate ()
    {
        if (MyConst.isHard)
            return;
        if (isStar == 0)
        {
            time += Time.fixedDeltaTime;
            // Fill is elapsed time over allowed time; for example, 15 s of 30 gives 0.5.
            dt = time / timeForStar;
            if (dt >= 1.0f)
            {
                dt = 1.0f;
                isStar = 1;
                gameUIscr.instance.isStar = false;
                if (MyConst.isSound)
                    aus.Play();
            }
            img.fillAmount = dt;
        }
        if (isStar == 1)
        {
            
            // Scale grows by 0.04 per step until x passes 1.23, then drops by 0.1 per step. The
            // object is destroyed once x reaches zero or below.
            if ((!shag1) && (vec.x < 1.23f))
            {
                vec.x += 0.04f;
                vec.y += 0.04f;
                if (vec.x > 1.23f)
                    shag1 = true;
            }

            if (shag1&&vec.x>0)
            {
                vec.x-=0.100f;
                vec.y-=0.100f;
            }
            if (vec.x <= 0)
            {
                Destroy(gameObject);
                return;
            }

           
                tr.localScale = vec;
        }


	}
    public void setRedStar()
    {
        if (MyConst.isSound)
            aus.Play();
        starImg.color = MyConst.redStar;
    }

    public void winGame()
    {
        isStar = 2;
    }
}

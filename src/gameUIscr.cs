/*
 * Runs the UI inside a level. It sends on-screen left, right and jump presses to HeroScr and
 * handles pause, resume, restart, next level, menu and hero switching, loading scenes where
 * needed. The win sequence saves progress and stars in PlayerPrefs. Awake sets the static instance
 * and may open a rate prompt, and Start may show a video ad once enough ad points have built up
 * from restarts and wins. isStar starts true; hard mode or the star timer clears it, and
 * eventOnTime saves a star only while it is still set.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class gameUIscr : MonoBehaviour {
    public static gameUIscr instance;
    public GameObject pause;
    public GameObject finish;
    Animator anim;
    public GameObject speedUpButton;
    public Color gold;
    [HideInInspector]
    public bool blockControll=false;
    [HideInInspector]
    public bool isPause=false;

    public forStarScr fss;
    [HideInInspector]
    public bool isStar = true;
    public GameObject starY;
    public GameObject backOfStar;
    public GameObject goNextId;

    int ind = 0;

    AudioSource aus;
    public bool isHardTimeScale;
    public GameObject rateMeAsk;
    public bool  isShowCB;

    string  app_id_ac="YOUR_APP_ID";

    void Awake()
    {
        instance = this;
        ind = 0;
       
        anim = GetComponent<Animator>();
        aus = GetComponent<AudioSource>();

        clkSound();

        // The rate prompt opens when levelsForAsk, raised by showWin, is 7, 8 or 9, the level is
        // not 9 and rateMe is still 0. Opening it resets the count to 0.
        if (MyConst.levelsForAsk == 8|| MyConst.levelsForAsk == 9 || MyConst.levelsForAsk == 7)
        {
            if (GameScr.instance.nowLevel!=9)
           if(PlayerPrefs.GetInt("rateMe",0)==0)
            {
                MyConst.levelsForAsk = 0;
                rateMeAsk.SetActive(true);
            }
        }

        if (MyConst.isHard)
            isStar = false;
    }

    public void clkSound()
    {
        if (MyConst.isSound)
        {
            aus.Play();
        }
    }

    public void eventOnTime()
    {
        // The star is saved under the level number as the key, with an h in front in hard mode;
        // for example, hard level 5 writes h5 = 1. showWin reads the same keys to choose the win
        // animation.
        if (isStar)
        {
            getStar();
            if (MyConst.isHard)
                PlayerPrefs.SetInt("h" + GameScr.instance.nowLevel, 1);
            else
            PlayerPrefs.SetInt("" + GameScr.instance.nowLevel, 1);
        }
    }


    public void ventOnTime2()
    {
        if (MyConst.isSound)
        finish.GetComponent<AudioSource>().Play();
        starY.SetActive(true);
        backOfStar.SetActive(true);
    }
    public void ventOnTime3()
    {
        backOfStar.SetActive(false);
    }

    public void switchHero()
    {
        Time.timeScale = 1;
        // Saves the current hero's recording before advancing heroId, which wraps to 0 after the
        // last entry of fgs. It then reloads the scene.
        GameScr.instance.saveNowHMW();
        MemorieForFGS.heroId++;
        if (MemorieForFGS.heroId > (GameScr.instance.fgs.Length-1))
            MemorieForFGS.heroId = 0;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }
    // Use this for initialization
    void Start () {
        // Unlimited mode skips ads. Otherwise, once the points reach the threshold they reset to
        // 0, whether or not a video is ready.
        if (!MyConst.isUnlim)
        if (MyConst.adsPoints >= MyConst.pointForAds)
        {
            MyConst.adsPoints = 0;
            if (Advertisement.IsReady("video"))
                Advertisement.Show("video");
        }
	}
	
	// Update is called once per frame
	void Update () {
	}

    public void dLeft()
    {
        // The first direction or jump press restarts a stopped game, at time scale 2 when
        // isHardTimeScale is set, and this happens before the block check.
        if (GameScr.instance.isStop)
        {
            Time.timeScale =1;
            if (isHardTimeScale)
                Time.timeScale = 2;
            GameScr.instance.isStop = false;
        }
        if(blockControll)
            return;
        HeroScr.instance.downLeft();
    }

    public void uLeft()
    {if (blockControll)
            return;
        HeroScr.instance.upLeft();
    }

    public void dRight()
    {
        if (GameScr.instance.isStop)
        {
            Time.timeScale = 1;
            if (isHardTimeScale)
                Time.timeScale = 2;
            GameScr.instance.isStop = false;
        }
        if (blockControll)
            return;
        HeroScr.instance.downRight();
    }

    public void uRight()
    {if (blockControll)
            return;
        HeroScr.instance.upRight();
    }

    public void dUp()
    {
        if (GameScr.instance.isStop)
        {
            Time.timeScale = 1;
            if (isHardTimeScale)
                Time.timeScale = 2;
            GameScr.instance.isStop = false;
        }
        if (blockControll)
            return;
        HeroScr.instance.downUp();
    }

    public void uUp()
    {
        if (blockControll)
            return;
    }


    public void dStarButton()
    {
        clkSound();
        // Toggles hard mode, then reloads the level through clkRestart.
        if (!MyConst.isHard)
            MyConst.isHard = true;
        else
        MyConst.isHard = false;
        clkRestart();
    
    }

    

    public void showGameOver()
    {
    }

    public void clkPause()
    {
        clkSound();
        // Pausing stops the music. Resuming starts it again only if music is enabled, and
        // GameScr.toPause handles pausing the game itself.
        MusicScr.instance.pause();
        isPause = true;
        pause.SetActive(true);
        GameScr.instance.toPause(true);
    }
    public void clkResume()
    {
        clkSound();
        if (MyConst.isMusic)
            MusicScr.instance.continuePlay();
        isPause = false;
        pause.SetActive(false);
        GameScr.instance.toPause(false);
    }
    public void clkMenu()
    {
        clkSound();
        // Levels with typeOfLevel 1 clear MemorieForFGS before leaving.
        if(GameScr.instance.typeOfLevel==1)
            MemorieForFGS.clearAll();
        Time.timeScale = 1;
        SceneManager.LoadScene(1);
    }
    public void clkRestart()
    {
        // After level adsFrom, each restart adds 0.4 ad points and each win adds 1. For example,
        // three restarts and a win add 2.2.
        if (GameScr.instance.nowLevel > MyConst.adsFrom)
            MyConst.adsPoints+=0.4f;
        clkSound();
      
        Time.timeScale = 1;
        if (GameScr.instance.typeOfLevel == 1)
            MemorieForFGS.clearAll();

        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void clkNext()
    {
        clkSound();
        if (GameScr.instance.typeOfLevel == 1)
            MemorieForFGS.clearAll();
        Time.timeScale = 1;
        // The next level is the next build index.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex+1);
        pause.SetActive(false);
    }

    public void showWin()
    {
        if (PlayerPrefs.GetInt("rateMe", 0) == 0)
            MyConst.levelsForAsk++;
        if (GameScr.instance.nowLevel > MyConst.adsFrom)
            MyConst.adsPoints++;

        if (!MyConst.isHard)
        {
            // Progress moves forward only when the player wins the highest unlocked level;
            // replaying an earlier level leaves the key unchanged. Both keys default to 1.
            if (PlayerPrefs.GetInt("lastLevel", 1) == GameScr.instance.nowLevel)
            {
                PlayerPrefs.SetInt("lastLevel", GameScr.instance.nowLevel + 1);
            }
        }
        else
        {
            if (PlayerPrefs.GetInt("lastHardLevel", 1) == GameScr.instance.nowLevel)
            {
                PlayerPrefs.SetInt("lastHardLevel", GameScr.instance.nowLevel + 1);
            }
        }

        Invoke("playwin", 0.3f);

        // The animation named winScreenShow 1 plays when this level's star key is already 1.
        if (!MyConst.isHard)
        {
            if (PlayerPrefs.GetInt(GameScr.instance.nowLevel.ToString(), 0) == 1)
                anim.Play("winScreenShow 1");
            else
                anim.Play("winScreenShow");
        }
        else
        {
            if (PlayerPrefs.GetInt("h" + GameScr.instance.nowLevel.ToString(), 0) == 1)
                anim.Play("winScreenShow 1");
            else
                anim.Play("winScreenShow");
        }
      
        // Stops the star timer so it cannot run out after the win.
        fss.winGame();

    }

    public void goNextPath()
    {
        Time.timeScale = 1;
        anim.Play("AnimNextId");
    }

    public void switchPath()
    {
        Time.timeScale = 1;
        // Unlike switchHero, this neither saves the recording nor wraps heroId before reloading.
        MemorieForFGS.heroId++;
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);     
    }

    public void playwin()
    {
        if (MyConst.isSound)
            GameScr.instance.playMus(1);
    }

    public void getStar()
    {
        anim.Play("getStar");
    }

    public void setTimerColor(int color_id)
    {
    }

    public void changeButton()
    {
        // The speed-up button is shown at most once per scene load.
        if (isShowCB)
            return;
        isShowCB = true;
        speedUpButton.SetActive(true);
    }

    public void speedDown()
    {
        Time.timeScale = 1;
    }
    public void speedUp()
    {
        clkSound();
        // Disables the button and doubles the time scale, so speed-up can be used once; speedDown
        // sets the scale back to 1.
        speedUpButton.GetComponent<Button>().interactable = false;
        Time.timeScale = 2;
    }
}

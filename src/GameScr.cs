/*
 * Runs one level. Awake freezes time, records the level index and collects start places and finish
 * objects. In type-1 levels it sorts both by id. It starts music and stores hero-count and
 * last-played prefs. PlayerCome overloads count arrivals at finishes, update finish progress and
 * call winGame, which guards against repeat or blocked wins. Other methods reload, load or pause
 * the game, relying on HeroScr.instance and gameUIscr.instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class GameScr : MonoBehaviour {
    public static GameScr instance;
    public int typeOfLevel;
    public GameObject copyOfHero;
    public float startCopyTime=10;
    private float indent =10.7f;
    private float minSecForCopy = 1f;
    int stars = 1;


    /// <summary>
    /// 1 by default; 0 or 2 (set by HeroNotFirst) change which arrival order counts as failure in
    /// PlayerCome.
    /// </summary>
    [HideInInspector]
    public int heroN = 1;

    private GameObject hero;
    private Transform camTr;
    private Transform heroTr;
    private Rigidbody2D heroRb;

    public float timeForStar = 0;

    [HideInInspector]
    public int nowLevel;

    /// <summary>
    /// Starts true with time frozen in Awake; AcseleratorModeScr clears it and restores timeScale.
    /// </summary>
    [HideInInspector]
    public bool isStop=true;

    [HideInInspector]
    public int mode;

    ttStuffScr[] ttObjs;
    ttStuffScr ttObj;

    bool isRun;

    [HideInInspector]
    public float fillTimer;

    [HideInInspector]
    public float thisLevelStartTime;

    [HideInInspector]
    public float timeForCopy;

    private int timeOfGame;

    private int countOfFinishHero=0;

    [HideInInspector]
    public bool cantWin;

    [HideInInspector]
    public float superTimer;

    [HideInInspector]
    public int countOfCopy;

    [HideInInspector]
    public AudioSource aus;

    [HideInInspector]
    public StartPlaceScr[] sps;
    public FinishGOScr[] fgs;
    [HideInInspector]
    public string str = string.Empty;

    [HideInInspector]
    public FinishGOScr[] fgss;

    public GameObject musicBox;

    private AudioSource ausDie;

    void Awake () {

        isStop = true;
        // Time stays frozen until another script sets timeScale back to 1, for example
        // AcseleratorModeScr or toPause(false).
        Time.timeScale=0;


        startTime = Time.time;

        GameStats.state = 2;

        str = string.Empty;
        Application.targetFrameRate = 60;
        instance = this;

        camTr =  Camera.main.transform;
        // Scene build index minus one. loadNextLevel loads nowLevel + 2, the next scene: index 5
        // gives nowLevel 4 and loads 6.
        nowLevel = SceneManager.GetActiveScene().buildIndex-1;
        MyConst.nowLevel = nowLevel;

        ttObjs = FindObjectsOfType<ttStuffScr>();

        countOfFinishHero = 0;

        aus = GetComponent<AudioSource>();

        sps = FindObjectsOfType<StartPlaceScr>();
        fgs = FindObjectsOfType<FinishGOScr>();


        // A music box is only created when none exists, so its instance carries across scene
        // reloads.
        if (MusicScr.instance==null) {
            Instantiate(musicBox);
        }
        if (MyConst.isMusic) {
            MusicScr.instance.playGame();
        }

        // The first child must hold an AudioSource; it plays the death sound.
        ausDie = transform.GetChild(0).GetComponent<AudioSource>();


        // Start places and finishes are reordered so that array index equals id, for two or three
        // objects. Ids [2,0,1]: index 0 is not 0 and index 1 is 0, so swap 0,1 to get [0,2,1].
        // Index 1 is 2, so swap 1,2 to get [0,1,2]. This only works when ids are exactly 0..n-1.
        if (typeOfLevel==1) {

            if (sps.Length==2 && sps[0].id!=0) {
                switchSps(sps,0,1);
            }
            if (sps.Length==3) {
                if (sps[0].id!=0) {
                    if (sps[1].id!=0) {
                        switchSps(sps,0,2);
                    } else {
                        switchSps(sps,0,1);
                    }
                }
                if (sps[1].id!=1) {
                    switchSps(sps,1,2);
                }
            }

            if (fgs.Length==2 && fgs[0].id!=0) {
                switchFgs(fgs,0,1);
            }
            if (fgs.Length==3) {
                if (fgs[0].id!=0) {
                    if (fgs[1].id!=0) {
                        switchFgs(fgs,0,2);
                    } else {
                        switchFgs(fgs,0,1);
                    }
                }
                if (fgs[1].id!=1) {
                    switchFgs(fgs,1,2);
                }
            }



        }

    // The stored hero count defaults to MaxHeroes. winGame and goNextPath write it back to this
    // start value.
    startHeroes = PlayerPrefs.GetInt("heroes",MyConst.MaxHeroes);
    // When below the maximum and no timer is stored, this saves the current Unix time in seconds.
    // With freeLevel at its initial 999, the level index must exceed 999 for this to run.
    if (GameScr.instance.nowLevel>MyConst.freeLevel && startHeroes<MyConst.MaxHeroes && PlayerPrefs.GetInt("heroesTimer",0)==0) {
        System.DateTime epoch = new System.DateTime(1970, 1,1, 0, 0, 0, System.DateTimeKind.Utc);
        int cur_time = (int)(System.DateTime.UtcNow - epoch).TotalSeconds;
        PlayerPrefs.SetInt("heroesTimer",cur_time);
    }

    // Hard and normal modes keep separate last-played levels.
    if (MyConst.isHard) {
            PlayerPrefs.SetInt("playedlastLevelHard",nowLevel);
    } else {
        PlayerPrefs.SetInt("playedlastLevel",nowLevel);
    }

 }//awake



    /// <summary>
    /// In-place swap used by the sorting in Awake.
    /// </summary>
    public void switchSps(StartPlaceScr[] sps_mas,int s1,int s2) {
        StartPlaceScr tmp = sps_mas[s1];
        sps_mas[s1]=sps_mas[s2];
        sps_mas[s2]=tmp;
    }

    public void switchFgs(FinishGOScr[] fgs_mas,int s1,int s2) {
        FinishGOScr tmp = fgs_mas[s1];
        fgs_mas[s1]=fgs_mas[s2];
        fgs_mas[s2]=tmp;
    }

    public void playSoundDie() {
        // The death sound is not restarted while it is still playing.
        if (MyConst.isSound && !ausDie.isPlaying) {
            ausDie.Play();
        }
    }


    void Start() {
        // HeroScr.instance must be set by now, which is why this waits for Start rather than
        // Awake.
        hero = HeroScr.instance.gameObject;
        heroRb = hero.GetComponent<Rigidbody2D>();
        heroTr = hero.GetComponent<Transform>();

        thisLevelStartTime = Time.time;

        lastHeroPos = heroTr.position;

        // A finish of type 2 switches FixedUpdate to tracking the hero's horizontal travel.
        if (fgs[0].type==2) {
            isFgs2 = true;
        }


    }

    public void playMus(int id_n) {
        if (id_n==1) {
        aus.Play();
        }
    }

    /// <summary>
    /// With heroN 2 the hero must arrive before any copy: a copy first means failure, and the
    /// hero's arrival sets heroN to 1. With heroN 0 a hero arrival fails. Arrivals 1 to 3 load the
    /// finish by 1/3, 2/3, 1, and the third calls winGame. Later calls also reach winGame, whose
    /// isWin guard stops repeats.
    /// </summary>
    public void PlayerCome(bool isHero, Vector3 pos_Finish) {
        if (isHero) {
            gameUIscr.instance.changeButton();
            HeroScr.instance.goToFinish(pos_Finish);
            heroCome = true;

            if (heroN == 2) {
                heroN = 1;
            }

            if (heroN == 0) {
                cantWin = true;
                SendMessage("Failure");
            }
        } else {
            if (heroN == 2) {
                cantWin = true;
                SendMessage("Failure");
            }
        }

        countOfFinishHero++;

        if (countOfFinishHero<4) {
            fgs[0].setLoad(countOfFinishHero/3f);
        }

        if (countOfFinishHero>=3) {
            winGame();
        }

    }

    /// <summary>
    /// Type-1 levels only. It counts arrivals at the finish whose id matches the current hero id.
    /// From three on, it wins once every finish reports isFinished. Otherwise, if this is the
    /// hero's own finish and not the last start place, it saves the recorded moves under that id,
    /// moves the UI to the next path and restores the hero count.
    /// </summary>
    public void PlayerCome(bool isHero, Vector3 pos_Finish, int finish_id) {

        if (typeOfLevel!=1) {
            return;
        }

        if (isHero) {
            gameUIscr.instance.changeButton();
            HeroScr.instance.goToFinish(pos_Finish);
            heroCome = true;

            if (heroN == 2) {
                heroN = 1;
            }

            if (heroN == 0) {
                cantWin = true;
                SendMessage("Failure");
            }
        } else {
            if (heroN == 2) {
                cantWin = true;
                SendMessage("Failure");
            }
        }



        //for level TYPE=1
        if (finish_id == HeroScr.instance.id) {
            countOfFinishHero++;
        }

        if (countOfFinishHero>=3) {

            bool ch = true;
            for (int i = 0; i < fgs.Length; i++) {
                if (!fgs[i].GetComponent<FinishGOwithIDscr>().isFinished) {
                    ch = false;
                }
            }

            if (ch) {
                winGame();
                return;
            }

            // sps.Length - 1 is the last id only because Awake sorted sps by id.
            if ((finish_id == HeroScr.instance.id) && (finish_id != (sps.Length - 1))) {
                MemorieForFGS.hmw[finish_id] = sps[finish_id].getHMW();
                gameUIscr.instance.goNextPath();
                PlayerPrefs.SetInt("heroes",startHeroes);
            }

        }


    }

    public void saveNowHMW() {
        // The current hero's recorded moves are kept in the MemorieForFGS table under its id.
        MemorieForFGS.hmw[HeroScr.instance.id] = sps[HeroScr.instance.id].getHMW();
    }


    void Update() {

        // Escape goes to the menu after a win or while paused; otherwise it pauses.
        if (Input.GetKeyDown(KeyCode.Escape)) {
            if (isWin) {
                gameUIscr.instance.clkMenu();
            } else {
                if (!gameUIscr.instance.isPause) {
                    gameUIscr.instance.clkPause();
                } else {
                    gameUIscr.instance.clkMenu();
                }
            }
        }
    }

    private bool isFgs2;
    private Vector3 lastHeroPos;
    float newDist;
    float startTime;

    void FixedUpdate() {
        // Time.deltaTime inside FixedUpdate is the fixed step, so this adds up simulated physics
        // time.
        superTimer+=Time.deltaTime;
        if (isFgs2) {
            if (heroTr!=null) {
                // Absolute x changes are summed: 2 units right then 1 left gives 3, not 1.
                newDist += Mathf.Abs(heroTr.position.x - lastHeroPos.x);
                fgs[0].setLoad2(newDist);
                lastHeroPos = heroTr.position;
            }
        }
    }



    [HideInInspector]
    public int heroesMode;//0-норм, 1-ускор, 2-гравит
    [HideInInspector]
    public bool waitForDeath;

    public int startHeroes;

    public bool heroCome;

    private int counterOfCopy;

    public bool isPause;

    [HideInInspector]
    public bool isWin;

    public bool startFromPlace=true;

    public void killHero() {
        // Reloading reruns Awake, which freezes time again.
        SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
    }

    public void hitHero() {
        killHero();
    }

    public void miniJumpHero() {
        // Keeps horizontal velocity and sets only the vertical part.
        heroRb.velocity = new Vector2(heroRb.velocity.x,MyConst.miniJumpHeroSpeed);
    }

    public void loadNextLevel() {
        SceneManager.LoadScene(nowLevel+2);
    }

    public void loadLevel(int thisLevelToLoad) {
        SceneManager.LoadScene(thisLevelToLoad);
    }

    public HeroMoveWriter getHMW(int id_of_sps) {
        return sps[id_of_sps].getHMW();
    }

    public void toPause(bool pause_stat) {
        isPause = pause_stat;
        if (isPause) {
            Time.timeScale = 0;
        } else {
            Time.timeScale = 1;
        }
    }


    public void winGame() {

        // A failure sets cantWin, so a later third arrival can't win.
        if (cantWin) {
            return;
        }

        if (isWin) {
            return;
        }
        isWin = true;
        Time.timeScale = 1;

        // The hero count is written back to its start value, so a win leaves it where the level
        // began unless unlimited mode is on.
        if (!MyConst.isUnlim) {
            PlayerPrefs.SetInt("heroes",startHeroes);
        }

        gameUIscr.instance.showWin();




    }

    public void GameOver() {
        gameUIscr.instance.blockControll = true;
        HeroScr.instance.killMe();
    }

    public void openFGS() {
        fgs[0].openSkull();
    }



}//class

/*
 * Handles the level's interface. On-screen buttons and the A, D and W keys call into
 * W2HeroScr.instance, and Escape pauses and then leaves. Other buttons pause, resume, restart, go
 * on or go back by reloading scenes. It also asks for a rating, shows a video ad once enough
 * points have built up, stores progress and the star, and plays the win screen.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class W2GameUIScr : MonoBehaviour {
	public static W2GameUIScr instance;

	private GameObject pause, finish, rateMeAsk;

	private Animator anim;
	private AudioSource aus;

	private bool isStar = true;
	/// <summary>
	/// Subtracted from nowLevel to get the level number saved under w2lastLevel and
	/// w2lastHardLevel.
	/// </summary>
	private int wdel = 49;
	private bool isPause;
	private bool blockControll;

	public int freezState;

	private bool isWin;

	void Awake () {
		instance = this;
		anim = GetComponent<Animator>();
		aus = GetComponent<AudioSource>();
		
		rateMeAsk = transform.Find("RateMeAsk").gameObject;
		pause = transform.Find("pause_block").gameObject;
		finish = transform.Find("finish").gameObject;

		clkSound();
	
		MyConst.nowLevel = SceneManager.GetActiveScene().buildIndex - 1;
		// The rating prompt appears when the counter, raised on each win while unrated, is 7, 8 or
		// 9, except on level 9; showing it resets the counter to 0.
		if (MyConst.levelsForAsk == 8 || MyConst.levelsForAsk == 9 || MyConst.levelsForAsk == 7) {
			if (MyConst.nowLevel != 9 && PlayerPrefs.GetInt("rateMe", 0) == 0) {
				MyConst.levelsForAsk = 0;
				rateMeAsk.SetActive(true);
			}
		}

		if (MyConst.isHard) {
			isStar = false;
		}
	}

	void Start () {
		if (!MyConst.isUnlim) {
			// adsPoints grows by 1 per win and 0.4 per restart, so one win and three restarts give
			// 2.2. Reaching pointForAds spends all points and shows a video if one is ready.
			if (MyConst.adsPoints >= MyConst.pointForAds) {
				MyConst.adsPoints = 0f;

				if (Advertisement.IsReady("video"))
				{
					Advertisement.Show("video");
				}
			}

		}
	}

	private int pressedButton;

	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			// After a win, Escape goes to the menu. Otherwise the first press pauses, and a second
			// press leaves for the menu rather than resuming.
			if (isWin) {
				clkMenu();
			}
			else {
				if (!isPause) {
					clkPause();
				}
				else {
					clkMenu();
				}
			}
		}
		keyboardControl();
	}

	public void clkSound() {
		if (MyConst.isSound) {
			aus.Play();
		}
	}

	public void eventOnTime() {
		// The star key is the level number, prefixed with h in hard mode; showWin reads the same
		// key to choose its win animation.
		if (isStar) {
			if (MyConst.isHard) {
				PlayerPrefs.SetInt("h" + MyConst.nowLevel.ToString(), 1);
			}
			else {
				PlayerPrefs.SetInt(MyConst.nowLevel.ToString(), 1);
			}
		}
	}

	public void ventOnTime2() {
		finish.GetComponent<AudioSource>().Play();
	}

	public void ventOnTime3() {
	}

	public void dLeft() {
		if (W2HeroScr.instance == null) {
			return;
		}

		// pressedButton remembers a held direction so checkPress can apply it again, and releasing
		// sets it back to 0.
		pressedButton = 1;
		// The first press ends the start pause set up by W2GameScr, even while the hero is not yet
		// active.
		if (W2GameScr.instance.isStop) {
			Time.timeScale = 1;
			W2GameScr.instance.isStop = false;
		}

		if (blockControll || W2GameScr.instance.heroNotActive) {
			return;
		}
		W2HeroScr.instance.downLeft();
	}

	public void uLeft() {
		if (W2HeroScr.instance == null) {
			return;
		}

		pressedButton = 0;
		if (blockControll || W2GameScr.instance.heroNotActive) {
			return;
		}
		W2HeroScr.instance.upLeft();
	}

	public void dRight() {
		if (W2HeroScr.instance == null) {
			return;
		}

		pressedButton = 2;
		if (W2GameScr.instance.isStop) {
			Time.timeScale = 1;
			W2GameScr.instance.isStop = false;
		}

		if (blockControll || W2GameScr.instance.heroNotActive) {
			return;
		}
		W2HeroScr.instance.downRight();
	}

	public void uRight() {
		if (W2HeroScr.instance == null) {
			return;
		}

		pressedButton = 0;
		if (blockControll || W2GameScr.instance.heroNotActive) {
			return;
		}
		W2HeroScr.instance.upRight();
	}

	public void dUp() {
		if (W2HeroScr.instance == null) {
			return;
		}

		if (W2GameScr.instance.isStop) {
			Time.timeScale = 1;
			W2GameScr.instance.isStop = false;
		}

		if (blockControll || W2GameScr.instance.heroNotActive) {
			return;
		}
		W2HeroScr.instance.downUp();
	}

	public void uUp() {
		if (W2HeroScr.instance == null) {
			return;
		}
		if (blockControll || W2GameScr.instance.heroNotActive) {
			return;
		}
	}


	public void dStarButton() {
		
		clkSound();
		// Toggles hard mode and restarts the level in the new mode.
		if (!MyConst.isHard) {
			MyConst.isHard = true;
		}
		else {
			MyConst.isHard = false;
		}
		clkRestart();
	}

	public void showGameOver() {

		
	}

	public void clkPause() {
		clkSound();
		if (MusicScr.instance != null) {
			MusicScr.instance.pause();
		}
		isPause = true;
		pause.SetActive(true);
		Time.timeScale = 0;
	}

	public void clkResume() {
		clkSound();
		if (MyConst.isMusic && MusicScr.instance != null) {
			MusicScr.instance.continuePlay();
		}
		isPause = false;
		pause.SetActive(false);
		Time.timeScale = 1;
	}

	public void clkMenu() {
		clkSound();
		W2StartPlaceScr.clearAll();
		Time.timeScale = 1;
		SceneManager.LoadScene(1);
	}

	public void clkRestart() {
		MyConst.adsPoints += 0.4f;
		clkSound();
		W2StartPlaceScr.clearAll();
		Time.timeScale = 1;
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	public void clkNext() {
		clkSound();
		W2StartPlaceScr.clearAll();
		Time.timeScale = 1;
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + 1);
		pause.SetActive(false);
	}

	public void clkGoBack() {
		// In hard mode with freezState 1, this records move 11, which copies replay by freezing in
		// place, at the hero's elapsed time. Unlike clkRestart, this reload skips clearAll.
		if (freezState == 1) {
			if (MyConst.isHard) {
				if (W2HeroScr.instance != null) {
					W2StartPlaceScr.getHMW().addStep(11, Time.time - W2HeroScr.instance.startTime);
				}
			}
		}

		clkSound();
		Time.timeScale = 1;
		SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex);
	}

	public void checkPress() {
		if (pressedButton == 1) {
			dLeft();
		}
		if (pressedButton == 2) {
			dRight();
		}
	}


	public void showWin() {
		isWin = true;
		if (PlayerPrefs.GetInt("rateMe", 0) == 0) {
			MyConst.levelsForAsk++;
		}
		MyConst.adsPoints++;
		if (!MyConst.isHard) {
			// Progress advances only when the saved value equals this level. With wdel 49, winning
			// level 55 moves a saved 6 to 7, while replaying an earlier level changes nothing.
			if (PlayerPrefs.GetInt("w2lastLevel", 1) == MyConst.nowLevel - wdel) {
				PlayerPrefs.SetInt("w2lastLevel", MyConst.nowLevel + 1 - wdel);
			}
		}
		else {
			if (PlayerPrefs.GetInt("w2lastHardLevel", 1) == MyConst.nowLevel - wdel) {
				PlayerPrefs.SetInt("w2lastHardLevel", MyConst.nowLevel + 1 - wdel);
			}
		}

		// Invoke counts scaled time, and winGame has already set timeScale to 1.
		Invoke("playwin", 0.3f);
		if (!MyConst.isHard) {
			// A star that was already earned selects the winScreenShow 1 variant.
			if (PlayerPrefs.GetInt(MyConst.nowLevel.ToString(), 0) == 1) {
				anim.Play("winScreenShow 1");
			}
			else {
				anim.Play("winScreenShow");

			}
		}
		else {
			if (PlayerPrefs.GetInt("h" + MyConst.nowLevel.ToString(), 0) == 1) {
				anim.Play("winScreenShow 1");
			}
			else {
				anim.Play("winScreenShow");
			}
		}
		
	}

	public void playwin() {
		if (MyConst.isSound) {
			W2GameScr.instance.GetComponent<AudioSource>().Play();
		}
	}
	

	public void keyboardControl() {
		// Key presses mirror the on-screen buttons, and only A and D have release handling.
		if (Input.GetKeyDown(KeyCode.A)) {
			if (W2GameScr.instance.isStop) {
				Time.timeScale = 1;
				W2GameScr.instance.isStop = false;
			}
			dLeft();
		}
		if (Input.GetKeyDown(KeyCode.D)) {
			if (W2GameScr.instance.isStop) {
				Time.timeScale = 1;
				W2GameScr.instance.isStop = false;
			}
			dRight();
		}
		if (Input.GetKeyDown(KeyCode.W)) {
			if (W2GameScr.instance.isStop) {
				Time.timeScale = 1;
				W2GameScr.instance.isStop = false;
			}
			dUp();
		}

		if (Input.GetKeyUp(KeyCode.A)) {
			uLeft();
		}
		if (Input.GetKeyUp(KeyCode.D)) {
			uRight();
		}
	}
}

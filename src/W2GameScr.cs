/*
 * Holds scene-wide game state behind a static instance. Awake sets up the start pause or hides the
 * hero, saves the level being played and starts music. winGame ends the level once, restores time
 * and hands over to W2GameUIScr.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class W2GameScr : MonoBehaviour {
	public static W2GameScr instance;

	[HideInInspector]
	public bool isStop = true;
	[HideInInspector]
	public bool heroNotActive;
	[HideInInspector]
	public bool waitForDeath;
	[HideInInspector]
	public int startHeroes;
	[HideInInspector]
	public int countOfCopy;
	public int mode;

	private AudioSource ausDie;
	public bool testHard;

	[HideInInspector]
	public bool heroCome;
	
	[HideInInspector]
	public bool cantWin;

	[HideInInspector]
	public bool isWin;

	void Awake () {
		instance = this;
		
		if (testHard) {
			MyConst.isHard = true;
		}

		// With isClear, time stays frozen until the first input clears isStop; otherwise
		// heroNotActive blocks the input handlers.
		if (W2StartPlaceScr.isClear) {
			isStop = true;
			Time.timeScale = 0;
		}
		else {
			heroNotActive = true;
		}

		GameStats.state = 3;
		ausDie = transform.GetChild(0).GetComponent<AudioSource>();
		
		if (MyConst.isHard) {
			PlayerPrefs.SetInt("playedlastLevelHard", SceneManager.GetActiveScene().buildIndex - 1);
		}
		else {
			PlayerPrefs.SetInt("playedlastLevel", SceneManager.GetActiveScene().buildIndex - 1);
		}

		if (MyConst.isMusic) {
			MusicScr.instance.playGame();
		}
	}

	public void PlayerCome(bool isHero, Vector3 pos_Finish) {
		winGame();
	}

	public void winGame() {
		// cantWin and isWin together make winGame act at most once.
		if (cantWin) {
			return;
		}

		if (isWin) {
			return;
		}

		isWin = true;
		Time.timeScale = 1;

		if (!MyConst.isUnlim) {
			PlayerPrefs.SetInt("heroes", startHeroes);
		}
		W2GameUIScr.instance.showWin();
	}


	public void playSoundDie() {
		if (MyConst.isSound) {
			// The death sound is skipped while it is already playing, so deaths at the same moment
			// do not stack it.
			if (!ausDie.isPlaying) {
				ausDie.Play();
			}
		}
	}

}

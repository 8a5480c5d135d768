/*
 * Drives the main menu. Awake publishes the instance, loads the sound, music, star and unlock
 * state from PlayerPrefs into MyConst, creates the lists that switch and level buttons register
 * into, and shows either the normal or the hard object set. Click handlers swap the active panels,
 * load scenes or rewrite saved progress, and clkSwitch restyles everything after the hard flag
 * changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class menuScr : MonoBehaviour {

	public static menuScr instance;

	public GameObject menuGO, optionsGO, menuUI, shopGO;
	public GameObject starsCounter;

	public GameObject bonusClicker;

	public GameObject[] levelsGOs;

	public GameObject world2;

	public tranUItext[] trui;

	public GameObject bUnlim;

	[HideInInspector]
	public AudioSource aus;
	public AudioSource ausDie;

	public GameObject[] normStaf;
	public GameObject[] hardStuff;

	List<SwitchButtonScr> masOfSBS;
	List<LevelButtonScr> masOfLBS;

	HeroesCounterScr hcs;

	void Awake () {
	
		instance = this;

		GameStats.state = 1;

		aus = GetComponent<AudioSource> ();

		// Missing keys default to 1, so sound and music start enabled.
		if (PlayerPrefs.GetInt ("music", 1) == 1) {
			MyConst.isMusic = true;
		} else {
			MyConst.isMusic = false;
		}

		if (PlayerPrefs.GetInt ("sound", 1) == 1) {
			MyConst.isSound = true;
		} else {
			MyConst.isSound = false;
		}

		int i = 0;
		// A star counts where the key, the level index as a string, holds 1; hard stars use the
		// same index with an "h" prefix.
		for (int j = 0; j < MyConst.maxLevel; j++) {
			if (PlayerPrefs.GetInt (j.ToString (), 0) == 1) {
				i++;
			}
		}
		MyConst.starCount = i;

		i = 0;
		for (int j = 0; j < MyConst.maxLevel; j++) 
			if (PlayerPrefs.GetInt ("h" + j.ToString (), 0) == 1) 
				i++;
		
		MyConst.hardStarCount = i;
			

		hcs = FindObjectOfType<HeroesCounterScr> ();

		masOfSBS = new List<SwitchButtonScr> ();
		masOfLBS = new List<LevelButtonScr> ();

		if (MyConst.isHard) {
			MyConst.boardClr = MyConst.myRed;
			MyConst.boardClr = MyConst.myRedText;
		}
		foreach (GameObject go in hardStuff)
			go.SetActive (MyConst.isHard);
		foreach (GameObject go in normStaf)
			go.SetActive (!MyConst.isHard);

		// A saved flag of 1 shows the second world and the bonus and hides the purchase button.
		if (PlayerPrefs.GetInt ("unlim", 0) == 1) {
			checkUnlim ();
		}

		if (MyConst.isMusic) {
			MusicScr.instance.playMenu ();
		}
	}

	void Start(){
		// isLoad is static, so lastLast is reset only on the first menu load of a session.
		if (!GameStats.isLoad) {
			GameStats.isLoad = true;
			
			GameStats.lastLast = 1;
		}
	}

	// Update is called once per frame
	void Update () {

		// The back key quits from the main panel and returns to it from any other panel.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			if (menuGO.activeSelf)
				Application.Quit ();
			else
				clkBack ();
		}

	}

	public void checkUnlim(){

		bUnlim.SetActive (false);
		world2.SetActive (true);
		bonusClicker.SetActive (true);

		MyConst.isUnlim = true;
	}

	/// <summary>
	/// Removes the menu heroes, sets the board and star colours for the current mode, toggles the
	/// hard and normal sets, then repaints each registered switch button and refreshes each level
	/// button. It runs after the flag has been flipped.
	/// </summary>
	public void clkSwitch(){

		MenuHeroScr[] masMHS = FindObjectsOfType<MenuHeroScr>();
		foreach (MenuHeroScr mhs in masMHS)
			mhs.killMe ();

		if (!MyConst.isHard) {//blue
			MyConst.boardClr = MyConst.myBlue;
			MyConst.starClr = MyConst.star_onLevelButton_1;
			for (int i = 0; i < hardStuff.Length; i++)
				hardStuff [i].SetActive (false);

			for (int i = 0; i < normStaf.Length; i++)
				normStaf [i].SetActive (true);


		} else {//red
			MyConst.boardClr = MyConst.myRed;
			MyConst.starClr = MyConst.star_onLevelButton_3;
			for (int i = 0; i < hardStuff.Length; i++)
				hardStuff [i].SetActive (true);

			for (int i = 0; i < normStaf.Length; i++)
				normStaf [i].SetActive (false);
		}

		foreach (SwitchButtonScr sbs in masOfSBS)
			sbs.doSwitch ();

		foreach (LevelButtonScr lbs in masOfLBS)
			lbs.refresh ();
	}

	public void addToSBS(SwitchButtonScr new_sbs){
		masOfSBS.Add (new_sbs);
	}

	public void addToLBS(LevelButtonScr new_lbs){
		masOfLBS.Add (new_lbs);
	}

	public void clkShop(){
		if (MyConst.isSound)
			aus.Play ();
		
		shopGO.SetActive (true);
		menuGO.SetActive (false);

		starsCounter.SetActive (false);
	}

	public void clkStart(){

		// Resumes at the last played level for the current mode, treating 0 as level 1; the scene
		// index is the level plus one, so level 1 loads scene 2.
		int bufLevel = 0;
		if (MyConst.isHard) 
			bufLevel = PlayerPrefs.GetInt ("playedlastLevelHard", 0);
		else
			bufLevel = PlayerPrefs.GetInt ("playedlastLevel", 0);

		if (bufLevel == 0)
			bufLevel = 1;

		SceneManager.LoadScene (bufLevel + 1);
	}

	public void clkLevels(){
		if (MyConst.isSound)
			aus.Play ();

		levelsGOs [0].SetActive (true);
		menuGO.SetActive (false);
	}

	public void clkOptions(){
		if (MyConst.isSound)
			aus.Play ();

		optionsGO.SetActive (true);
		menuGO.SetActive (false);
		starsCounter.SetActive (false);
	}

	public void playSoundDie(){
		ausDie.Play ();
	}

	/// <summary>
	/// Hides every level page, the options and the shop, then shows the main panel.
	/// </summary>
	public void clkBack(){
		if (MyConst.isSound)
			aus.Play ();

		menuGO.SetActive (true);
		for(int i = 0; i < levelsGOs.Length; i++)
		levelsGOs [i].SetActive (false);

		optionsGO.SetActive (false);
		shopGO.SetActive (false);
		starsCounter.SetActive (true);
	}

	public void clkLevel2(){
		if (MyConst.isSound) {
			aus.Play ();
		}

		levelsGOs [1].SetActive (true);
		menuGO.SetActive (false);
	}

	/// <summary>
	/// Writes fixed progress values, zeroes star keys 0..99 in both modes, then reloads scene 0.
	/// </summary>
	public void clkErase(){
		PlayerPrefs.SetInt ("lastLevel", 24);
		PlayerPrefs.SetInt ("lastHardLevel", 1);
		PlayerPrefs.SetInt ("hw", 0);

		for (int i = 0; i < 100; i++) {
			PlayerPrefs.SetInt (i+"", 0);
		}

		for (int i = 0; i < 100; i++) {
			PlayerPrefs.SetInt ("h"+i, 0);
		}

		PlayerPrefs.SetInt ("heroes", 0);

		SceneManager.LoadScene (0);
	}

	/// <summary>
	/// Marks keys 0..39 in both modes as starred, writes fixed level values, clears the last played
	/// levels and reloads scene 0.
	/// </summary>
	public void clkOpen(){
		PlayerPrefs.SetInt ("lastLevel", 48);
		PlayerPrefs.SetInt ("lastHardLevel", 48);
		PlayerPrefs.SetString ("lang", "false");

		PlayerPrefs.SetInt ("playedlastLevelHard", 0);
		PlayerPrefs.SetInt ("playedlastLevel", 0);

		for (int i = 0; i < 40; i++) {
			PlayerPrefs.SetInt (i+"", 1);
		}

		for (int i = 0; i < 40; i++) {
			PlayerPrefs.SetInt ("h"+i, 1);
		}

		SceneManager.LoadScene (0);
	}

	public void changeHard(){
		MyConst.isHard = !MyConst.isHard;
	}

	/// <summary>
	/// Advances the language, refreshes each translated text, then saves the choice.
	/// </summary>
	public void clkChangeLang(){
		if (MyConst.isSound)
			aus.Play ();

		LangScr.nextLang ();

		for (int i = 0; i < trui.Length; i++)
			trui [i].refresh ();

		PlayerPrefs.SetString ("lang", LangScr.getLang ());
	}

	public void clkByeUnlim(){
		if (MyConst.isSound)
			aus.Play ();
	}

	public void clkRateMe(){
		if (MyConst.isSound)
			aus.Play ();

		PlayerPrefs.SetInt("rateMe", 1 );

		Application.OpenURL("market://details?id=com.example.looper");
	}

	/// <summary>
	/// Scene 50 is the music level; SoundButtonScr checks for that index to resume playback.
	/// </summary>
	public void clkMusicLevel(){
		if (MyConst.isSound)
			aus.Play ();

		SceneManager.LoadScene (50);
	}

	/// <summary>
	/// Saves the flag and applies it at once, so the menu updates without a reload.
	/// </summary>
	public void byeUnlim(){
		PlayerPrefs.SetInt ("unlim", 1);

		MyConst.isUnlim = true;
		checkUnlim ();
	}

	public void showAds(){
	}

}

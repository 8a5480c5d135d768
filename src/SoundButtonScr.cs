using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

#if UNITY_IOS 
using UnityEngine.iOS;
#endif

public class SoundButtonScr : MonoBehaviour {

	public Sprite On;
	public Sprite Off;
	public bool isSound;

	Image img;

	public AudioSource sClick;

	int l = 1;


	void Awake () {
		img = transform.GetChild(1).GetComponent<Image>();
	}

	void OnEnable(){
		if (isSound) {
			if (MyConst.isSound && l != 1) {
				img.sprite = On;
				l = 1;
			}
			if (!MyConst.isSound && l != 0) {
				img.sprite = Off;
				l = 0;
			}
		}
		else {
			if (MyConst.isMusic && l != 1) {
				img.sprite = On;
				l = 1;
			}
			if (!MyConst.isMusic && l != 0) {
				img.sprite = Off;
				l = 0;
			}
		}
	}
	
	public void click(){
		if (l == 1) {
			if (MyConst.isSound)
				sClick.Play ();
			l = 0;
			if (isSound) {
				MyConst.isSound = false;
				PlayerPrefs.SetInt ("sound", 0);
			} else {
				MyConst.isMusic = false;
				PlayerPrefs.SetInt ("music", 0);
				MusicScr.instance.stop();
			}
			img.sprite = Off;
		} else {
			l = 1;
			img.sprite = On;
			if (isSound) {
				MyConst.isSound = true;
				PlayerPrefs.SetInt ("sound", 1);
			} else {
				MyConst.isMusic = true;
				PlayerPrefs.SetInt ("music", 1);

				if(SceneManager.GetActiveScene().buildIndex == 1)
					MusicScr.instance.playMenu();
				else
				if(SceneManager.GetActiveScene().buildIndex == 50)
					MusicScr.instance.continuePlay();
				else
					MusicScr.instance.playGame();
			}
		}
	}
}

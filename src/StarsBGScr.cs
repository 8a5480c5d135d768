/*
 * Each click plays a short background animation and the sound; every fourteenth click instead
 * plays a second animation and ignores clicks for two seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class StarsBGScr : MonoBehaviour {

	Image img;
	int i;
	int state;

	Animator anim;

	bool block;

	// Use this for initialization
	void Awake () {
		img = GetComponent<Image>();
		anim = GetComponent<Animator>();
	}
	
	void FixedUpdate () {
	}

	public void onClick(){
		if (block)
			return;

		anim.Play ("AnimOfBG");

		i++;
		if (i > 13) {
			i = 0;
			anim.Play ("AnimOfBG2");
			block = true;
			// The method is looked up by its name string, so renaming unblock would leave clicks
			// blocked for good.
			Invoke ("unblock", 2.0f);
		} else {
			if (MyConst.isSound)
				GetComponent<AudioSource> ().Play ();
			state = 1;
		}
	}

	public void unblock(){
		block = false;
	}
}

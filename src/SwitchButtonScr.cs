/*
 * Registers with the menu on Awake so that mode switches reach it, then paints its border images
 * and optional text in the current board colour. On a switch it either plays an animation or
 * repaints.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwitchButtonScr : MonoBehaviour {

	bool isBlue = true;
	public Image[] bord;
	public Text text;

	float spd = 1.0f;
	bool isAdd;

	RectTransform rtr;

	int state;

	public bool isAnim;

	float ang;

	// Use this for initialization
	void Awake () {
		if (!isAdd) {
			isAdd = true;
			// menuScr's Awake must have run first, because the instance and its list are created
			// there.
			menuScr.instance.addToSBS (this);
		}
		rtr = GetComponent<RectTransform> ();

		doSwitchInAnim ();
	}
	
	void FixedUpdate () {
		if (state == 0)
			return;
		if (state == 1) {
			print ("S");
		}
	}

	public void doSwitch(){
		if (isAnim) {
			GetComponent<Animator> ().Play ("AnimOfB");
		} else {
			for (int i = 0; i < bord.Length; i++)
				bord [i].color = MyConst.boardClr;

			if(text != null)
				text.color = MyConst.boardClr;
		}
	}

	public void doSwitchInAnim(){
		for (int i = 0; i < bord.Length; i++)
			bord [i].color = MyConst.boardClr;
		
		if(text != null)
			text.color = MyConst.boardClr;
	}

	public void doZero(){
		GetComponent<RectTransform> ().Rotate(0, 0, 100);
	}
}

/*
 * Shows the normal or hard star total once at Start, chosen by isHard.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarCounterTextScr : MonoBehaviour {

	public bool isHard;

	void Start () {

		if (!isHard) {
			GetComponent<Text> ().text = MyConst.starCount.ToString ();
		} else {
			GetComponent<Text> ().text = MyConst.hardStarCount.ToString ();
		}

	}
}

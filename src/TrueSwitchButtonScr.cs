/*
 * Toggles between normal and hard modes. A click flips the shared hard flag, swaps which of the
 * two star images is enlarged, slides a third image to the matching side, then asks the menu to
 * restyle itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrueSwitchButtonScr : MonoBehaviour {

	Image img1, star1, star2;

	/// <summary>
	/// In hard mode the first star gets scale2, the second scale1 and the image pos1 (x -105);
	/// normal mode swaps the scales and uses pos2 (x 105).
	/// </summary>
	Vector3 scale1 = new Vector3(2.05f, 2.05f, 1f), scale2 = new Vector3(1.7f, 1.7f, 1f), pos1 = new Vector3(-105f,
		                                                                                                        0,
		                                                                                                        0), pos2 = new Vector3 (105f, 0, 0);
	// Use this for initialization
	void Awake () {

		star1 = transform.GetChild (1).GetComponent<Image> ();
		star2 = transform.GetChild (2).GetComponent<Image> ();

		img1 = transform.GetChild (3).GetComponent<Image> ();

		// Brings the visuals in line with the current mode before any click.
		setHard (MyConst.isHard);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void clkSwitch(){
		if (MyConst.isSound) 
			menuScr.instance.aus.Play ();
		
		MyConst.isHard = !MyConst.isHard;

		setHard (MyConst.isHard);

		menuScr.instance.clkSwitch ();
	}

	public void setHard(bool isHard){

		if (isHard) {
			star1.rectTransform.localScale = scale2;
			star2.rectTransform.localScale = scale1;
			img1.rectTransform.localPosition = pos1;
		} else {
			star1.rectTransform.localScale = scale1;
			star2.rectTransform.localScale = scale2;
			img1.rectTransform.localPosition = pos2;
		}
	}
}

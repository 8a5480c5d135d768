/*
 * Pages a horizontally scrolling level panel by swipe or by arrow buttons. st holds the page index
 * as zero or negative, the target x is st times 1920, and while block is set Update slides the
 * panel toward that target at 3000 units per second before it reads input again.
 */
using UnityEngine.UI;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.SocialPlatforms;

public class levelSceen : MonoBehaviour {

	/// <summary>
	/// w4 is one page width and w2 is half of it.
	/// </summary>
	float w2 = 960, w4 = 1920, speed = 3000, dx = 100;
	float xx;
	Vector3 mv;
	Vector3 vec, vec2;

	public int lastPage = 4, secretPage = 1;

	Transform rt;

	public GameObject bLeft, bRight;
	bool block;
	bool flag;
	float st;
	int got;

	public Font font;
	 
	// Use this for initialization
	void Start () {

		rt = transform.GetChild (0).GetComponent<RectTransform>();

		vec = rt.localPosition;
		vec2 = rt.localPosition;

		rt.localPosition = vec;

		vec = transform.GetChild (0).localPosition;
		vec.x = 0;
	}
	
	// Update is called once per frame
	void Update () {

		if (lastPage == 0)
			return;

		if (block) {

			// got 0 snaps back to the current page from either side, 1 slides left and 2 slides
			// right; each move stops at the target and clears block.
			if (got == 0) {
				if (vec.x < st * w4) {
					flag = true;
					vec.x += speed * Time.deltaTime;
				} else {
					flag = false;
					vec.x -= speed * Time.deltaTime;
				}
				if (flag) {
					if (vec.x > st * w4) {
						vec.x = st * w4;
						block = false;
					}
				} else if (vec.x < st * w4) {
					vec.x = st * w4;
					block = false;
				}
				rt.localPosition = vec;
			}

			if (got == 1) {
				vec.x -= speed * Time.deltaTime;
				if (vec.x < st * w4) {
					vec.x = st * w4;
					block = false;
				}
				rt.localPosition = vec;
			}

			if (got == 2) {
				vec.x += speed * Time.deltaTime;
				if (vec.x > st * w4) {
					vec.x = st * w4;
					block = false;
				}
				rt.localPosition = vec;
			}
			
		}

		if (block)
			return;

		mv = Input.mousePosition;

		if (Input.GetMouseButtonDown (0))
			xx = mv.x;

		if (Input.GetMouseButton (0)) {

			if (Mathf.Abs (xx - mv.x) < 20f)
				return;
			
			// The panel follows the finger from the page's rest position; on page -1, dragging 200
			// left gives x -2120.
			vec.x = st * w2 * 2f - (xx - mv.x);

			if (st == 0 && vec.x > 0) {
				vec.x = st * w4;
				return;
			}
			// Past the last page, secret pages included, the panel can't be dragged further left.
			if (st == -lastPage - secretPage && xx > mv.x) {
				vec.x = st * w4;
				return;
			}
				
			rt.localPosition = vec;
		}

		if (Input.GetMouseButtonUp (0)) {

			// A left swipe over 300 turns to the next page, but moving from the last normal page
			// into the secret pages needs over 700; a shorter swipe there snaps back.
			if (xx - mv.x > 300) {
				if (st == -lastPage - secretPage)
					return;
				if (st == -lastPage) {
					if (xx - mv.x > 700) {
						got = 1;
						st -= 1;
						block = true;
					} else {
						got = 0;
						vec = rt.localPosition;
						block = true;
						return;
					}
				} else {
					got = 1;
					st -= 1;

					if (st == -1) {
						bLeft.SetActive(true);
					}

					if(st == -lastPage)
						bRight.SetActive(false);
				}
			} else if (xx - mv.x < -300) {
				if (st == 0)
					return;
				got = 2;
				st += 1;

				if (st == -lastPage + 1)
					bRight.SetActive (true);

				if (st == 0)
					bLeft.SetActive (false);

			} else {
				// Tiny drags and pushes against an edge end here; any other short drag snaps back
				// to the current page.
				if (st == 0 && xx < mv.x)
					return;
				
				if (st == -lastPage-secretPage && xx > mv.x)
					return;

				if (Mathf.Abs (xx - mv.x) < 20f)
					return;

				got = 0;
				vec = rt.localPosition;
			}

			block = true;
		}
	}

	public void clkLeft(){
		if (st == 0)
			return;
		if (MyConst.isSound)
			menuScr.instance.aus.Play ();
		got = 2;
		st += 1;
		block = true;
		if (st == -lastPage + 1)
			bRight.SetActive (true);
		if (st == 0)
			bLeft.SetActive (false);
	}

	public void clkRight(){
		// The arrows stop at the last normal page, so the secret pages can only be reached by
		// swiping.
		if (st == -lastPage)
			return;
		if (MyConst.isSound)
			menuScr.instance.aus.Play ();
		got = 1;
		st -= 1;
		block = true;
		if (st == -1)
			bLeft.SetActive (true);
		if(st == -lastPage)
			bRight.SetActive (false);
	}
}

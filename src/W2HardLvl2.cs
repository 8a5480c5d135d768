/*
 * Moves the hero through fixed poses with gravity off. It advances only when left, right and up
 * are pressed in that order, and the cycle then starts again at left.
 */
using UnityEngine;

public class W2HardLvl2 : MonoBehaviour {
	public Vector3[] poses;
	private int state = 0;
	private GameObject hero;
	private int id;

	void Start () {
		hero = W2HeroScr.instance.gameObject;
		hero.GetComponent<Rigidbody2D>().gravityScale = 0;
	}
	
	void Update () {
		
	}

	public void dLeft() {
		if (Time.timeScale == 0) {
			Time.timeScale = 1;
		}
		if (state == 0) {
			goNext();
		}
	}

	public void dRight() {
		if (state == 1) {
			goNext();
		}
	}

	public void dUp() {
		if (state == 2) {
			goNext();
			state = 0;
		}
	}

	public void goNext() {
		state++;
		if (id < poses.Length) {
			hero.transform.position = poses[id];
		}
		id++;
	}
}

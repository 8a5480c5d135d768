/*
 * Fires bullets on a timer, with an optional one-off first delay, and squashes child 0's sprite
 * width after each shot before restoring it. Each bullet starts at the cannon with its speed and z
 * angle and ignores the cannon's collider.
 */
using UnityEngine;

public class CannonScr : MonoBehaviour {
	public float cd;
	public float timeDelay;
	public float bulletSpeed = 7;
	public GameObject bullet;
	private AudioSource aus;

	private float timer = 0;
	private Transform tr;
	private SpriteRenderer sr;
	private Vector2 vec;
	private float spd = 0.1f;
	private int state = 0;

	void Awake(){
		tr = this.transform;
		sr = this.transform.GetChild (0).GetComponent<SpriteRenderer> ();

		// With a GameScr, cd 0 means one startCopyTime and any other cd divides it: startCopyTime
		// 2 and cd 4 give a shot every 0.5 s. Without one, cd 0 becomes 1 s.
		if (GameScr.instance != null) {
			if (cd == 0) {
				cd = GameScr.instance.startCopyTime;
			} else {
				cd = GameScr.instance.startCopyTime / cd;
			}
		} else {
			if (cd == 0) {
				cd = 1;
			}
		}


		aus = this.GetComponent<AudioSource> ();
		vec = new Vector2 (1f, 1f);
	}

	// Use this for initialization
	void Start () {
		if (timeDelay == 0) {
			Invoke ("shoot", 0.05f);
		}
	}

	void FixedUpdate () {
		if (state != 0) {
			if (state == 1) {
				vec.x -= spd;
				if (vec.x < 0.8f) {
					state = 2;
					vec.x = 0.8f;
					spd = 0.02f;
				}
			}

			if (state == 2) {
				vec.x += spd;
				if (vec.x > 1) {
					state = 0;
					vec.x = 1;
				}
			}

			sr.size = vec;
		}
		timer += Time.fixedDeltaTime;

		// While timeDelay is nonzero the regular cycle is skipped; the first shot comes after
		// timeDelay, then the delay is cleared.
		if (timeDelay != 0) {
			if (timer > timeDelay) {
				timer = 0;
				timeDelay = 0;
				shoot ();
			} else {
				return;
			}
		}

		if (timer > cd) {
			shoot ();
			timer = 0;
		}
	}

	public void shoot(){

		if (MyConst.isSound) {
			aus.Play ();
		}
		state = 1;
		GameObject bul = Instantiate (bullet, tr.position, Quaternion.identity);
		bul.GetComponent<BulletScr> ().speed = bulletSpeed;
		bul.GetComponent<BulletScr> ().setSpeed (tr.eulerAngles.z);
		bul.transform.rotation = tr.rotation;

		Physics2D.IgnoreCollision(this.GetComponent<Collider2D>(), bul.GetComponent<Collider2D>());
	}
}

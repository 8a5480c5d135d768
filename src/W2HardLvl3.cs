/*
 * A clicked collider drives a group of DoSmthOnScr objects. Pressing undoes them and releasing
 * redoes them, or the reverse when revert is set, with a click sound on press.
 */
using UnityEngine;

public class W2HardLvl3 : MonoBehaviour {
	public DoSmthOnScr[] dson;
	public bool revert;
	private AudioSource aus;

	void Awake() {
		aus = GetComponent<AudioSource>();
	}

	private void OnMouseDown() {
		if (MyConst.isSound) {
			aus.Play();
		}
		if (revert) {
			foreach (DoSmthOnScr i in dson) {
				i.doThis();
			}
		}
		else {
			foreach (DoSmthOnScr i in dson) {
				i.undoThis();
			}
		}		
	}

	private void OnMouseUp() {
		if (!revert) {
			foreach (DoSmthOnScr i in dson) {
				i.doThis();
			}
		}
		else {
			foreach (DoSmthOnScr i in dson) {
				i.undoThis();
			}
		}
	}

	void Update () {
		
	}
}

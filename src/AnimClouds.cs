/*
 * Each physics tick moves the object right by a random per-object step, jumping back to x -18 once
 * it reaches x 18.
 */
using UnityEngine;

public class AnimClouds : MonoBehaviour {
	
	float start, end, speed;

	Transform tr;
	Vector3 vec;
	
	void Awake () {
		tr = transform;

		vec = tr.position;

		start = -18;
		end = 18;

		speed = Random.Range (0.0015f, 0.008f);
	}

	void FixedUpdate () {
		
		if (tr.position.x < end) {
			vec.x += speed;
			tr.position = vec;
		} else {
			vec.x = start;
			tr.position = vec;
		}
	}
}

/*
 * Keeps the camera on the hero each LateUpdate. It adds a horizontal shift and subtracts a
 * vertical one, then clamps each axis to its min/max pair. It keeps the camera's own z. Start
 * takes the target from HeroScr.instance.
 */
using UnityEngine;

public class CameraFollowScr : MonoBehaviour {

	[HideInInspector]
	public Transform target;
	public static CameraFollowScr instance;
	Transform tr;
	Vector3 vec,newVec;
	float camZ;
	float moveSpeed;
	public Vector2 shift;

	public Vector2 minMaxX, minMaxY = new Vector2(3,  3);

	// Use this for initialization
	void Awake () {
		instance=this;
		tr = transform;
		camZ = tr.position.z;
		vec = tr.position;
		vec.z = camZ;
	}

	void Start() {
		target = HeroScr.instance.transform;
	}

	void LateUpdate () {

		// Equal bounds on both axes mean a fixed camera. With the field initializers minMaxX is
		// (0,0) and minMaxY is (3,3), so the camera stays put until something like
		// CameraNotMoveScr or CameraOnHeroScr sets wider ranges.
		if (minMaxX.x==minMaxX.y && minMaxY.x==minMaxY.y) {
			return;
		}

		if (target==null) {
			return;
		}

		vec = target.position;
		vec.z = camZ;
		vec.x += shift.x;
		vec.x = Mathf.Clamp(vec.x,minMaxX.x,minMaxX.y);
		// Subtracted, so shift.y = -1 places the camera 1 unit above the target before clamping.
		vec.y -= shift.y;
		vec.y = Mathf.Clamp(vec.y,minMaxY.x,minMaxY.y);
		tr.position = vec;

	}
}

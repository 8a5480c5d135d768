/*
 * A menu marker that publishes itself as the static instance, caches its first and third children,
 * and fades in a reveal: setLoad drives both the hero sprite alpha and a material cutoff from one
 * progress value.
 */
using UnityEngine;

public class MenuStartPlaceScr : MonoBehaviour {

	public static MenuStartPlaceScr instance;

	public int type;

	Transform tr;
	Transform trOfBlack;
	MeshRenderer mr;

	public SpriteRenderer[] heroPics;

	Color clr;

	Vector3 v1, v2;

	float startY;

	void Awake(){
		instance = this;
		tr = transform;

		if(type == 1)
			GetComponent<SpriteRenderer>().color = MyConst.red_1;

		trOfBlack = transform.GetChild(0);

		v1 = new Vector3(1.0f, 1.0f, 1.0f);

		v2 = trOfBlack.localPosition;

		mr = transform.GetChild(2).GetComponent<MeshRenderer>();

		startY = v2.y;
	}

	void Start () {
		
	}
	
	void FixedUpdate () {
	}

	/// <summary>
	/// Clamps load to 0..1; at 0.5 the sprites get alpha 0.25 and _Cutoff becomes 0.501, and at
	/// full load _Cutoff is 0.001.
	/// </summary>
	public void setLoad(float load){
		if (load < 0.0f)
			load = 0.0f;
		if (load > 1.0f)
			load = 1.0f;

		for (int i = 0; i < heroPics.Length; i++) {
			clr = heroPics [i].color;
			clr.a = load/2.0f;
			heroPics [i].color = clr;
		}

		mr.material.SetFloat ("_Cutoff", 1.0f-load+0.001f);
	}
}

/*
 * Spawn point that replays earlier attempts: the static hmws list keeps one HeroMoveWriter per
 * recording, and every startCopyTime a W2CopyScr copy is spawned with the next id until one exists
 * per recording, after which the live hero is activated. heroPics alpha and the material's _Cutoff
 * show progress toward the next spawn.
 */
using UnityEngine;
using System.Collections.Generic;

public class W2StartPlaceScr : MonoBehaviour {
	public static int heroId = 0;

	public static W2StartPlaceScr instance;
	private int copyId;
	public static bool isClear = true;
	public GameObject heroCopy;
	[HideInInspector]
	public Vector3 myPos;
	public float hardTime;
	[HideInInspector]
	public float timeForCopy = 0;
	public float startCopyTime = 1f;
	protected int countOfCopy = 0;
	public int type;
	public static List<HeroMoveWriter> hmws = new List<HeroMoveWriter>();
	protected Transform tr;
	protected Transform trOfBlack;
	protected float fillTimer;
	protected int counterOfHeroes = 50;
	protected MeshRenderer mr;
	public int hardType = -1;
	protected AudioSource aus;

	public SpriteRenderer[] heroPics;
	protected Color clr;

	protected float myTimer = 0;

	public bool isMove = false;

	protected GameObject textGO;
	protected TextMesh txtOfHeroes;
	public int id;

	public bool nowUnlim = false;

	private int countAtStart = 0;

	void Awake(){
		if (MyConst.isUnlim) {
			nowUnlim = true;
		}
		instance = this;
		tr = this.transform;
		trOfBlack = this.transform.GetChild (0);
		if (hardType >= 0) {
			if (MyConst.isHard) {
				type = hardType;
			}
		}
		aus = this.GetComponent<AudioSource> ();
		mr = this.transform.GetChild (2).GetComponent<MeshRenderer> ();

		myPos = this.transform.position;

		// Copy 0 spawns here when isClear is false, and copyId then becomes 1 either way.
		// countAtStart fixes how many copies this scene spawns.
		if (!isClear) {
			GameObject go = Instantiate (heroCopy, 
				new Vector3 (myPos.x, myPos.y, 0), 
				Quaternion.identity);
			go.GetComponent<W2CopyScr> ().setId (copyId);
			go.GetComponent<W2CopyScr> ().startTime = Time.time;
		}

		countAtStart = hmws.Count;

		copyId++;
	}

	void FixedUpdate () {
		myTimer += Time.deltaTime;
		fillTimer += Time.fixedDeltaTime;
		// Progress is fillTimer / startCopyTime, pushed only while under 2; setLoad clamps it to
		// 1, so it holds full for one more interval.
		if (fillTimer / startCopyTime < 2f) {
			setLoad (fillTimer / startCopyTime);
		}

		// When all recorded copies exist, the inactive hero is activated once and the fill
		// restarts; myTimer is not reset, so later steps pass through without effect.
		if (myTimer > startCopyTime) {
			if(copyId >= countAtStart){
				if (W2HeroScr.instance != null) {
					if (!W2HeroScr.instance.gameObject.activeSelf) {
						W2HeroScr.instance.startTime = Time.time;
						W2HeroScr.instance.gameObject.SetActive (true);
						W2GameScr.instance.heroNotActive = false;
						fillTimer = 0;

						W2GameUIScr.instance.checkPress ();
					}
				}
			} else {
				myTimer = 0;
				GameObject go = Instantiate (heroCopy, 
					new Vector3 (myPos.x, myPos.y, 0), 
					Quaternion.identity);
				go.GetComponent<W2CopyScr> ().setId (copyId);
				go.GetComponent<W2CopyScr> ().startTime = Time.time;
				copyId++;
				fillTimer = 0;
			}
		}
	}

	public static void addHMW(){
		isClear = false;
		hmws.Add (new HeroMoveWriter ());
	}

	/// <summary>
	/// Latest recording; throws if hmws is empty.
	/// </summary>
	public static HeroMoveWriter getHMW(){
		return hmws [hmws.Count - 1];
	}

	public static HeroMoveWriter getHMW(int hmw_id){
		return hmws [hmw_id];
	}

	public static void clearAll(){
		heroId = 0;
		isClear = true;
		while (hmws.Count != 0) {
			hmws.RemoveAt (0);
		}
	}

	/// <summary>
	/// Picture alpha reaches at most 1/1.5, about 0.67, and _Cutoff falls from about 1 to 0.001 as
	/// load grows; nothing updates when counterOfHeroes is 0 or less and nowUnlim is false.
	/// </summary>
	public void setLoad(float load){
		if (load < 0) {
			load = 0;
		}
		if (load > 1) {
			load = 1;
		}

		if (counterOfHeroes <= 0 && !nowUnlim) {
			return;
		}

		for (int i = 0; i < heroPics.Length; i++) {
			clr = heroPics [i].color;
			clr.a = load / 1.5f;
			heroPics [i].color = clr;
		}
		mr.material.SetFloat ("_Cutoff", 1 - load + 0.001f);
	}
}

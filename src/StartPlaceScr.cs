using UnityEngine;

/// <summary>
/// World-1 start place: holds the run the hero records from here and, once the level runs, fills
/// its portal over GameScr's startCopyTime and spawns a copy that replays that run.
/// </summary>
public class StartPlaceScr : MonoBehaviour {
    public static StartPlaceScr instance;
    public int id;
    public int type;
    public SpriteRenderer[] heroPics;
    [HideInInspector]
    public float timeForCopy;

    HeroMoveWriter hmw;
    MeshRenderer mr;
    Color clr;
    float fillTimer;

    /// <summary>
    /// On type-1 levels a run kept in MemorieForFGS from an earlier path is replayed again.
    /// </summary>
    void Awake() {
        instance = this;
        mr = transform.GetChild(2).GetComponent<MeshRenderer>();
        if (GameScr.instance.typeOfLevel == 1 && MemorieForFGS.hmw[id] != null) {
            hmw = MemorieForFGS.hmw[id];
        } else {
            hmw = new HeroMoveWriter();
        }
    }

    public HeroMoveWriter getHMW() {
        return hmw;
    }

    /// <summary>
    /// Runs only while time runs, so a frozen level spawns nothing; only a place with a run to
    /// replay spawns.
    /// </summary>
    void FixedUpdate() {
        if (id != HeroScr.instance.id && MemorieForFGS.hmw[id] == null) {
            return;
        }
        fillTimer += Time.deltaTime;
        setLoad(fillTimer / GameScr.instance.startCopyTime);
        // The 0.001 margin stops float rounding from putting the spawn one tick late.
        if (fillTimer + 0.001f >= GameScr.instance.startCopyTime) {
            fillTimer = 0;
            timeForCopy = Time.time;
            GameObject go = Instantiate(GameScr.instance.copyOfHero, new Vector3(transform.position.x, transform.position.y, 0), Quaternion.identity);
            go.GetComponent<HeroCopyScr>().setId(id);
        }
    }

    /// <summary>
    /// Same fill as MenuStartPlaceScr.setLoad: hero pictures fade up to half opacity and the cutoff
    /// falls from about 1 to 0.001.
    /// </summary>
    public void setLoad(float load) {
        if (load < 0) {
            load = 0;
        }
        if (load > 1) {
            load = 1;
        }
        for (int i = 0; i < heroPics.Length; i++) {
            clr = heroPics[i].color;
            clr.a = load / 2f;
            heroPics[i].color = clr;
        }
        mr.material.SetFloat("_Cutoff", 1 - load + 0.001f);
    }
}

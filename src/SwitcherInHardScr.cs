using UnityEngine;

/// <summary>
/// In hard mode, turns off toDisable first, then turns on toEnable, so an object in both lists ends
/// up active.
/// </summary>
public class SwitcherInHardScr : HardScr {

    public GameObject[] toDisable; public GameObject[] toEnable;

	// Use this for initialization
	void Start () {
	
	}

    public override void DoHard()
    {
        foreach (GameObject go in toDisable)
        {
            go.SetActive(false);
        }

       
        foreach (GameObject go in toEnable)
        {
            go.SetActive(true);
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}

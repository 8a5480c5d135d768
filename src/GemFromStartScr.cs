using UnityEngine;

/// <summary>
/// Turns on the shine and lets this unit pass through the given blocks from the start.
/// </summary>
public class GemFromStartScr : MonoBehaviour {
    public Collider2D[] blocks;
    void Start () {
        GetComponent<UnitScr>().SetShine(true,blocks, true);
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}

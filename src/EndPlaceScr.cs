using UnityEngine;

/// <summary>
/// Placeholder component with no behaviour.
/// </summary>
public class EndPlaceScr : MonoBehaviour {
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

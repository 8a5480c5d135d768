using UnityEngine;

/// <summary>
/// Holds a countdown value for the editor; it has no behaviour here.
/// </summary>
public class ChangeStartCD : MonoBehaviour {

    // Start is called before the first frame update
    public float newTime=3;
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }
}

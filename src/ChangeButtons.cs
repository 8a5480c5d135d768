using UnityEngine;

/// <summary>
/// In hard mode it hides the first set of buttons and shows the second.
/// </summary>
public class ChangeButtons : HardScr {
    public GameObject b1;
    public GameObject b2;
    public GameObject b3;
    public GameObject bb1;
    public GameObject bb2;
    public GameObject bb3;
    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }

    public override void DoHard() {
        b1.SetActive(false);
        b2.SetActive(false);
        b3.SetActive(false);

        bb1.SetActive(true);
        bb2.SetActive(true);
        bb3.SetActive(true);
    }

    void clickFunc() {

    }


}

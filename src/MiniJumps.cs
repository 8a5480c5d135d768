using UnityEngine;

/// <summary>
/// In hard mode it lowers the jump power.
/// </summary>
public class MiniJumps : HardScr {
    // Start is called before the first frame update
    public float newPower=8;

    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }

    public override void DoHard() {
        MyConst.jumpPower = newPower;
    }

    /// <summary>
    /// Puts the global default back so the lower power does not carry over to the next level.
    /// </summary>
    void OnDestroy() {
        MyConst.jumpPower = 10.7f;
    }
}

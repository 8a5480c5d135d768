/*
 * In hard mode, switches heroes to mode 2 and has the hero reapply its setup.
 */
using UnityEngine;

public class GravityHardScr : HardScr {
    public override void DoHard() {
        GameScr.instance.heroesMode = 2;
        HeroScr.instance.doOnEnable();
    }

    void OnDestroy() {
    }
}

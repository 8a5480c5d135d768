/*
 * Shared helper on heroes and hero copies. It toggles the shine child (child 1), can make the root
 * collider and child 0's collider pass through given blocks, and sends speed changes to the
 * matching script. Awake treats an object without HeroCopyScr as the hero.
 */
using UnityEngine;

public class UnitScr : MonoBehaviour {
    GameObject shine;
    public int state;
    bool isHero;
    HeroCopyScr hcs;
    HeroScr hs;
    Collider2D cold;
    Collider2D cold2;
    void Awake() {
        cold = GetComponent<Collider2D>();
        cold2 = gameObject.transform.GetChild(0).gameObject.GetComponent<Collider2D>();
        shine = transform.GetChild(1).gameObject;
        hcs = GetComponent<HeroCopyScr>();
        if (hcs == null) {
            hs = GetComponent<HeroScr>();
            isHero = true;
        }
    }
    /// <summary>
    /// Turning shine on sets state 1, turning it off leaves state as it is; ignore false restores
    /// contact with the blocks.
    /// </summary>
    public void SetShine(bool set_shine, Collider2D[] blocks, bool ignore = true) {
        shine.SetActive(set_shine);
        if (set_shine) {
            state = 1;
        }
        foreach (Collider2D col in blocks) {
            Physics2D.IgnoreCollision(cold, col, ignore);
            Physics2D.IgnoreCollision(cold2, col, ignore);
        }
    }
    public void SetShine(bool set_shine) {
        shine.SetActive(set_shine);
    }

    public void setSpeed(float new_speed) {
        if (isHero) {
            hs.mySpeed = new_speed;
        }
        else {
            hcs.mySpeed = new_speed;
        }
    }
}

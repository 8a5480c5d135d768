/*
 * Kills players that collide with this object. With GameScr present, the player named hero ends
 * the game through GameOver and any other player is removed through HeroCopyScr.destroyMe2.
 * Without GameScr the same split uses W2HeroMainScr.destroyMePls.
 */
using UnityEngine;

public class KillScr : MonoBehaviour {
    GameObject go;
    void Awake() {
    }

    void OnCollisionEnter2D(Collision2D other) {
        // Unity still sends collision messages to disabled scripts, so this check is what makes
        // disabling the component stop kills.
        if (!enabled) {
            return;
        }
        go = other.gameObject;
        if (go.tag == "Player") {
            if (GameScr.instance != null) {
                if (go.name == "hero") {
                    GameScr.instance.GameOver();
                    // Against the main hero, a killer not tagged Ground is destroyed too and needs
                    // a HeroCopyScr.
                    if (tag != "Ground") {
                        GetComponent<HeroCopyScr>().destroyMe2();
                    }
                }
                else {
                    // Against another player, the killer dies as well whenever it has a
                    // HeroCopyScr, whatever its tag.
                    if (GetComponent<HeroCopyScr>() != null) {
                        GetComponent<HeroCopyScr>().destroyMe2();
                    } 
                    go.GetComponent<HeroCopyScr>().destroyMe2();
                }
            } else {
                if (go.name == "hero") {
                    go.GetComponent<W2HeroMainScr>().destroyMePls();
                    if (tag != "Ground") {
                        GetComponent<W2HeroMainScr>().destroyMePls();
                    }
                } else {
                    if (GetComponent<W2HeroMainScr>() != null) {
                        GetComponent<W2HeroMainScr>().destroyMePls();
                    }
                    go.GetComponent<W2HeroMainScr>().destroyMePls();
                }
            }
        }
    }
}

/*
 * Finish spot variant that accepts only players whose HeroMain id equals its own id. Each accepted
 * arrival raises countOfHero and sets the fill target to count over 3, and the third arrival sets
 * isFinished. Arrivals reach GameScr together with the id.
 */
using UnityEngine;

public class FinishGOwithIDscr : FinishGOScr {
    public bool isFinished;
    protected int countOfHero;
    public override void doOnAwake() {
        if(id == 1) {
            // id 1 tints the entry child with a fixed color.
            transform.GetChild(1).GetComponent<SpriteRenderer>().color = new Color(212/255f, 145/255f, 219/255f);
        }
    }
    public override void doOnStart () {
        
	}

    void OnTriggerStay2D(Collider2D other) {
        // The tag check comes first, so HeroMain is looked up only on Player objects; players with
        // another id pass through with no effect.
        if (other.gameObject.tag == "Player" && other.gameObject.GetComponent<HeroMain>().id == id) {
            if (!firstCome && type != 2) {
                firstCome = true;
            }
            if (!other.gameObject.GetComponent<MeFinishedScr>().isFinish) {
                if (type == 2 || type == 3) {
                    if (!canFinish) { return; }
                }
                animOfEnter = 1;
                other.gameObject.GetComponent<MeFinishedScr>().isFinish = true;
                if (other.gameObject.name == "hero") {
                    countOfHero++;
                    // Example: arrivals 1, 2 and 3 set targets 1/3, 2/3 and 1; a fourth or later
                    // arrival still counts but leaves the fill at 1.
                    if (countOfHero < 4) {
                        setLoad(countOfHero / 3f);
                    }
                    if (countOfHero >= 3) { isFinished = true; }
                    GameScr.instance.PlayerCome(true, transform.position,id);
                }
                else {
                    countOfHero++;
                    if (countOfHero < 4) {
                        setLoad(countOfHero / 3f);
                    }
                    if (countOfHero >= 3) { isFinished = true; }
                    GameScr.instance.PlayerCome(false, transform.position,id);
                    other.gameObject.GetComponent<HeroCopyScr>().goToFinish(transform.position);
                }

                if (myp < 0.85f) {
                    myp += 0.1f;
                }
                aus.pitch = myp;
                if (MyConst.isSound) {
                    aus.Play();
                }

            }
        }

    }
}

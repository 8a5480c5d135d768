/*
 * Runs the menu's demo loop. Awake records a fixed script of timed moves into a HeroMoveWriter,
 * and from Start a hero copy is spawned at the MenuStartPlaceScr position every startCopyTime
 * seconds, each copy replaying that shared script. Every frame the progress toward the next spawn
 * is reported to MenuStartPlaceScr. Heroes and finish points reach the script and the copy counter
 * through the static instance.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class MenuBGscr : MonoBehaviour
{

    /// <summary>
    /// Set in Awake, so other objects can read it from their Start.
    /// </summary>
    public static MenuBGscr instance;

    public HeroMoveWriter hmw;

    public GameObject copyOfHero;

    public float startCopyTime;

    public float fillTimer;

    public int countOfCopy;

    // Use this for initialization
    void Awake()
    {

        instance = this;

        hmw = new HeroMoveWriter();

        setHMW();

    }

    // Use this for initialization
    void Start()
    {

        Invoke("spawnHero", startCopyTime);

    }

    // Update is called once per frame
    void Update()
    {

        fillTimer += Time.deltaTime;

        // Rises from 0 toward 1 between spawns and resets on each spawn; once spawning stops it
        // keeps growing past 1.
        MenuStartPlaceScr.instance.setLoad(fillTimer / startCopyTime);

    }

    void spawnHero()
    {

        // Returning here ends the Invoke chain for good, since only spawnHero reschedules itself.
        if(countOfCopy > 30)
        {
            return;
        }

        fillTimer = 0f;

        Vector3 v1 = MenuStartPlaceScr.instance.transform.position;
        // Z is zeroed so the copy lies in the 2D play plane rather than at the marker's depth.
        v1.z = 0f;

        Instantiate(copyOfHero, v1, Quaternion.identity);

        Invoke("spawnHero", startCopyTime);

    }

    public HeroMoveWriter getHMW()
    {
        return hmw;
    }

    /// <summary>
    /// Both arguments are ignored; only the copy counter is decremented.
    /// </summary>
    public void PlayerCome(bool isHero, Vector3 pos_Finish)
    {
        countOfCopy--;
    }

    /// <summary>
    /// Each step pairs a move id from 1 to 5, as MenuHeroScr.doMove maps them, with a time in
    /// seconds from the hero's start; the times ascend.
    /// </summary>
    void setHMW()
    {

        hmw.addStep(3, 1.121537f);
        hmw.addStep(4, 2.419155f);
        hmw.addStep(1, 3.671028f);
        hmw.addStep(2, 4.297676f);
        hmw.addStep(1, 5.242348f);
        hmw.addStep(5, 5.46323f);
        hmw.addStep(2, 5.928366f);
        hmw.addStep(1, 6.100482f);
        hmw.addStep(2, 6.272029f);
        hmw.addStep(1, 9.34059f);
        hmw.addStep(2, 12.10271f);
        hmw.addStep(3, 12.16899f);
        hmw.addStep(4, 13.10703f);
        hmw.addStep(5, 14.76873f);
        hmw.addStep(3, 14.7853f);
        hmw.addStep(4, 15.53707f);
        hmw.addStep(1, 15.62647f);
        hmw.addStep(2, 15.98693f);
        hmw.addStep(3, 16.42628f);
        hmw.addStep(4, 16.53201f);
        hmw.addStep(3, 16.96838f);
        hmw.addStep(4, 17.13405f);
        hmw.addStep(5, 17.22449f);
        hmw.addStep(1, 17.48521f);
        hmw.addStep(2, 17.74073f);
        hmw.addStep(5, 18.36219f);
        hmw.addStep(3, 18.46727f);
        hmw.addStep(4, 18.8465f);
        hmw.addStep(3, 18.92042f);
        hmw.addStep(4, 19.00325f);
        hmw.addStep(3, 19.14457f);
        hmw.addStep(4, 19.29946f);
        hmw.addStep(5, 19.70798f);
        hmw.addStep(3, 19.91228f);
        hmw.addStep(4, 20.60674f);

    }


}

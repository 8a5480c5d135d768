/*
 * Shows a series of help panels, one more per click. The helper is hidden in hard mode or when
 * MyConst.helps already lists the current level. Reaching the end adds the level to that list, so
 * the help does not show again.
 */
using UnityEngine;

public class helpAppearScr : MonoBehaviour {

    int i=0;
    public GameObject[] gos;
	// Use this for initialization
	void Awake () {
        if (MyConst.isHard)
        {
            gameObject.SetActive(false);
            return;
        }
        foreach(int g in MyConst.helps)
       if(g==MyConst.nowLevel)
        gameObject.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void click()
    {
        i++;
        if (i >= gos.Length)
        {
            gameObject.SetActive(false);
            MyConst.helps.Add(MyConst.nowLevel);
            return;
        }
        // Click i hides panel i-1 and shows panel i; the click after the last panel closes the
        // helper instead.
        gos[i - 1].SetActive(false);
        gos[i].SetActive(true);
        gameUIscr.instance.clkSound();
    }
}

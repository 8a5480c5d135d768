using UnityEngine;

/// <summary>
/// In hard mode it sets GameScr's heroN rule: 0 forbids the hero going in and 2 makes the hero go
/// in first.
/// </summary>
public class HeroNotFirst : HardScr {
	
	public GameObject dis;
	public GameObject enab;
	
	//0-не идет первым
	//1 - катается по минам туда-сюда
	//2 - кладет мину и бежит на финиш
	//(выполняется слово Failure)
	public int heroN = 1;
	
	public AudioSource aus;
	
	public override void DoHard() {
        if (heroN==0) {
            GameScr.instance.heroN = 0;
        }
        if (heroN==2) {
            GameScr.instance.heroN = 2;
        }
	}
	
	/// <summary>
	/// GameScr fails a level with SendMessage("Failure") on its own object, so this runs only if it
	/// sits on that object.
	/// </summary>
	public void Failure() {
	//можно сыграть
	if (MyConst.isSound) {
	    aus.Play();
	}
	dis.SetActive(false);
	enab.SetActive(true);
	}
}

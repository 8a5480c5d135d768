using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene 0: applies the saved language, makes the music box once, then opens the menu.
/// </summary>
public class BootScr : MonoBehaviour {
    public GameObject musicBox;

    void Awake() {
        // "false" (set by clkOpen) or no saved value keeps the default English.
        string lang = PlayerPrefs.GetString("lang", "false");
        if (lang != "false") {
            LangScr.setLang(lang);
        }
        if (MusicScr.instance == null) {
            Instantiate(musicBox);
        }
        SceneManager.LoadScene(1);
    }
}

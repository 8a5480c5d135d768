/*
 * Fills a UI Text with the translated string for its id on wake. When colorId is 0, it colours the
 * text red-toned in hard mode and dark blue otherwise. refresh reloads only the string, for use
 * after a language change.
 */
using UnityEngine;
using UnityEngine.UI;

public class tranUItext : MonoBehaviour {

    public int id;
    public int colorId;

    void Awake() {
        // The Text component must be on the same object; LangScr loads English if no language was
        // set.
        GetComponent<Text>().text = LangScr.getText(id);

        // Other colorId values keep the colour set on the component.
        if (colorId == 0 ) {
            if (MyConst.isHard) {
                GetComponent<Text>().color = new Color(175f/255f,65f/255f,61f/255f,1f);
            } else {
                GetComponent<Text>().color = new Color(42f/255f,49f/255f,99f/255f,1f);
            }
        }
    }

    public void refresh() {
        GetComponent<Text>().text = LangScr.getText(id);
    }
}

/*
 * Shows a sequence of localized texts. Awake shows the first at once, and texts[i] appears when
 * the running total of elapsed time reaches times[i]. Example: times 0, 2 and 5 show the second
 * text at 2 seconds and the third at 5.
 */
using UnityEngine;

public class TextTimerScr : MonoBehaviour {
    public int[] texts;
    public float[] times;

    int i;
    TextMesh txt;
    float realTime;
    bool flag;
    void Awake() {
        txt = GetComponent<TextMesh>();
        setText();
    }
    public void setText() {
        txt.text = LangScr.getText(texts[i]);
        i++;
        if (i >= texts.Length) {
            flag = true;
        }
    }
    void Update() {
        if (flag) { return; }
        realTime += Time.deltaTime;
        if (realTime >= times[i]) {
            setText();
        }
    }
}

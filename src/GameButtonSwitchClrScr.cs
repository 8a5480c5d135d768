/*
 * Tints the Image on the child at index place, red in hard mode and blue otherwise, only once in
 * Awake, so a later mode change does not repaint it.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class GameButtonSwitchClrScr : MonoBehaviour
{

    public int place = 1;

    // Use this for initialization
    void Awake()
    {

        Image img = transform.GetChild(place).GetComponent<Image>();

        if (MyConst.isHard)
        {

            img.color = MyConst.myRed;

        }
        else
        {

            img.color = MyConst.myBlue;

        }

    }

}

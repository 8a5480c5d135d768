/*
 * Sets up one level-select button. It takes its level number from the object name when id is 0,
 * colours its star from saved completion, and makes the button interactable only when the saved
 * unlock counter for its world and mode reaches it. It registers with menuScr.instance so refresh
 * can reapply that lock later. A click loads the scene at build index id + 1.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Purchasing;

public class LevelButtonScr : MonoBehaviour
{

    /// <summary>
    /// Offset subtracted from id for world w2, so level 50 there compares as 1 against that world's
    /// unlock counter.
    /// </summary>
    int wdel = 0;

    public string worldId = "";

    public int id;

    Text txt;
    Image star;
    Image shine;

    // Use this for initialization
    void Start()
    {

    }

    private void Awake()
    {

        if (id == 0)
        {
            // With id 0 the object name must be an integer, since int.Parse throws on anything
            // else.
            id = int.Parse(gameObject.name);
        }

        if (worldId == "w2")
        {
            wdel = 49;
        }

        GetComponent<Button>().onClick.AddListener(() => { clickFunc(); });

        // Children 1, 3 and 4 must hold a Text, an Image and an Image in that order.
        txt = transform.GetChild(1).GetComponent<Text>();
        shine = transform.GetChild(3).GetComponent<Image>();
        star = transform.GetChild(4).GetComponent<Image>();

        txt.text = gameObject.name;

        if (MyConst.isHard)
        {

            // On an active object OnEnable runs right after Awake and replaces this star colour
            // with its own mode-specific lookup.
            if (PlayerPrefs.GetInt(id.ToString(), 0) == 1)
            {
                star.color = MyConst.starClr;
            }
            else
            {
                star.color = MyConst.place_type_0;
            }

        }
        else
        {

            if (PlayerPrefs.GetInt(id.ToString(), 0) == 1)
            {
                star.color = MyConst.starClr;
            }
            else
            {
                star.color = MyConst.place_type_0;
            }

        }

        if (MyConst.isHard)
        {

            // The counter defaults to 1, so each world's first level starts open; in w2 with a
            // saved 3, ids 50 to 52 are interactable and 53 is not.
            if (PlayerPrefs.GetInt(worldId + "lastHardLevel", 1) >= id - wdel)//>= а не >               если что
            {
                txt.color = MyConst.myRedText;
                GetComponent<Button>().interactable = true;
                shine.color = MyConst.boardClr;
            }
            else
            {
                txt.color = new Color(100f / 255f, 100f / 255f, 100f / 255f);
                GetComponent<Button>().interactable = false;
                shine.color = MyConst.star_bg_onLevelButton_2;
            }

        }
        else
        {

            if (PlayerPrefs.GetInt(worldId + "lastLevel", 1) >= id - wdel)//>= а не >               если что
            {
                txt.color = new Color(90f / 255f, 82f / 255f, 137f / 255f);
                GetComponent<Button>().interactable = true;
                shine.color = MyConst.boardClr;
            }
            else
            {
                txt.color = new Color(100f / 255f, 100f / 255f, 100f / 255f);
                GetComponent<Button>().interactable = false;
                shine.color = MyConst.star_bg_onLevelButton_2;
            }

        }

        // Registration happens in Awake, so menuScr.instance must be set before this button wakes.
        menuScr.instance.addToLBS(this);

    }

    private void OnEnable()
    {

        if (MyConst.isHard)
        {

            // Hard completion is stored under "h" plus id and normal completion under id alone,
            // each as 1 when done.
            if (PlayerPrefs.GetInt("h" + id.ToString(), 0) == 1)
            {
                star.color = MyConst.starClr;
            }
            else
            {
                star.color = MyConst.star_onLevelButton_2;
            }

        }
        else
        {

            if (PlayerPrefs.GetInt(id.ToString(), 0) == 1)
            {
                star.color = MyConst.starClr;
            }
            else
            {
                star.color = MyConst.star_onLevelButton_2;
            }

        }

    }

    /// <summary>
    /// Recomputes only interactability, not colours, with the same world and mode keys as Awake.
    /// </summary>
    public void refresh()
    {

        if (MyConst.isHard)
        {

            if (PlayerPrefs.GetInt(worldId + "lastHardLevel", 1) >= id - wdel)//>= а не >               если что
            {
                GetComponent<Button>().interactable = true;
            }
            else
            {
                GetComponent<Button>().interactable = false;
            }

        }
        else
        {

            if (PlayerPrefs.GetInt(worldId + "lastLevel", 1) >= id - wdel)//>= а не >               если что
            {
                GetComponent<Button>().interactable = true;
            }
            else
            {
                GetComponent<Button>().interactable = false;
            }

        }

    }

    public void clickFunc()
    {

        // Level id 1 loads build index 2; ids are used as-is here, without the w2 offset.
        SceneManager.LoadScene(id + 1);
    }

    // Update is called once per frame
    void Update()
    {

    }

}

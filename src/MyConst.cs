/*
 * Static settings and helpers shared across scenes. They include fixed colours, game flags and
 * limits, and small distance functions. Colours divide 0–255 channel values by 255f to fit Unity's
 * 0–1 range. The mutable fields carry state between scripts: hard mode is read by HardScr,
 * HardStarScr and tranUItext; language is written by LangScr; nowLevel is mirrored from GameScr;
 * jumpPower is changed by MiniJumps.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MyConst {
    public static Color red_1      = new Color(255/255f,141/255f,141/255f,1f);
    public static Color red_2      = new Color(185/255f,37/255f,37/255f,1f);
    /// <summary>
    /// Alpha 149/255 ≈ 0.58, so this colour is partly transparent.
    /// </summary>
    public static Color shineColor_1      = new Color(255/255f,53/255f,216/255f,149/255f);
    public static Color color_of_lvlbtn      = new Color(132/255f,248/255f,253/255f,1f);
    public static Color ground_color      = new Color(255/255f,255/255f,255/255f,1f);
    public static Color place_type_0      = new Color(45/255f,45/255f,45/255f,1f);
    public static Color place_type_1      = new Color(105/255f,45/255f,45/255f,1f);
    public static Color place_type_2      = new Color(65/255f,48/255f,131/255f,1f);

    public static Color star_bg_onLevelButton_1      = new Color(169/255f,176/255f,255/255f,1f);
    public static Color star_bg_onLevelButton_2      = new Color(136/255f,141/255f,155/255f,1f);
    public static Color star_onLevelButton_1      = new Color(255/255f,206/255f,0/255f,1f);
    public static Color star_onLevelButton_2      = new Color(54/255f,51/255f,43/255f,1f);
    public static Color star_onLevelButton_3      = new Color(255/255f,95/255f,59/255f,1f);

    public static Color myRed      = new Color(203/255f,125/255f,124/255f,1f);
    public static Color myRedText      = new Color(203/255f,125/255f,124/255f,1f);
    public static Color myBlue     = new Color(144/255f,154/255f,223/255f,1f);

    public static Color redStar    = new Color(246/255f,135/255f,135/255f,1f);
    public static Color yelowStar    = new Color(248/255f,226/255f,66/255f,1f);
    public static Color grayStar    = new Color(131/255f,131/255f,131/255f,1f);

    public static Color boardClr   = new Color(144/255f,154/255f,223/255f,1f);
    public static Color textClr   = new Color(144/255f,154/255f,223/255f,1f);
    public static Color starClr   = new Color(248/255f,226/255f,66/255f,1f);

    public static Color heroId2    = new Color(1f,146/255f,243/255f,1f);

    public static float jumperPower = 16;
    public static float pointForAds = 8.1f;
    public static float adsPoints = 0;
    public static float ghost_speed = 0.1f;
    /// <summary>
    /// Checked in Awake by HardScr subclasses and HardStarScr, so it must be set before a level
    /// scene loads.
    /// </summary>
    public static bool isHard = false;
    public static int[] needStars = {5,8,12,16,20,26,36};

    /// <summary>
    /// Holds the name last passed to LangScr.setLang, even an unmatched one.
    /// </summary>
    public static string language = "English";


    public static bool isSound=true;
    public static bool isMusic=true;

    public static int levelsForAsk = 0;

    public static bool isUnlim=false;

    /// <summary>
    /// Default for the "heroes" pref when none is stored.
    /// </summary>
    public static int MaxHeroes = 50;

    public static int freeLevel = 999;

    public static int nowLevel=0;

    public static int adsFrom = 5;

    public static float jumpPowerLvl1 = 8;

    /// <summary>
    /// MiniJumps lowers this in hard mode and resets it to 10.7 when destroyed.
    /// </summary>
    public static float jumpPower = 10.7f;

    public static int starCount = 0;

    public static int maxLevel = 64;

    public static float miniJumpHeroSpeed = 10f;

    public static int hardStarCount=0;

    public static List<int> helps = new List<int>();

    public static float dist(float x1,float y1,float x2,float y2) {
         // Plain Euclidean distance: (0,0) to (3,4) gives 5.
         return Mathf.Sqrt((x1-x2)*(x1-x2)  +  (y1-y2)*(y1-y2));
    }

    public static float dist(Vector3 v1,Vector3 v2) {
         // Only x and y are used, so (0,0,5) to (3,4,-2) is still 5.
         return dist(v1.x,v1.y,v2.x,v2.y);
    }

}

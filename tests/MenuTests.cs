using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest {
    // Settings, star counts and a bought "unlim" come from the saved progress.
    [Fact]
    public void StartUpReadsSavedSettingsStarsAndUnlim() {
        PlayerPrefs.SetInt("sound", 0);
        PlayerPrefs.SetInt("1", 1);
        PlayerPrefs.SetInt("2", 1);
        PlayerPrefs.SetInt("h1", 1);
        PlayerPrefs.SetInt("unlim", 1);
        Boot();
        Host.Frame();
        Assert.False(MyConst.isSound);
        Assert.True(MyConst.isMusic);
        Assert.Equal("2", Get<Text>("starCount").text);
        Assert.Equal("1", Get<Text>("hardStarCount").text);
        Assert.True(Host.Find("World2").activeSelf);
        Assert.True(Host.Find("BonusClicker").activeSelf);
        Assert.False(Host.Find("Unlim").activeSelf);
        Assert.True(MusicScr.instance.menuMusic.isPlaying);
    }

    // The pages open and close, Escape goes back and quits on the main page.
    [Fact]
    public void NavigationOpensPagesAndEscapeGoesBackThenQuits() {
        PlayerPrefs.SetInt("unlim", 1);
        Boot();
        foreach ((string button, string page) in new[] { ("Levels", "levelsPage"), ("Options", "optionsPage"), ("Shop", "shopPage"), ("World2", "levels2Page") }) {
            Tap(button);
            Assert.True(Host.Find(page).activeSelf, page);
            Assert.False(Host.Find("menuPage").activeSelf);
            Tap("Back");
            Assert.False(Host.Find(page).activeSelf);
            Assert.True(Host.Find("menuPage").activeSelf);
        }
        Tap("Options");
        Assert.False(Host.Find("starsCounter").activeSelf);
        Host.KeyDown(KeyCode.Escape);
        Host.Frame();
        Assert.True(Host.Find("menuPage").activeSelf);
        Assert.True(Host.Find("starsCounter").activeSelf);
        Assert.False(Host.HasQuit);
        Host.KeyDown(KeyCode.Escape);
        Host.Frame();
        Assert.True(Host.HasQuit);
    }

    // Start continues the last played level of the current mode, level 1 when none.
    [Theory]
    [InlineData(false, 0, 0, 2)]
    [InlineData(false, 5, 9, 6)]
    [InlineData(true, 5, 9, 10)]
    public void StartContinuesLastPlayedLevelOfTheMode(bool hard, int normal, int hardLevel, int scene) {
        PlayerPrefs.SetInt("playedlastLevel", normal);
        PlayerPrefs.SetInt("playedlastLevelHard", hardLevel);
        MyConst.isHard = hard;
        Boot();
        Tap("Start");
        Assert.Equal(scene, Host.ActiveScene);
    }

    // Each button shows its number and star, opens by its world's and mode's progress, and
    // a tap loads its level.
    [Fact]
    public void LevelButtonsShowLockAndStarAndLoadTheirLevel() {
        PlayerPrefs.SetInt("lastLevel", 3);
        PlayerPrefs.SetInt("2", 1);
        Boot();
        Tap("Levels");
        Assert.Equal("2", Host.Find("2").transform.GetChild(1).GetComponent<Text>().text);
        Assert.True(Get<Button>("3").interactable);
        Assert.False(Get<Button>("4").interactable);
        Assert.Equal(MyConst.starClr.ToString(), Host.Find("2").transform.GetChild(4).GetComponent<Image>().color.ToString());
        Assert.Equal(MyConst.star_onLevelButton_2.ToString(), Host.Find("1").transform.GetChild(4).GetComponent<Image>().color.ToString());
        Assert.False(Host.Click("4"));
        Host.Frame();
        Assert.Equal(1, Host.ActiveScene);
        Tap("3");
        Assert.Equal(4, Host.ActiveScene);
    }

    // Hard mode reads "lastHardLevel" and "h" stars; world-2 buttons take 49 off
    // their id and read the "w2" progress.
    [Fact]
    public void LevelButtonsUseHardKeysAndWorld2Offsets() {
        PlayerPrefs.SetInt("lastLevel", 6);
        PlayerPrefs.SetInt("lastHardLevel", 2);
        PlayerPrefs.SetInt("h2", 1);
        PlayerPrefs.SetInt("w2lastLevel", 1);
        PlayerPrefs.SetInt("unlim", 1);
        MyConst.isHard = true;
        Host.AddScene(1, () => {
            Scenes.Menu();
            Scenes.LevelButton("51", Host.Find("levels2Page").transform, "w2");
        });
        Boot();
        Tap("Levels");
        Assert.True(Get<Button>("2").interactable);
        Assert.False(Get<Button>("3").interactable);
        Assert.Equal(MyConst.starClr.ToString(), Host.Find("2").transform.GetChild(4).GetComponent<Image>().color.ToString());
        Tap("Back");
        MyConst.isHard = false;
        Tap("World2");
        Assert.True(Get<Button>("50").interactable);
        Assert.False(Get<Button>("51").interactable);
    }

    // The blocker hides once the star threshold is met, and shakes and shows its tip when
    // tapped.
    [Theory]
    [InlineData(4, true)]
    [InlineData(5, false)]
    public void BlockerHidesAtItsStarThreshold(int stars, bool shown) {
        for (int i = 1; i <= stars; i++) {
            PlayerPrefs.SetInt(i.ToString(), 1);
        }
        Boot();
        Tap("Levels");
        Assert.Equal(shown, Host.Find("Blocker").activeSelf);
    }

    [Fact]
    public void BlockerShakesAndShowsItsTipOnTheThirdTap() {
        Boot();
        Tap("Levels");
        Assert.Equal("5", Host.Find("Blocker").transform.GetChild(3).GetComponent<Text>().text);
        Tap("Blocker");
        Tap("Blocker");
        Assert.Equal("blockerAnim", Get<Animator>("Blocker").state);
        Assert.False(Host.Find("tip").activeSelf);
        Tap("Blocker");
        Assert.True(Host.Find("tip").activeSelf);
    }

    // LevelSceen pages by the arrows and by a swipe.
    [Fact]
    public void LevelPagesTurnByArrowsAndSwipe() {
        Boot();
        Tap("Levels");
        Transform strip = Host.Find("strip").transform;
        Tap("ArrowRight");
        Host.Run(1);
        Assert.Equal(-1920f, strip.localPosition.x, 1);
        Assert.True(Host.Find("ArrowLeft").activeSelf);
        Assert.False(Host.Find("ArrowRight").activeSelf);
        Host.MouseDown(500, 500);
        Host.Frame();
        Host.MouseMove(1000, 500);
        Host.Frame();
        Host.MouseUp();
        Host.Run(1);
        Assert.Equal(0f, strip.localPosition.x, 1);
        Assert.False(Host.Find("ArrowLeft").activeSelf);
    }

    // The switch recolours, swaps the mode objects, refreshes the buttons and removes the
    // ghosts; back in the menu from a hard level the hard objects still show.
    [Fact]
    public void SwitchToHardRecoloursSwapsObjectsRefreshesButtonsAndKillsGhosts() {
        PlayerPrefs.SetInt("lastLevel", 3);
        Boot();
        Tap("Levels");
        Tap("Back");
        Host.Run(3.2f);
        Assert.Single(Object.FindObjectsOfType<MenuHeroScr>());
        Tap("Switch");
        Assert.True(MyConst.isHard);
        Assert.True(Host.Find("hardStuff").activeSelf);
        Assert.False(Host.Find("normalStuff").activeSelf);
        Assert.Equal(MyConst.myRed.ToString(), Get<SwitchButtonScr>("SwitchFrame").bord[0].color.ToString());
        Assert.False(Get<Button>("3").interactable);
        Host.Run(2.2f);
        Assert.Empty(Object.FindObjectsOfType<MenuHeroScr>());
        Tap("Levels");
        Tap("1");
        Tap("pause");
        Tap("menu");
        Assert.True(Host.Find("hardStuff").activeSelf);
        Assert.False(Host.Find("normalStuff").activeSelf);
        Tap("Switch");
        Assert.False(MyConst.isHard);
        Assert.True(Get<Button>("3").interactable);
        Assert.Equal(MyConst.myBlue.ToString(), Get<SwitchButtonScr>("SwitchFrame").bord[0].color.ToString());
    }

    // The toggles are saved, and the music stops and plays again through MusicScr.
    [Fact]
    public void SoundAndMusicTogglesSaveAndDriveTheMusic() {
        Boot();
        Tap("Options");
        Tap("MusicButton");
        Assert.Equal(0, PlayerPrefs.GetInt("music", 1));
        Assert.False(MusicScr.instance.menuMusic.isPlaying);
        Assert.Equal("off", Host.Find("MusicButton").transform.GetChild(1).GetComponent<Image>().sprite.name);
        Tap("MusicButton");
        Assert.Equal(1, PlayerPrefs.GetInt("music", 0));
        Assert.True(MusicScr.instance.menuMusic.isPlaying);
        Tap("SoundButton");
        Assert.Equal(0, PlayerPrefs.GetInt("sound", 1));
        Assert.False(MyConst.isSound);
    }

    // The texts change, the choice is saved and comes back at the next start.
    [Fact]
    public void LanguageSwitchChangesTextsAndSurvivesARestart() {
        Boot();
        Assert.Equal("START", Get<Text>("startText").text);
        Tap("Options");
        Tap("Lang");
        Assert.Equal("СТАРТ", Get<Text>("startText").text);
        Assert.Equal("УРОВНИ", Get<Text>("levelsText").text);
        Assert.Equal("Russian", PlayerPrefs.GetString("lang"));
        Restart();
        Boot();
        Assert.Equal("СТАРТ", Get<Text>("startText").text);
        Tap("Options");
        Tap("Lang");
        Assert.Equal("START", Get<Text>("startText").text);
    }

    // English texts carry no stray letters.
    [Fact]
    public void EnglishTextsHaveNoStrayLetters() {
        LangScr.setLang("English");
        Assert.Equal("Pass levels and\nget stars!", LangScr.getText(9));
        Assert.StartsWith("1) When you pass the level", LangScr.getText(28));
    }

    // TextTimerScr shows its texts one after another.
    [Fact]
    public void TextTimerShowsItsTextsInTurn() {
        Host.AddScene(1, () => {
            Scenes.Menu();
            TextTimerScr tts = Scenes.Make("hint", null, 0, 0, typeof(TextMesh), typeof(TextTimerScr)).GetComponent<TextTimerScr>();
            tts.texts = new[] { 2, 3 };
            tts.times = new[] { 0f, 1f };
        });
        Boot();
        Assert.Equal("Get to the other cube", Get<TextMesh>("hint").text);
        Host.Run(1.1f);
        Assert.StartsWith("Your clones follow you", Get<TextMesh>("hint").text);
    }

    // A ghost spawns every startCopyTime while the portal fills, replays the run, walks
    // into the finish portal and is removed.
    [Fact]
    public void GhostsSpawnReplayAndAreCaughtByTheFinish() {
        Boot();
        Host.Run(1.5f);
        Assert.Equal(0.501f, Host.Find("menuStart").transform.GetChild(2).GetComponent<MeshRenderer>().material.GetFloat("_Cutoff"), 1);
        Host.Run(1.6f);
        MenuHeroScr ghost = Object.FindObjectOfType<MenuHeroScr>();
        Assert.NotNull(ghost);
        Assert.Equal(-4f, ghost.transform.position.x, 1);
        Host.Run(1.5f);
        Assert.True(ghost.transform.position.x > -3f);
        Host.Run(1.2f);
        Assert.True(ghost == null);
    }

    // Tapping a ghost kills it.
    [Fact]
    public void TappingAGhostKillsIt() {
        Boot();
        Host.Run(3.2f);
        MenuHeroScr ghost = Object.FindObjectOfType<MenuHeroScr>();
        TouchAt(ghost.transform.position);
        Assert.True(ghost.transform.GetChild(2).GetComponent<AnimationOfHero>().boom.activeSelf);
        Host.Run(2.2f);
        Assert.True(ghost == null);
    }

    // The counter dances on clicks 3, 6 and 9; the stars animate; the clouds drift.
    [Fact]
    public void MenuToysAnimate() {
        Boot();
        Animator dancer = Get<Animator>("dancer");
        Tap("HeroesCounter");
        Tap("HeroesCounter");
        Assert.Equal("shakeButton", Get<Animator>("HeroesCounter").state);
        Tap("HeroesCounter");
        Assert.Equal("dance1", dancer.state);
        foreach (string dance in new[] { "dance2", "dance3" }) {
            Host.Run(2.3f);
            Tap("HeroesCounter");
            Tap("HeroesCounter");
            Tap("HeroesCounter");
            Assert.Equal(dance, dancer.state);
        }
        for (int i = 0; i < 14; i++) {
            Tap("StarsBG");
        }
        Assert.Equal("AnimOfBG2", Get<Animator>("StarsBG").state);
        float x = Host.Find("cloud0").transform.position.x;
        Host.Run(1);
        Assert.True(Host.Find("cloud0").transform.position.x > x);
    }

    // While a dance plays, clicks are ignored.
    [Fact]
    public void HeroesCounterIgnoresClicksDuringADance() {
        Boot();
        for (int i = 0; i < 6; i++) {
            Tap("HeroesCounter");
        }
        Assert.Equal("dance1", Get<Animator>("dancer").state);
    }

    // Erase and open reset the progress and start again at scene 0.
    [Fact]
    public void EraseAndOpenResetProgressAndRestart() {
        PlayerPrefs.SetInt("1", 1);
        Boot();
        Tap("Options");
        Tap("Erase");
        Assert.Equal(0, Host.ActiveScene);
        Host.Frame();
        Host.Frame();
        Assert.Equal(1, Host.ActiveScene);
        Assert.Equal("0", Get<Text>("starCount").text);
        Assert.Equal(24, PlayerPrefs.GetInt("lastLevel"));
        Tap("Options");
        Tap("Open");
        Host.Frame();
        Host.Frame();
        Assert.Equal(1, Host.ActiveScene);
        Assert.Equal("40", Get<Text>("starCount").text);
        Assert.Equal(48, PlayerPrefs.GetInt("lastHardLevel"));
        Assert.Equal("false", PlayerPrefs.GetString("lang"));
    }

    // Rate me opens the store address; music level asks for scene 50.
    [Fact]
    public void RateMeOpensTheStoreAndMusicLevelLoadsScene50() {
        Boot();
        Tap("Options");
        Tap("RateMe");
        Assert.Equal("market://details?id=com.example.looper", Host.OpenedURLs.Single());
        Assert.Equal(1, PlayerPrefs.GetInt("rateMe"));
        Tap("MusicLevel");
        Assert.Equal(50, Host.ActiveScene);
    }

    // Nothing pays, so the test calls byeUnlim itself; it saves "unlim" and opens world 2
    // and the bonus, also at the next start.
    [Fact]
    public void UnlimitedPurchaseOpensWorld2AndTheBonus() {
        Boot();
        Tap("Unlim");
        Assert.False(Host.Find("World2").activeSelf);
        menuScr.instance.byeUnlim();
        Assert.Equal(1, PlayerPrefs.GetInt("unlim"));
        Assert.True(Host.Find("World2").activeSelf);
        Assert.True(Host.Find("BonusClicker").activeSelf);
        Restart();
        Boot();
        Assert.True(MyConst.isUnlim);
        Assert.True(Host.Find("World2").activeSelf);
    }
}

using System;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest {
    static GameScr Game { get { return GameScr.instance; } }

    static float Cutoff(string portal) {
        return Host.Find(portal).transform.GetChild(2).GetComponent<MeshRenderer>().material.GetFloat("_Cutoff");
    }

    // Frozen until the first input, then the on-screen controls move and jump the hero
    // and each move is recorded with its time.
    [Fact]
    public void LevelOpensFrozenAndControlsMoveAndJumpAndAreRecorded() {
        OpenLevel1();
        Host.Run(1);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(-6f, HeroScr.instance.getX(), 2);
        Hold("right", 0.5f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-3.5f, HeroScr.instance.getX(), 0);
        int move = 0;
        float time = 0;
        Assert.True(Game.getHMW(0).getStep(0, ref move, ref time));
        Assert.Equal(3, move);
        Assert.True(Game.getHMW(0).getStep(1, ref move, ref time));
        Assert.Equal(4, move);
        Assert.Equal(0.5f, time, 1);
        Hold("jump", 0.2f);
        Assert.True(HeroScr.instance.getY() > 1f);
        Assert.True(Game.getHMW(0).getStep(2, ref move, ref time));
        Assert.Equal(5, move);
        Assert.Equal(1, PlayerPrefs.GetInt("playedlastLevel"));
    }

    // A jump lifts the hero only from the ground; a press in the air is still recorded.
    [Fact]
    public void JumpOnlyFromTheGroundButEveryPressIsRecorded() {
        OpenLevel1();
        Press(KeyCode.D, 0.1f);
        Host.Pointer("jump", EventTriggerType.PointerDown);
        Host.Run(0.2f);
        float y = HeroScr.instance.getY();
        Assert.True(y > 1f);
        Vector2 v = HeroScr.instance.getRB().velocity;
        Host.Pointer("jump", EventTriggerType.PointerDown);
        Host.Frame();
        Assert.True(HeroScr.instance.getRB().velocity.y < v.y);
        Host.Run(2);
        Assert.Equal(0f, HeroScr.instance.getY(), 1);
        Assert.Equal(4, Game.getHMW(0).getLength());
    }

    // The start place spawns copies that replay the hero's moves on the same timing.
    [Fact]
    public void CopiesReplayTheHerosRun() {
        OpenLevel1();
        Press(KeyCode.D, 1);
        float heroX = HeroScr.instance.getX();
        Host.Run(0.45f);
        Hold("jump", 0.15f);
        Press(KeyCode.D, 1.2f);
        Assert.Null(UnityEngine.Object.FindObjectOfType<HeroCopyScr>());
        RunUntil(() => UnityEngine.Object.FindObjectOfType<HeroCopyScr>() != null, 0.2f);
        HeroCopyScr copy = UnityEngine.Object.FindObjectOfType<HeroCopyScr>();
        Assert.Equal(-6f, copy.getX(), 0);
        Host.Run(1.4f);
        Assert.Equal(heroX, copy.getX(), 1);
        Assert.Equal(0f, copy.getY(), 1);
        Host.Run(0.4f);
        Assert.True(copy.getY() > 2f);
        Assert.Equal(1, Game.countOfCopy);
    }

    // A copy that has played the whole run so far plays its last step once and
    // waits, also when the run holds a single step: the held walk animates its legs.
    [Fact]
    public void ACopyAtTheEndOfTheRunPlaysTheLastStepOnce() {
        OpenLevel1();
        Host.KeyDown(KeyCode.A);
        RunUntil(() => UnityEngine.Object.FindObjectOfType<HeroCopyScr>() != null, 3.1f);
        Host.Run(0.1f);
        Assert.Equal(1, Game.getHMW(0).getLength());
        HeroCopyScr copy = UnityEngine.Object.FindObjectOfType<HeroCopyScr>();
        Transform leg = copy.transform.GetChild(2).GetChild(0);
        float low = 0;
        for (int i = 0; i < 30; i++) {
            Host.Frame();
            low = Math.Min(low, leg.localPosition.y);
        }
        Assert.True(copy.getX() < -7f);
        Assert.Equal(-0.39f, low, 2);
    }

    // Arrivals fill the finish, the third wins, the progress moves on, the stock is
    // written back; the win panel shows only after the win, and Next and Restart load their scenes.
    [Fact]
    public void ThirdArrivalWinsAndTheWinScreenButtonsLoad() {
        OpenLevel1();
        Assert.False(Host.Click("next"));
        Press(KeyCode.D, 3);
        Assert.True(HeroScr.instance == null);
        Assert.Equal(1 - 1 / 3f + 0.001f, Cutoff("finish"), 2);
        Assert.False(Game.isWin);
        RunUntil(() => Game.isWin, 6);
        Assert.Equal("winScreenShow", Get<Animator>("UI").state);
        Assert.Equal(2, PlayerPrefs.GetInt("lastLevel"));
        Assert.Equal(50, PlayerPrefs.GetInt("heroes"));
        Tap("next");
        Assert.Equal(3, Host.ActiveScene);
        Host.Start(2);
        Tap("restart");
        Assert.Equal(2, Host.ActiveScene);
        Game.loadNextLevel();
        Host.Frame();
        Assert.Equal(3, Host.ActiveScene);
    }

    // The win runs once; progress moves only from the furthest level, and in hard
    // mode under its own key; unlimited keeps the stock unsaved.
    [Theory]
    [InlineData(false, false, 5, "lastLevel", 5)]
    [InlineData(true, false, 1, "lastHardLevel", 2)]
    [InlineData(false, true, 1, "lastLevel", 2)]
    public void WinRunsOnceAndMovesProgressOnlyFromTheFurthestLevel(bool hard, bool unlim, int saved, string key, int after) {
        PlayerPrefs.SetInt(key, saved);
        PlayerPrefs.SetInt("lastLevel", Math.Max(saved, PlayerPrefs.GetInt("lastLevel", 1)));
        MyConst.isHard = hard;
        OpenLevel1();
        MyConst.isUnlim = unlim;
        Press(KeyCode.D, 9);
        Game.winGame();
        Host.Run(12);
        Assert.Equal(after, PlayerPrefs.GetInt(key));
        Assert.Equal(unlim ? 0 : 1, PlayerPrefs.GetInt("heroes", 0) / 50);
        Assert.Equal(1, UnityEngine.Object.FindObjectOfType<gameUIscr>().finish.GetComponent<AudioSource>().playCount);
    }

    // Once the bar runs out the star is lost.
    [Fact]
    public void StarBarRunsOutAfterTimeForStar() {
        Level1With(() => Get<GameScr>("GameScr").timeForStar = 5);
        OpenLevel1();
        Press(KeyCode.D, 4.9f);
        Assert.True(gameUIscr.instance.isStar);
        Host.Run(0.2f);
        Assert.False(gameUIscr.instance.isStar);
        Host.Run(6);
        Assert.True(Game.isWin);
        Assert.Equal(0, PlayerPrefs.GetInt("1"));
    }

    // In hard mode only the red star gives the star, saved under "h"+n.
    [Theory]
    [InlineData(true, 1)]
    [InlineData(false, 0)]
    public void HardModeStarComesFromTheRedStar(bool withRedStar, int saved) {
        Level1With(() => {
            if (withRedStar) {
                GameObject star = Scenes.Make("redStar", null, -2, 0, typeof(BoxCollider2D), typeof(HardStarScr));
                star.GetComponent<BoxCollider2D>().isTrigger = true;
            }
        });
        MyConst.isHard = true;
        OpenLevel1();
        Press(KeyCode.D, 1);
        Assert.Null(Host.Find("redStar"));
        Press(KeyCode.D, 10);
        Assert.Equal(saved, PlayerPrefs.GetInt("h1"));
        Assert.Equal(0, PlayerPrefs.GetInt("1"));
    }

    // Pause and resume stop and restart time and music; Escape pauses, then goes to the menu.
    [Fact]
    public void PauseResumeAndEscape() {
        OpenLevel1();
        Press(KeyCode.D, 0.5f);
        Tap("pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Host.Find("pause_block").activeSelf);
        Assert.False(MusicScr.instance.gameMusic.isPlaying);
        Tap("resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(MusicScr.instance.gameMusic.isPlaying);
        Host.KeyDown(KeyCode.Escape);
        Host.Frame();
        Assert.True(Game.isPause);
        Host.KeyDown(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(1, Host.ActiveScene);
    }

    // After a win Escape goes to the menu at once.
    [Fact]
    public void EscapeAfterAWinGoesToTheMenu() {
        OpenLevel1();
        Press(KeyCode.D, 9);
        Host.KeyDown(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(1, Host.ActiveScene);
    }

    // Speed-up shows once the hero is in and doubles time; the star button flips the mode
    // and restarts the level.
    [Fact]
    public void SpeedUpAndTheModeSwitch() {
        OpenLevel1();
        Press(KeyCode.D, 3);
        Tap("speedUp");
        Assert.Equal(2f, Time.timeScale);
        Assert.False(Get<Button>("speedUp").interactable);
        Tap("star");
        Assert.True(MyConst.isHard);
        Assert.Equal(2, Host.ActiveScene);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(MyConst.grayStar.ToString(), Host.Find("starBar").transform.GetChild(3).GetComponent<Image>().color.ToString());
    }

    static void Spike(float x) {
        GameObject spike = Scenes.Make("spike", null, x, 0, typeof(BoxCollider2D), typeof(KillScr));
        spike.tag = "Ground";
    }

    // A killer ends the hero (controls blocked, removed after its death) and copies.
    [Fact]
    public void KillerEndsTheHeroAndCopies() {
        Level1With(() => Spike(0));
        OpenLevel1();
        Press(KeyCode.D, 1.5f);
        Assert.True(gameUIscr.instance.blockControll);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, HeroScr.instance.getRB().constraints);
        Host.Run(2.2f);
        Assert.True(HeroScr.instance == null);
        HeroCopyScr copy = UnityEngine.Object.FindObjectOfType<HeroCopyScr>();
        Assert.Equal(1, Game.countOfCopy);
        Host.Run(1.2f);
        Assert.Equal(0, Game.countOfCopy);
        Host.Run(2.2f);
        Assert.True(copy == null);
    }

    static HeroNotFirst HeroRule(int heroN) {
        HeroNotFirst rule = Host.Find("GameScr").AddComponent<HeroNotFirst>();
        rule.heroN = heroN;
        rule.aus = Host.Find("GameScr").GetComponent<AudioSource>();
        rule.dis = Scenes.Make("path", null, 0, 5);
        rule.enab = Scenes.Inactive(Scenes.Make("failed", null, 0, 5));
        return rule;
    }

    // With heroN 0 the hero going in fails the level through SendMessage("Failure").
    [Fact]
    public void HeroGoingInFailsWhenItMustNot() {
        Level1With(() => HeroRule(0));
        MyConst.isHard = true;
        OpenLevel1();
        Press(KeyCode.D, 9);
        Assert.True(Host.Find("failed").activeSelf);
        Assert.False(Host.Find("path").activeSelf);
        Assert.False(Game.isWin);
    }

    // With heroN 2 the hero must go in first; in normal mode the rule is off.
    [Theory]
    [InlineData(true, false, true)]
    [InlineData(true, true, false)]
    [InlineData(false, true, true)]
    public void HeroFirstRule(bool hard, bool copyFirst, bool wins) {
        Level1With(() => HeroRule(2));
        MyConst.isHard = hard;
        OpenLevel1();
        if (copyFirst) {
            Game.PlayerCome(false, Vector3.zero);
        }
        Press(KeyCode.D, 9);
        Assert.Equal(wins, Game.isWin);
        Assert.Equal(!wins, Host.Find("failed").activeSelf);
    }

    // A type-2 finish opens once the hero has walked its distance.
    [Theory]
    [InlineData(5, true)]
    [InlineData(100, false)]
    public void DistanceFinishOpensAfterTheWalk(float distance, bool accepted) {
        Level1With(() => {
            FinishGOScr f = Get<FinishGOScr>("finish");
            f.type = 2;
            f.distForT2 = distance;
        });
        OpenLevel1();
        Press(KeyCode.D, 2.3f);
        Assert.Equal(accepted, HeroScr.instance == null || HeroScr.instance.GetComponent<MeFinishedScr>().isFinish);
        Assert.Equal(!accepted, Host.Find("keyhole").activeSelf && Host.Find("keyhole").GetComponent<SpriteRenderer>().color.a > 0);
    }

    // A type-3 finish (skull) opens when a copy dies.
    [Fact]
    public void SkullFinishOpensWhenACopyDies() {
        Level1With(() => {
            Get<FinishGOScr>("finish").type = 3;
            Cannon(-3, 2, 270, 3.35f);
        });
        OpenLevel1();
        Press(KeyCode.D, 2.4f);
        Assert.False(HeroScr.instance.GetComponent<MeFinishedScr>().isFinish);
        Assert.True(Game.waitForDeath);
        RunUntil(() => Game.countOfCopy == 0 && UnityEngine.Object.FindObjectOfType<HeroCopyScr>() != null, 1.5f);
        Host.Frame();
        Assert.True(HeroScr.instance == null || HeroScr.instance.GetComponent<MeFinishedScr>().isFinish);
        Host.Run(0.5f);
        Assert.Equal(0f, Host.Find("skull").GetComponent<SpriteRenderer>().color.a, 2);
    }

    // Two paths: a start place and a finish per hero id, on two floors.
    static void TwoPaths() {
        Scenes.Level1();
        Get<GameScr>("GameScr").typeOfLevel = 1;
        Host.Find("finish").SetActive(false);
        for (int id = 0; id < 2; id++) {
            Scenes.Portal("finish" + id, 6, id * 6, true, typeof(AudioSource), typeof(BoxCollider2D), typeof(FinishGOwithIDscr)).GetComponent<FinishGOwithIDscr>().id = id;
        }
        StartPlaceScr second = Scenes.Portal("start1", -6, 6, false, typeof(StartPlaceScr)).GetComponent<StartPlaceScr>();
        second.id = 1;
        second.heroPics = new SpriteRenderer[0];
        Scenes.Ground(0, 5, 40);
    }

    // The first path done, the next is played with the first replayed by its copies; the
    // win needs every finish; Menu clears the kept runs.
    [Fact]
    public void MultiPathPlaysEachPathAndWinsWhenAllFinish() {
        Host.AddScene(2, TwoPaths);
        OpenLevel1();
        Host.KeyDown(KeyCode.D);
        RunUntil(() => Get<Animator>("UI").state == "AnimNextId", 10);
        Host.KeyUp(KeyCode.D);
        Assert.False(Game.isWin);
        Assert.True(Get<FinishGOwithIDscr>("finish0").isFinished);
        RunUntil(() => HeroScr.instance != null && HeroScr.instance.id == 1, 1.1f);
        Assert.Equal(6f, HeroScr.instance.getY(), 1);
        Assert.Equal(1, MemorieForFGS.heroId);
        Assert.NotNull(MemorieForFGS.hmw[0]);
        Host.KeyDown(KeyCode.D);
        RunUntil(() => Get<FinishGOwithIDscr>("finish1").isFinished, 9);
        Assert.False(Game.isWin);
        RunUntil(() => Game.isWin, 4);
        Assert.True(Get<FinishGOwithIDscr>("finish0").isFinished);
        Tap("menuWin");
        Assert.Equal(0, MemorieForFGS.heroId);
        Assert.Null(MemorieForFGS.hmw[0]);
    }

    // A finish counts only its own id's heroes.
    [Fact]
    public void FinishWithIdIgnoresOtherIds() {
        Host.AddScene(2, () => {
            TwoPaths();
            Host.Find("finish1").transform.position = new Vector3(6, 0, 0);
            Host.Find("finish0").transform.position = new Vector3(6, 20, 0);
        });
        OpenLevel1();
        Press(KeyCode.D, 3);
        Assert.False(HeroScr.instance.GetComponent<MeFinishedScr>().isFinish);
        Assert.Equal(0f, Cutoff("finish1"));
    }

    // Restarts and wins past level adsFrom add points; past the threshold the next level
    // start shows a video and resets them.
    [Fact]
    public void AdPointsShowAVideoAtTheThreshold() {
        Host.AddScene(7, Scenes.Level1);
        PlayerPrefs.SetInt("lastLevel", 6);
        Boot();
        Tap("Levels");
        Tap("6");
        MyConst.adsPoints = 7.8f;
        Tap("restart");
        Host.Frame();
        Assert.Equal("video", Assert.Single(Advertisement.Shown));
        Assert.Equal(0f, MyConst.adsPoints);
        Press(KeyCode.D, 9);
        Assert.Equal(1f, MyConst.adsPoints);
    }

    // No points on early levels; no video when unlimited.
    [Theory]
    [InlineData(2, false, 5f, 5f)]
    [InlineData(7, true, 8.1f, 8.5f)]
    public void NoAdPointsOnEarlyLevelsAndNoVideoWhenUnlimited(int scene, bool unlim, float before, float after) {
        Host.AddScene(7, Scenes.Level1);
        Boot();
        MyConst.isUnlim = unlim;
        MyConst.adsPoints = before;
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Host.Frame();
        Tap("restart");
        Host.Frame();
        Assert.Empty(Advertisement.Shown);
        Assert.Equal(after, MyConst.adsPoints, 2);
    }

    // After the seventh counted win the next level start asks for a rating, unless rated,
    // and never on level 9.
    [Theory]
    [InlineData(2, 0, true)]
    [InlineData(2, 1, false)]
    [InlineData(10, 0, false)]
    public void RateMePromptAfterSevenWins(int scene, int rated, bool asked) {
        Host.AddScene(10, Scenes.Level1);
        PlayerPrefs.SetInt("rateMe", rated);
        Boot();
        MyConst.levelsForAsk = 6;
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Host.Frame();
        Press(KeyCode.D, 9);
        Tap("restart");
        Assert.Equal(asked, Host.Find("RateMeAsk").activeSelf);
        Assert.Equal(asked ? 0 : 6 + 1 - rated, MyConst.levelsForAsk);
    }
}

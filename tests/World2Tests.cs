using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class World2Tests : GameTest {
    // World 2 opens in the menu only after a purchase that nothing pays here, so runs begin at the
    // level itself (scene 51, level id 50), after the boot.
    static void OpenWorld2(Action change = null) {
        Host.AddScene(51, () => {
            Scenes.World2Level();
            change?.Invoke();
        });
        Boot();
        SceneManager.LoadScene(51);
        Host.Frame();
        Assert.Equal(51, Host.ActiveScene);
    }

    static W2HeroScr Hero { get { return W2HeroScr.instance; } }

    // A run is recorded; Go back reloads and the run returns as a ghost before the hero
    // is released with the held direction; the finish wins, saving progress and the star.
    [Fact]
    public void GoBackReplaysEarlierRunsAsGhostsThenReleasesTheHero() {
        OpenWorld2();
        Assert.Equal(0f, Time.timeScale);
        Assert.False(Host.Click("next"));
        Hold("right", 1);
        float x = Hero.getX();
        Assert.Equal(-1f, x, 0);
        Tap("goBack");
        Assert.True(W2GameScr.instance.heroNotActive);
        Assert.False(Hero.gameObject.activeSelf);
        W2CopyScr ghost = UnityEngine.Object.FindObjectOfType<W2CopyScr>();
        Assert.Equal(-6f, ghost.getX(), 1);
        Host.KeyDown(KeyCode.D);
        Host.Run(0.5f);
        Assert.Equal(-6f, Hero.getX(), 1);
        RunUntil(() => Hero.gameObject.activeSelf, 0.6f);
        Host.Run(0.1f);
        Assert.True(Hero.gameObject.activeSelf);
        Assert.False(W2GameScr.instance.heroNotActive);
        Assert.Equal(x, ghost.getX(), 0);
        Host.KeyDown(KeyCode.W);
        RunUntil(() => W2GameScr.instance.isWin, 3);
        Host.Run(1.1f);
        Assert.Equal(2, PlayerPrefs.GetInt("w2lastLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("50"));
        Assert.Equal(1, Host.Find("finish").GetComponent<AudioSource>().playCount);
        Tap("next");
        Assert.Equal(52, Host.ActiveScene);
        Assert.True(W2StartPlaceScr.isClear);
        Assert.Empty(W2StartPlaceScr.hmws);
    }

    // Progress moves only from the furthest level, under the hard key in hard mode;
    // hard mode saves no star.
    [Theory]
    [InlineData(false, 3, "w2lastLevel", 3, "50")]
    [InlineData(true, 1, "w2lastHardLevel", 2, "h50")]
    public void World2ProgressKeys(bool hard, int saved, string key, int after, string starKey) {
        PlayerPrefs.SetInt(key, saved);
        MyConst.isHard = hard;
        OpenWorld2();
        Press(KeyCode.D, 4);
        Assert.Equal(after, PlayerPrefs.GetInt(key));
        Assert.Equal(hard ? 0 : 1, PlayerPrefs.GetInt(starKey));
    }

    // Menu and Restart clear the runs; pause, resume and Escape as in world 1.
    [Fact]
    public void PauseResumeEscapeAndRestartClearTheRuns() {
        OpenWorld2();
        Press(KeyCode.D, 0.5f);
        Tap("pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.False(MusicScr.instance.gameMusic.isPlaying);
        Tap("resume");
        Assert.Equal(1f, Time.timeScale);
        Assert.True(MusicScr.instance.gameMusic.isPlaying);
        Tap("restart");
        Assert.Single(W2StartPlaceScr.hmws);
        Assert.True(Hero.gameObject.activeSelf);
        Assert.Null(UnityEngine.Object.FindObjectOfType<W2CopyScr>());
        Host.KeyDown(KeyCode.Escape);
        Host.Frame();
        Assert.True(Host.Find("pause_block").activeSelf);
        Host.KeyDown(KeyCode.Escape);
        Host.Frame();
        Assert.Equal(1, Host.ActiveScene);
        Assert.Empty(W2StartPlaceScr.hmws);
    }

    // In hard mode with freezState 1, Go back records the freeze step and the ghost
    // freezes there.
    [Fact]
    public void HardGoBackFreezesTheGhost() {
        MyConst.isHard = true;
        OpenWorld2(() => Get<W2GameUIScr>("UI").freezState = 1);
        Host.KeyDown(KeyCode.D);
        Host.Run(0.6f);
        Tap("goBack");
        W2CopyScr ghost = UnityEngine.Object.FindObjectOfType<W2CopyScr>();
        Host.Run(1);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, ghost.GetComponent<Rigidbody2D>().constraints);
        float x = ghost.getX();
        Host.Run(1);
        Assert.Equal(x, ghost.getX());
    }

    // In world 2 MiniJumps lowers the jumps of the hero and its ghosts in hard mode.
    [Theory]
    [InlineData(true, 8f)]
    [InlineData(false, 10.7f)]
    public void MiniJumpsInWorld2(bool hard, float jump) {
        MyConst.isHard = hard;
        OpenWorld2(() => Scenes.Make("mini", null, 0, 0, typeof(MiniJumps)));
        Press(KeyCode.D, 0.1f);
        Host.KeyDown(KeyCode.W);
        RunUntil(() => Hero.GetComponent<Rigidbody2D>().velocity.y > 0, 0.1f);
        Assert.InRange(Hero.GetComponent<Rigidbody2D>().velocity.y, jump - 0.4f, jump);
        Tap("goBack");
        Rigidbody2D ghost = UnityEngine.Object.FindObjectOfType<W2CopyScr>().GetComponent<Rigidbody2D>();
        RunUntil(() => ghost.velocity.y > 0, 0.5f);
        Assert.InRange(ghost.velocity.y, jump - 0.4f, jump);
    }

    // KillScr kills world-2 heroes and ghosts.
    [Fact]
    public void KillerEndsWorld2HeroAndGhost() {
        OpenWorld2(() => Scenes.Make("spike", null, 0, 0, typeof(BoxCollider2D), typeof(KillScr)).tag = "Ground");
        Press(KeyCode.D, 1.5f);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, Hero.GetComponent<Rigidbody2D>().constraints);
        Tap("goBack");
        W2CopyScr ghost = UnityEngine.Object.FindObjectOfType<W2CopyScr>();
        Host.Run(1.5f);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, ghost.GetComponent<Rigidbody2D>().constraints);
        Host.Run(2.2f);
        Assert.True(ghost == null);
    }

    // In world 2 the rate-me prompt is read from MyConst.nowLevel, with no GameScr.
    [Fact]
    public void RateMePromptInWorld2() {
        MyConst.levelsForAsk = 7;
        OpenWorld2();
        Assert.True(Host.Find("RateMeAsk").activeSelf);
        Assert.Equal(0, MyConst.levelsForAsk);
    }

    // W2HardLvl2 moves the hero through its poses only for left, right, up in that order.
    [Fact]
    public void HardLevel2PosesInOrder() {
        W2HardLvl2 poses = null;
        OpenWorld2(() => {
            poses = Scenes.Make("poses", null, 0, 0, typeof(W2HardLvl2)).GetComponent<W2HardLvl2>();
            poses.poses = new[] { new Vector3(-3, 2, 0), new Vector3(0, 3, 0), new Vector3(3, 4, 0) };
        });
        Host.Frame();
        Assert.Equal(0f, Hero.GetComponent<Rigidbody2D>().gravityScale);
        poses.dRight();
        poses.dUp();
        Assert.Equal(-6f, Hero.getX(), 1);
        poses.dLeft();
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(-3f, Hero.getX(), 1);
        poses.dUp();
        Assert.Equal(-3f, Hero.getX(), 1);
        poses.dRight();
        poses.dUp();
        Assert.Equal(3f, Hero.getX(), 1);
        Assert.Equal(4f, Hero.getY(), 1);
    }

    // W2HardLvl3's held button calls undoThis on press and doThis on release, swapped by
    // revert.
    [Theory]
    [InlineData(false, -3f, 0f)]
    [InlineData(true, 0f, -3f)]
    public void HardLevel3HeldButtonDrivesItsTargets(bool revert, float whileHeld, float released) {
        DoorScr door = null;
        OpenWorld2(() => {
            door = Scenes.Make("door", null, 0, 3, typeof(DoorScr)).GetComponent<DoorScr>();
            door.delta = 3;
            door.speed = 1;
            W2HardLvl3 button = Scenes.Make("holdButton", null, 2, 2, typeof(BoxCollider2D), typeof(AudioSource), typeof(W2HardLvl3)).GetComponent<W2HardLvl3>();
            button.dson = new DoSmthOnScr[] { door };
            button.revert = revert;
        });
        Host.Frame();
        door.doThis();
        Host.Run(0.2f);
        Vector2 p = ScreenAt(new Vector3(2, 2, 0));
        Host.MouseDown(p.x, p.y);
        Host.Run(0.2f);
        Assert.Equal(whileHeld + 6, door.transform.position.y, 1);
        Host.MouseUp();
        Host.Run(0.2f);
        Assert.Equal(released + 6, door.transform.position.y, 1);
    }
}

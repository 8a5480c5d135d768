/*
 * Runs xUnit tests against level 1, each adding the objects one mechanic needs through OpenWith
 * and then driving simulated tilt, touch, mouse and key input through Host. Results are read from
 * the hero, the objects the test built and GameScr's per-hero recording counts. Theories run the
 * same steps with flipped settings and check for mirrored results. Tests that set MyConst.isHard
 * do so before OpenWith, so the level's scripts see that mode when it opens.
 */
using System;
using UnityEngine;
using Xunit;

public class MechanicsTests : GameTest {
    // Level 1 with the objects a mechanic needs added as the scene holds them, opened as a
    // player opens it.
    static void OpenWith(Action add) {
        // The add callback is handed over before OpenLevel1, so the added objects are in the scene
        // when it opens rather than added to an already running level.
        Level1With(add);
        OpenLevel1();
        Host.Frame();
    }

    /// <summary>
    /// Reads HeroScr.instance on every use, so later asserts see whatever it holds at that moment;
    /// the destroyer and gem tests depend on this to check the hero after it is removed or killed.
    /// </summary>
    static HeroScr Hero { get { return HeroScr.instance; } }

    /// <summary>
    /// Puts BoxCollider2D first and the given types after it: with Rigidbody2D and MoveRBScr the
    /// array is [BoxCollider2D, Rigidbody2D, MoveRBScr], and with none it holds only the collider.
    /// The parent passed on is null.
    /// </summary>
    static GameObject Box(string name, float x, float y, params Type[] components) {
        Type[] all = new Type[components.Length + 1];
        all[0] = typeof(BoxCollider2D);
        components.CopyTo(all, 1);
        return Scenes.Make(name, null, x, y, all);
    }

    // The tilt pushes the hero every cps+1 steps (inverse flips it), each push is
    // recorded, and a copy replays the recorded velocities.
    [Theory]
    [InlineData(false, 7.5f)]
    [InlineData(true, -7.5f)]
    public void TiltPushesTheHeroAndCopiesReplayIt(bool inverse, float vx) {
        // The flag is set on the component in the same callback, before the level opens, so the
        // first push already uses it.
        OpenWith(() => Scenes.Make("tilt", null, 0, 0, typeof(AcseleratorModeScr)).GetComponent<AcseleratorModeScr>().invesrse = inverse);
        Host.Tilt(0.5f, 0, 0);
        Host.Run(0.5f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(vx, Hero.getRB().velocity.x, 2);
        Assert.Equal(0f, Hero.getRB().gravityScale);
        // Half a second of tilt must leave at least three entries in hero 0's recording.
        Assert.True(GameScr.instance.getHMW(0).getLength1() >= 3);
        // The tilt is zeroed before the copy appears, so a copy moving at vx can only be replaying
        // the recorded velocities, not reacting to live tilt.
        Host.Tilt(0, 0, 0);
        RunUntil(() => UnityEngine.Object.FindObjectOfType<HeroCopyScr>() != null, 3);
        Host.Run(0.3f);
        Assert.Equal(vx, UnityEngine.Object.FindObjectOfType<HeroCopyScr>().GetComponent<Rigidbody2D>().velocity.x, 2);
    }

    // A held touch pulls the hero toward it, recorded for hero 0.
    [Fact]
    public void DragPullsTheHeroTowardTheFinger() {
        OpenWith(() => Scenes.Make("drag", null, 0, 0, typeof(TouchModeScr)));
        // The touch is at the world origin; the hero is expected to reach x speed 13 and be past x
        // = -2 a second later.
        Vector2 p = ScreenAt(new Vector3(0, 0, 0));
        Host.MouseDown(p.x, p.y);
        Host.Run(0.5f);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(13f, Hero.getRB().velocity.x, 1);
        Host.Run(0.5f);
        Assert.True(Hero.getX() > -2f);
        Assert.True(GameScr.instance.getHMW(0).getLength1() > 5);
    }

    // A drag and release launches the hero by the drag's direction and length; the arrow
    // shows while dragging; a short drag launches nothing.
    [Theory]
    [InlineData(3f, 9.1f)]
    [InlineData(0.6f, 0f)]
    public void PushLaunchesByTheDrag(float length, float vx) {
        // The arrow starts inactive, so the later activeSelf check shows that PushScr turned it on
        // during the drag.
        GameObject arrow = null;
        OpenWith(() => {
            arrow = Scenes.Inactive(Scenes.Make("arrow", null, 0, 0, typeof(SpriteRenderer)));
            Scenes.Make("push", null, 0, 0, typeof(PushScr)).GetComponent<PushScr>().arrow = arrow;
        });
        // Both points lie on the same horizontal line from x = -6: length 3 ends at x = -3 and
        // expects x speed 9.1, while length 0.6 ends at x = -5.4 and expects no launch.
        Vector2 a = ScreenAt(new Vector3(-6, 0, 0)), b = ScreenAt(new Vector3(-6 + length, 0, 0));
        Host.MouseDown(a.x, a.y);
        Host.Frame();
        Host.MouseMove(b.x, b.y);
        Host.Frame();
        Assert.True(arrow.activeSelf);
        Host.MouseUp();
        Host.Frame();
        Assert.False(arrow.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(vx, Hero.getRB().velocity.x, 1);
        // Each launch adds exactly one recording entry, so the short drag leaves zero.
        Assert.Equal(vx == 0 ? 0 : 1, GameScr.instance.getHMW(0).getLength1());
    }

    // MoveRBScr's buttons hold a horizontal speed and jump.
    [Fact]
    public void MoveRBHoldsSpeedAndJumps() {
        MoveRBScr body = null;
        OpenWith(() => {
            GameObject rider = Scenes.Make("rider", null, 3, 1);
            body = Box("body", 3, 0, typeof(Rigidbody2D), typeof(MoveRBScr)).GetComponent<MoveRBScr>();
            // Setting child before the level opens is what the parent check below relies on: the
            // rider must end up under the body's transform.
            body.child = rider.transform;
        });
        Assert.Equal(body.transform, Host.Find("rider").transform.parent);
        body.dRight();
        Host.Run(0.5f);
        // Starting from x = 3, a result of 7.3–7.6 after 0.5 s means a held speed of about 8.6–9.2
        // units per second.
        Assert.InRange(body.transform.position.x, 7.3f, 7.6f);
        body.dUp();
        Host.Run(0.2f);
        Assert.True(body.transform.position.y > 1.5f);
        body.uRight();
        float x = body.transform.position.x;
        Host.Run(0.5f);
        // After uRight the body must stay within a tenth of its x, so releasing stops the
        // horizontal motion rather than letting it coast.
        Assert.Equal(x, body.transform.position.x, 1);
    }

    // A unit on a floor button opens its door, leaving closes it; revert swaps them.
    [Theory]
    [InlineData(false, 3f, 0f)]
    [InlineData(true, 0f, 3f)]
    public void FloorButtonOpensAndClosesTheDoor(bool revert, float onButton, float left) {
        DoorScr door = null;
        OpenWith(() => {
            // The button is a thin trigger (0.5 by 0.1) at y = -0.45, on the hero's path to the
            // right. The base and top children are created under it.
            GameObject button = Box("floorButton", -4, -0.45f, typeof(AudioSource), typeof(GameButtonScr));
            button.GetComponent<BoxCollider2D>().isTrigger = true;
            button.GetComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.1f);
            Scenes.Make("base", button.transform, 0, 0);
            Scenes.Make("top", button.transform, 0, 0);
            door = Scenes.Make("door", null, 0, 5, typeof(DoorScr)).GetComponent<DoorScr>();
            // With delta 3 the door moves between y = 5 and y = 8. Without revert it reads 8 on
            // the button and 5 after leaving; with revert it reads 5 and then 8.
            door.delta = 3;
            door.speed = 0.1f;
            button.GetComponent<GameButtonScr>().dson = new DoSmthOnScr[] { door };
            button.GetComponent<GameButtonScr>().revert = revert;
        });
        // The first press walks the hero onto the button; the second, after the door has had time
        // to move, walks it off again.
        Press(KeyCode.D, 0.4f);
        Host.Run(1.1f);
        Assert.Equal(5 + onButton, door.transform.position.y, 1);
        Press(KeyCode.D, 0.3f);
        Host.Run(1f);
        Assert.Equal(5 + left, door.transform.position.y, 1);
    }

    // The cannon fires on its delay and period, past its own collider; a bullet that hits
    // the hero ends it through KillScr and removes itself.
    [Fact]
    public void CannonBulletsKillTheHero() {
        CannonScr cannon = null;
        OpenWith(() => cannon = Cannon(-3, 2, 270, 0.5f));
        Host.KeyDown(KeyCode.D);
        // The hero's death is detected through blockControll, and its collider must already be off
        // by then.
        RunUntil(() => gameUIscr.instance.blockControll, 1);
        Assert.True(Hero.GetComponent<BoxCollider2D>().enabled == false);
        Host.Frame();
        Assert.Null(Host.Find("bullet(Clone)"));
        // One shot by the time of the kill and a second after 3.1 s more; that spacing is where
        // the cannon's period shows up.
        Assert.Equal(1, cannon.GetComponent<AudioSource>().playCount);
        Host.Run(3.1f);
        Assert.Equal(2, cannon.GetComponent<AudioSource>().playCount);
    }

    // A teleport moves what enters, keeping the flagged axes; a destroyer follows its
    // target on x and removes what enters; a follower fades once its target is gone.
    [Fact]
    public void TeleportMovesTheHero() {
        OpenWith(() => {
            GameObject tp = Box("teleport", -3, 0, typeof(Teleport2Scr));
            tp.GetComponent<BoxCollider2D>().isTrigger = true;
            // The target is (3, 7) but only fY is set. The hero ends at x > 2.9 with y still 0, so
            // the flagged y axis is kept from the hero instead of taken from newPlace.
            tp.GetComponent<Teleport2Scr>().newPlace = new Vector3(3, 7, 0);
            tp.GetComponent<Teleport2Scr>().fY = true;
        });
        Press(KeyCode.D, 0.55f);
        Assert.True(Hero.getX() > 2.9f);
        Assert.Equal(0f, Hero.getY(), 1);
    }

    [Fact]
    public void DestroyerFollowsAndRemovesWhatEnters() {
        OpenWith(() => {
            GameObject d = Box("destroyer", 0, 0, typeof(DestroyScr));
            d.GetComponent<BoxCollider2D>().isTrigger = true;
            // The marker sits at (-2, 9). One frame later the destroyer's x is -2; its y is not
            // checked.
            d.GetComponent<DestroyScr>().target = Scenes.Make("marker", null, -2, 9).transform;
        });
        Host.Frame();
        Assert.Equal(-2f, Host.Find("destroyer").transform.position.x);
        Press(KeyCode.D, 0.7f);
        // The hero walks right into the destroyer and is removed, so the Unity null check on
        // HeroScr.instance succeeds.
        Assert.True(Hero == null);
    }

    [Fact]
    public void FollowerTracksTheHeroAndFadesWhenItIsGone() {
        FollowThePlayerScr f = null;
        OpenWith(() => {
            f = Scenes.Make("follower", null, 0, 4, typeof(SpriteRenderer), typeof(FollowThePlayerScr)).GetComponent<FollowThePlayerScr>();
            // SpriteRenderer is listed in the Make types so that srs can hold the follower's own
            // renderer, whose alpha is checked at the end.
            f.srs = new[] { f.GetComponent<SpriteRenderer>() };
            f.toX = true;
            f.target = Host.Find("hero").transform;
        });
        Host.KeyDown(KeyCode.D);
        Host.Run(1);
        Assert.Equal(Hero.getX(), f.transform.position.x, 1);
        // Only toX is set, so the follower's y must stay at its start of 4 while its x matches the
        // hero's to one decimal.
        Assert.Equal(4f, f.transform.position.y);
        Host.Run(3);
        Assert.Equal(0f, f.GetComponent<SpriteRenderer>().color.a);
    }

    // The gem's shine is on and the unit passes through its blocks; without it the block
    // stops the hero; the shine goes off with the hero's death.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void GemLetsTheUnitPassThroughItsBlocks(bool gem) {
        OpenWith(() => {
            // The wall at x = -3 is the block the gem opens. The spike at x = 0 is tagged Ground
            // and carries KillScr.
            BoxCollider2D wall = Box("wall", -3, 0).GetComponent<BoxCollider2D>();
            Box("spike", 0, 0, typeof(KillScr)).tag = "Ground";
            if (gem) {
                Host.Find("hero").AddComponent<GemFromStartScr>().blocks = new Collider2D[] { wall };
            }
        });
        Press(KeyCode.D, 1.5f);
        // Without the gem the wall stops the hero at x = -4; with it the hero passes to x = -1,
        // near the spike.
        Assert.Equal(gem ? -1f : -4f, Hero.getX(), 1);
        // The hero's second child is expected to be off in both cases, whether the gem was present
        // or not.
        Assert.False(Hero.transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal(gem ? 1 : 0, Hero.GetComponent<UnitScr>().state);
    }

    // The world turns while a rotate button is held.
    [Fact]
    public void RotateWorldTurnsWhileHeld() {
        RotateWorldScr world = null;
        OpenWith(() => world = Scenes.Make("world", null, 0, 0, typeof(RotateWorldScr)).GetComponent<RotateWorldScr>());
        // A short walk comes before the turn. After holding left for 1 s and waiting 0.5 s more,
        // the world reads 25 degrees.
        Press(KeyCode.D, 0.1f);
        world.downL();
        Host.Run(1);
        world.upL();
        Host.Run(0.5f);
        Assert.Equal(25f, world.transform.eulerAngles.z, 0);
        world.downR();
        Host.Run(0.4f);
        // Holding right for 0.4 s takes it from 25 to 15 degrees, which is 10 degrees in 0.4 s, or
        // 25 degrees per second.
        Assert.Equal(15f, world.transform.eulerAngles.z, 0);
    }

    // A collider under the finger is dragged, keeping the grab offset.
    [Fact]
    public void DragMovesTheColliderUnderTheFinger() {
        OpenWith(() => {
            Scenes.Make("mover", null, 0, 0, typeof(MoveWhatTouchScr));
            Box("crate", 0, 3);
        });
        // The grab point (0.2, 3.2) is 0.2 right of and 0.2 above the crate at (0, 3). Moving it
        // to (2.2, 4.2) must leave the crate at (2, 4), so the offset is kept rather than snapping
        // the crate to the finger.
        Vector2 a = ScreenAt(new Vector3(0.2f, 3.2f, 0)), b = ScreenAt(new Vector3(2.2f, 4.2f, 0));
        Host.MouseDown(a.x, a.y);
        Host.Frame();
        Host.MouseMove(b.x, b.y);
        Host.Frame();
        Host.MouseUp();
        Host.Frame();
        Assert.Equal(2f, Host.Find("crate").transform.position.x, 1);
        Assert.Equal(4f, Host.Find("crate").transform.position.y, 1);
    }

    // Enough shaking switches to the next state.
    [Fact]
    public void ShakingSwitchesStates() {
        OpenWith(() => {
            ShakeForDestroy shake = Scenes.Make("shaker", null, 0, 0, typeof(AudioSource), typeof(ShakeForDestroy)).GetComponent<ShakeForDestroy>();
            shake.states = new[] { Scenes.Make("state0", null, 0, 0), Scenes.Inactive(Scenes.Make("state1", null, 0, 0)) };
        });
        // Three alternating tilts are not yet enough; state0 stays on until the fourth tilt below.
        foreach (Vector3 tilt in new[] { new Vector3(-1, -1, -1), new Vector3(1, 1, 1), new Vector3(-1, -1, 1) }) {
            Host.Tilt(tilt.x, tilt.y, tilt.z);
            Host.Frame();
        }
        Assert.True(Host.Find("state0").activeSelf);
        Host.Tilt(1, 0, 0);
        Host.Frame();
        Assert.False(Host.Find("state0").activeSelf);
        Assert.True(Host.Find("state1").activeSelf);
    }

    // The hard-mode tweaks on objects, with hard mode on before the level loads; off,
    // nothing changes.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void HardModeTweaksOnObjects(bool hard) {
        // The mode is set before OpenWith so that the hard-mode scripts read it when the level
        // loads.
        MyConst.isHard = hard;
        OpenWith(() => {
            Scenes.Make("gravity", null, 0, 0, typeof(GravityHardScr));
            Scenes.Make("mini", null, 0, 0, typeof(MiniJumps));
            MoveStuffHardScr spin = Scenes.Make("spin", null, 0, 0, typeof(MoveStuffHardScr)).GetComponent<MoveStuffHardScr>();
            spin.target = Scenes.Make("spinner", null, 0, 8).transform;
            Scenes.Make("moveThis", Host.Find("spinner").transform, 1, 1, typeof(MoveThisInHard)).GetComponent<MoveThisInHard>().hardPlace = new Vector2(2, 3);
            NewPLaceScr np = Scenes.Make("newPlace", null, 0, 0, typeof(NewPLaceScr)).GetComponent<NewPLaceScr>();
            np.newPlace = new Vector2(4, 5);
            np.newScale = new Vector2(2, 2);
            SwitcherInHardScr sw = Scenes.Make("switcher", null, 0, 0, typeof(SwitcherInHardScr)).GetComponent<SwitcherInHardScr>();
            sw.toDisable = new[] { Scenes.Make("easyWay", null, 0, 0) };
            sw.toEnable = new[] { Scenes.Inactive(Scenes.Make("hardWay", null, 0, 0)) };
            ChangeButtons cb = Scenes.Make("buttons", null, 0, 0, typeof(ChangeButtons)).GetComponent<ChangeButtons>();
            cb.b1 = cb.b2 = cb.b3 = Scenes.Make("b", null, 0, 0);
            cb.bb1 = cb.bb2 = cb.bb3 = Scenes.Inactive(Scenes.Make("bb", null, 0, 0));
        });
        // Gravity scale drops to 0.2 in hard mode and stays 1 otherwise.
        Assert.Equal(hard ? 0.2f : 1f, Hero.getRB().gravityScale);
        Press(KeyCode.D, 0.1f);
        Host.KeyDown(KeyCode.W);
        RunUntil(() => Hero.getRB().velocity.y > 0, 0.1f);
        // In hard mode the jump's rise speed lands in 7.6–8, against 10.3–10.7 in normal mode. The
        // hero's copy below must match the same range.
        Assert.InRange(Hero.getRB().velocity.y, hard ? 7.6f : 10.3f, hard ? 8f : 10.7f);
        float angle = Host.Find("spinner").transform.eulerAngles.z;
        Host.Run(1);
        // Over one second the spinner turns 50 degrees in hard mode and not at all otherwise.
        Assert.Equal(hard ? 50f : 0f, Host.Find("spinner").transform.eulerAngles.z - angle, 0);
        Assert.Equal(hard ? 2f : 1f, Host.Find("moveThis").transform.localPosition.x);
        Assert.Equal(hard ? 4f : 0f, Host.Find("newPlace").transform.position.x);
        Assert.Equal(hard ? 2f : 1f, Host.Find("newPlace").transform.localScale.y);
        Assert.Equal(!hard, Host.Find("easyWay").activeSelf);
        Assert.Equal(hard, Host.Find("hardWay").activeSelf);
        Assert.Equal(!hard, Host.Find("b").activeSelf);
        Assert.Equal(hard, Host.Find("bb").activeSelf);
        RunUntil(() => UnityEngine.Object.FindObjectOfType<HeroCopyScr>() != null, 2);
        Rigidbody2D copy = UnityEngine.Object.FindObjectOfType<HeroCopyScr>().GetComponent<Rigidbody2D>();
        RunUntil(() => copy.velocity.y > 0, 0.5f);
        Assert.InRange(copy.velocity.y, hard ? 7.6f : 10.3f, hard ? 8f : 10.7f);
        Tap("pause");
        Tap("menu");
        // After leaving through pause and menu, jumpPower reads 10.7 in both modes.
        Assert.Equal(10.7f, MyConst.jumpPower);
    }

    // The camera tweaks in hard mode, and the cameras in normal mode: CameraScr's
    // size for its width and CameraFollowScr within its bounds.
    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void CameraTweaksAndFollow(bool hard) {
        MyConst.isHard = hard;
        OpenWith(() => {
            GameObject cam = Host.Find("Main Camera");
            cam.AddComponent<CameraOnHeroScr>().newSize = 20;
            Scenes.Make("notMove", null, 0, 0, typeof(CameraNotMoveScr)).GetComponent<CameraNotMoveScr>().vecX = new Vector2(-1, 1);
            Scenes.Make("roll", null, 0, 0, typeof(RollCameraScr));
        });
        Camera cam = Camera.main;
        CameraFollowScr follow = cam.GetComponent<CameraFollowScr>();
        // The expected sizes are width over 1920 times 1080: 20 gives 11.25 in hard mode, and 13
        // gives 7.3125 in normal mode.
        Assert.Equal(hard ? 20 / 1920f * 1080 : 13 / 1920f * 1080, cam.orthographicSize, 3);
        Assert.Equal(hard ? 180f : 0f, cam.transform.eulerAngles.z);
        Assert.Equal(hard ? -1f : 0f, follow.shift.y);
        Press(KeyCode.D, 0.1f);
        // After 0.1 s the camera sits at x = -1 in hard mode and x = -5 otherwise, while both
        // cases reach x ≈ -0.5 after 1.1 s more.
        Assert.Equal(hard ? -1f : -5f, cam.transform.position.x, 1);
        Press(KeyCode.D, 1.1f);
        Assert.Equal(-0.5f, cam.transform.position.x, 0);
    }

    // CamNewSize widens the camera in hard mode.
    [Fact]
    public void CamNewSizeWidensInHardMode() {
        MyConst.isHard = true;
        OpenWith(() => Scenes.Make("wide", null, 0, 0, typeof(CamNewSize)));
        Host.Run(2.5f);
        // 25 / 1920 × 1080 = 14.0625, the widened size expected after 2.5 s.
        Assert.Equal(25 / 1920f * 1080, Camera.main.orthographicSize, 3);
    }

    // CameraAcsScr moves toward the tilt; MoveCamIfSmthScr widens once the hero passes
    // x = ±13.3.
    [Fact]
    public void TiltCameraAndWideningCamera() {
        OpenWith(() => {
            Scenes.Make("acs", null, 0, 0, typeof(CameraAcsScr)).GetComponent<CameraAcsScr>().minMaxX = 2;
            // The position is set after Make, still inside the callback, which puts it at z = -10.
            Host.Find("acs").transform.position = new Vector3(0, 0, -10);
            Scenes.Make("widen", null, 0, 0, typeof(MoveCamIfSmthScr));
        });
        Host.Tilt(0.5f, 0, 0);
        Host.Run(0.5f);
        // Half a second of 0.5 tilt must move it to x = 0.51, inside its minMaxX of 2.
        Assert.Equal(0.51f, Host.Find("acs").transform.position.x, 2);
        Press(KeyCode.A, 1.4f);
        // After 1.4 s of walking left the size is still 7.3125. Once the hero has gone further
        // left it reaches 19.5 / 1920 × 1080 = 10.96875.
        Assert.Equal(13 / 1920f * 1080, Camera.main.orthographicSize, 3);
        Press(KeyCode.A, 0.5f);
        Host.Run(1);
        Assert.Equal(19.5f / 1920f * 1080, Camera.main.orthographicSize, 3);
    }

    // Help pages in turn, shown once per level, hidden in hard mode.
    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void HelpPagesShowOncePerLevel(bool hard) {
        MyConst.isHard = hard;
        OpenWith(() => {
            helpAppearScr help = Scenes.Make("help", null, 0, 0, typeof(helpAppearScr)).GetComponent<helpAppearScr>();
            help.gos = new[] { Scenes.Make("page0", help.transform, 0, 0), Scenes.Inactive(Scenes.Make("page1", help.transform, 0, 0)) };
        });
        // In hard mode the help root is already inactive when the level opens, and nothing more is
        // checked.
        Assert.Equal(!hard, Host.Find("help").activeSelf);
        if (hard) {
            return;
        }
        helpAppearScr h = Get<helpAppearScr>("help");
        h.click();
        Assert.False(Host.Find("page0").activeSelf);
        Assert.True(Host.Find("page1").activeSelf);
        h.click();
        Assert.False(Host.Find("help").activeSelf);
        // After the restart the pages stay hidden, because they were already shown once for this
        // level.
        Tap("restart");
        Assert.False(Host.Find("help").activeSelf);
    }

    // The scripted character walks, jumps from the ground, flies into a finish and is
    // removed.
    [Fact]
    public void CharacterWalksJumpsAndFliesIntoAFinish() {
        CharacterScr c = null;
        OpenWith(() => {
            GameObject go = Box("character", 0, 0, typeof(Rigidbody2D), typeof(SpriteRenderer), typeof(CharacterScr));
            BoxCollider2D check = Scenes.Make("GroundCheck", go.transform, 0, -0.5f, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>();
            check.isTrigger = true;
            check.size = new Vector2(0.8f, 0.1f);
            c = go.GetComponent<CharacterScr>();
            c.speed = 4;
            c.jumpPower = 9;
            c.minYspeed = -15;
            // A layer mask whose only bit is the ground layer's, used for the ground check.
            c.m_WhatIsGround = 1 << Scenes.GroundLayer;
        });
        Press(KeyCode.A, 0.1f);
        c.downLeft();
        Host.Run(0.5f);
        Assert.True(c.GetComponent<SpriteRenderer>().flipX);
        // Half a second at speed 4 to the left: 4 × 0.5 = 2 units, ending near x = -2 from a start
        // of 0.
        Assert.Equal(-2f, c.getX(), 0);
        c.downUp();
        Host.Run(0.2f);
        Assert.True(c.getY() > 1f);
        c.downUp();
        // A second jump while airborne must not set the full jump speed of 9 again.
        Assert.True(c.GetComponent<Rigidbody2D>().velocity.y < 9f);
        c.goToFinish(new Vector3(-2, 3, 0));
        Host.Run(1);
        // One second after goToFinish the character is removed, so the Unity null check succeeds.
        Assert.True(c == null);
    }
}

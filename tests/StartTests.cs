using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

public class StartTests : GameTest {
    // The saved language is applied, one music box outlives the load, the menu opens.
    [Fact]
    public void BootAppliesSavedLanguageAndOpensTheMenuWithMusic() {
        PlayerPrefs.SetString("lang", "Russian");
        Boot();
        Assert.Equal(1, Host.ActiveScene);
        Assert.Equal("СТАРТ", Get<UnityEngine.UI.Text>("startText").text);
        Assert.Single(Object.FindObjectsOfType<MusicScr>());
        Assert.True(MusicScr.instance.menuMusic.isPlaying);
        Assert.False(MusicScr.instance.gameMusic.isPlaying);
    }

    // Level 1 as the example's session plays it: walk right and jump with the on-screen controls,
    // three arrive, the win saves progress and, through the win clip, the star (won before the
    // star bar ran out); Menu on the win panel goes back to the menu.
    [Fact]
    public void SessionWinOpensLevel2AndSavesTheStar() {
        OpenLevel1();
        Host.Pointer("right", EventTriggerType.PointerDown);
        Host.Run(0.2f);
        Hold("jump", 0.1f);
        RunUntil(() => GameScr.instance.isWin, 9);
        Assert.Equal(0, PlayerPrefs.GetInt("1"));
        Host.Run(2);
        Assert.Equal("getStar", Get<Animator>("UI").state);
        Assert.Equal(2, PlayerPrefs.GetInt("lastLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("1"));
        Tap("menuWin");
        Assert.Equal(1, Host.ActiveScene);
    }
}

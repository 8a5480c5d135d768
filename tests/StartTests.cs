using UnityEngine;
using Xunit;

public class StartTests : GameTest {
    // Job 1: the saved language is applied, one music box outlives the load, the menu opens.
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

    // Job 14 as the example's session plays it: walk right, three arrive, the win saves progress
    // and the star.
    [Fact]
    public void SessionWinOpensLevel2AndSavesTheStar() {
        OpenLevel1();
        Press(KeyCode.D, 9);
        Assert.True(GameScr.instance.isWin);
        Host.Run(2);
        Assert.Equal(2, PlayerPrefs.GetInt("lastLevel"));
        Assert.Equal(1, PlayerPrefs.GetInt("1"));
    }
}

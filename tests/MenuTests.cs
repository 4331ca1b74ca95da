/*
 * Drives the game through scripted steps and checks the menus: which panels are active, which sit
 * at the origin and which wait at y -1000, which sprites and flags each button sets, and which log
 * lines appear. Each test calls Start() and then passes commands such as "wait N" and "press Name"
 * to Run, which takes them in order. The waits give a menu time to settle before the next press or
 * assertion. Hero picks are read back through the static Refs fields and the Hero sprites.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start, the menus and the hero pick.
public class MenuTests : GameTest
{
    [Fact]
    public void Start_ShowsTheMainMenuPlaysMusicStartsTheSdksAndTriesTheCrossPromo()
    {
        Start();
        Run("wait 1");

        Assert.True(Find("Main").activeInHierarchy);
        Assert.Equal(Vector3.zero, Find("Main").transform.localPosition);
        foreach (string menu in new[] { "MoreMenu", "SelectMenu1", "SelectMenu2", "PauseMenu" })
            Assert.Equal(-1000f, Find(menu).transform.localPosition.y);
        Assert.True(Get<AudioSource>("CB").isPlaying);
        foreach (string line in new[] { "[Heyzap] start", "[Flurry] startSession", "[GoogleIAB] init", "[PlayGames] authenticate", "logEvent CrossPromo_error" })
            Assert.True(Logged(line), line);
    }

    [Fact]
    public void QuickPlay_OpensTheSecondSelectOnceAndBackReturnsToMain()
    {
        Start();
        Run("wait 2", "press QuickPlay");
        Assert.True(Get<AudioSource>("Sounds").isPlaying);
        // The second press comes right after the first, and the count below must still be 1, so a
        // repeated press is not logged again.
        Run("press QuickPlay", "wait 1");

        Assert.Equal(1, Count("logEvent btn_quickplay"));
        Assert.False(Find("Main").activeSelf);
        Assert.True(Find("SelectMenu2").activeInHierarchy);
        Assert.Equal(Vector3.zero, Find("SelectMenu2").transform.localPosition);
        Assert.Equal("opponentTitle", Get<Image>("SecondTitle").sprite.name);
        // For QuickPlay, duel is false and SecondTitle shows opponentTitle. The next test expects
        // TwoPlayers to set duel true and show player2Title.
        Assert.False(Get<KeepersMove>("gameControllerOBJ").duel);

        Run("press BackSelect2", "wait 1");
        Assert.True(Logged("logEvent btn_back_select2"));
        Assert.False(Find("SelectMenu2").activeSelf);
        Assert.Equal(Vector3.zero, Find("Main").transform.localPosition);
    }

    [Fact]
    public void TwoPlayersWorldCupAndMore_OpenTheirScreensAndBackReturns()
    {
        Start();
        Run("wait 2", "press TwoPlayers", "wait 1");
        Assert.Equal("player2Title", Get<Image>("SecondTitle").sprite.name);
        Assert.True(Get<KeepersMove>("gameControllerOBJ").duel);

        Run("press BackSelect2", "wait 2", "press WorldCup", "wait 1");
        // Tags.worldcup is a static flag, and pressing WorldCup sets it.
        Assert.True(Tags.worldcup);
        Assert.Equal(Vector3.zero, Find("SelectMenu1").transform.localPosition);

        Run("press BackSelect1", "wait 2", "press More", "wait 1");
        Assert.Equal(Vector3.zero, Find("MoreMenu").transform.localPosition);

        Run("press BackMore", "wait 1");
        Assert.True(Find("Main").activeInHierarchy);
        foreach (string line in new[] { "btn_twoplayers", "btn_worldcup", "btn_back_select1", "btn_more", "btn_back_more" })
            Assert.True(Logged("logEvent " + line), line);
    }

    [Fact]
    public void SelectOne_ArrowsWrapOverSixHeroesOnlyInTheWorldCup()
    {
        Start();
        Run("wait 2", "press WorldCup", "wait 1", "press HeroPrev");
        // HeroPrev from hero 0 wraps to index 5, the last of six heroes, whose sprite is hero6.
        Assert.Equal(5, Refs.selectHero1);
        Assert.Equal("hero6", Get<Image>("Hero").sprite.name);

        Run("press HeroNext");
        Assert.Equal(0, Refs.selectHero1);

        // Once worldcup is cleared, HeroNext leaves selectHero1 at 0, so the arrows only move in
        // World Cup mode.
        Tags.worldcup = false;
        Run("press HeroNext");
        Assert.Equal(0, Refs.selectHero1);
    }

    [Fact]
    public void SelectTwo_PickersWrapAndSkipEachOthersHero()
    {
        Start();
        Run("wait 2", "press QuickPlay", "wait 1", "press Hero2Prev");
        Assert.Equal(5, Refs.selectMultipleHero2);
        Assert.Equal("hero6", Get<Image>("Hero2").sprite.name);

        Run("press Hero1Prev");
        // Hero2 already holds 5, so Hero1Prev from 0 skips 5 and lands on 4.
        Assert.Equal(4, Refs.selectMultipleHero1);

        Run("press Hero1Next");
        // From 4, Hero1Next would reach 5, which Hero2 holds, so it skips past it and wraps to 0.
        Assert.Equal(0, Refs.selectMultipleHero1);
        Assert.Equal("hero1", Get<Image>("Hero1").sprite.name);
    }
}

/*
 * Checks how the game uses its outside services by reading log lines, the saved prefs file and
 * scene objects. The services covered are mute, social and store links, Play Games boards and
 * achievements, the cross-promo overlay, and interstitial ads. Cross-promo tests set Server to a
 * PromoServer before Start(), passing a first value and a list of bundle ids. The tests then read
 * and edit the server's Files and count its Requests. Prefs is a file of tab-separated lines that
 * the tests read, write and delete, and a second Start() in the same test sees what the first one
 * saved.
 */
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Mute, links, Play Games, cross-promo and ads.
public class ServiceTests : GameTest
{
    [Fact]
    public void Mute_MutesEverySourceSavesThePrefAndHoldsAfterARestart()
    {
        Start();
        Run("wait 2", "press Mute");
        Assert.Equal("muteOn", Get<Image>("Mute").sprite.name);
        // One press must mute every AudioSource in the scene, not just the music.
        foreach (AudioSource source in Object.FindObjectsOfType(typeof(AudioSource)) as AudioSource[])
            Assert.True(source.mute, source.name);
        // The saved pref line holds type i, key mute and value 1, separated by tabs.
        Assert.Contains("i\tmute\t1", File.ReadAllLines(Prefs));
        Run("wait 0.3", "press More");
        Assert.False(Get<AudioSource>("Sounds").isPlaying);

        // The second Start() reads the saved mute pref, so the music source CB does not start.
        Start();
        Run("wait 2");
        Assert.False(Get<AudioSource>("CB").isPlaying);

        // Unmuting must restart the music and crowd sources, not just clear their mute flags.
        Run("press Mute");
        Assert.Equal("muteOff", Get<Image>("Mute").sprite.name);
        Assert.True(Get<AudioSource>("Crowd1").isPlaying);
        Assert.False(Get<AudioSource>("Crowd1").mute);
        Assert.True(Get<AudioSource>("CB").isPlaying);
    }

    [Fact]
    public void Links_OpenTheAppLinkThenTheWebPageAndTheStorePages()
    {
        Start();
        // Each link first opens its app scheme. At 0.9 s the Facebook web page has not opened yet,
        // and 0.2 s later, 1.1 s in all, it has.
        Run("wait 2", "press More", "wait 1", "press Facebook", "press Twitter", "wait 0.9");
        Assert.True(Logged("OpenURL fb://profile/"));
        Assert.True(Logged("OpenURL twitter://user"));
        Assert.False(Logged("OpenURL https://www.facebook.com/"));

        Run("wait 0.2", "press Youtube", "press MoreGames", "press Rate");
        Assert.True(Logged("OpenURL https://www.facebook.com/"));
        Assert.True(Logged("OpenURL https://twitter.com/"));
        Assert.True(Logged("OpenURL https://www.youtube.com/"));
        // The market links are matched by prefix only, so any id after the prefix passes.
        Assert.True(Logged("OpenURL market://search?q=pub:"));
        Assert.True(Logged("OpenURL market://details?id="));
        foreach (string e in new[] { "btn_facebook", "btn_twitter", "btn_youtube", "btn_more_games", "btn_rate" })
            Assert.True(Logged("logEvent " + e), e);
    }

    [Fact]
    public void PlayGames_BoardsShowWhenSignedInAndSignInStartsWhenNot()
    {
        Start();
        Run("wait 2", "press More", "wait 1", "press Leaderboard", "press Achievements");
        Assert.True(Logged("[PlayGames] showLeaderboards"));
        Assert.True(Logged("[PlayGames] showAchievements"));

        // Clears the private static signedIn field by reflection, so Leaderboard now starts a
        // sign-in. The authenticate count goes from 1, logged at start, to 2.
        typeof(Prime31.PlayGameServices).GetField("signedIn", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
        Run("press Leaderboard");
        Assert.Equal(2, Count("[PlayGames] authenticate"));
    }

    [Fact]
    public void PlayGames_TheTenthStealUnlocksItsAchievementAndEveryStealSubmitsAScore()
    {
        StartMatch("QuickPlay");
        Run("wait 2.6");
        GameObject player = Find("playerOBJ"), opponent = Find("opponentOBJ"), ball = Find("ballOBJ");
        // steals starts at 9, so one more steal makes 10, the count named by
        // ACHIEVEMENT_ID_STEALS_10.
        Get<PlayerMovement>("playerOBJ").steals = 9;
        // The opponent is placed 1 unit from the player, and the ball is kicked to it with zero
        // velocity. Until then waits up to 0.1 s for the opponent to hold the ball.
        opponent.transform.position = player.transform.position + new Vector3(1f, 0f, 0f);
        Kick(opponent.transform.position, Vector3.zero);
        Assert.True(Until(() => ball.transform.parent == opponent.transform, 0.1f));

        // The touch of finger 2 at screen point 1700, 200 and its lift are the input under test.
        // After it, steals is 10 and the opponent is down.
        Run("touch 2 1700 200", "wait 0.02", "lift 2", "wait 0.02");
        Assert.Equal(10, Get<PlayerMovement>("playerOBJ").steals);
        Assert.True(Logged("[PlayGames] unlockAchievement ACHIEVEMENT_ID_STEALS_10"));
        Assert.True(Logged("[PlayGames] submitScore"));
        Assert.True(Get<OpponentMovement>("opponentOBJ").isDown);
    }

    [Fact]
    public void CrossPromo_ShowsTheFirstAppAndItsBannerOpensTheStorePage()
    {
        Server = new PromoServer("1", "com.example.first", "com.example.second");
        Start();
        Run("wait 2.2");
        Assert.True(Logged("logEvent CrossPromo_show {BundleId=com.example.first}"));
        // The texture is named after the bundle id plus .png, the same name as the /img/ file the
        // download-failure test removes.
        Assert.Equal("com.example.first.png", CrossPromo.Instance.imgLandscape.texture.name);
        Assert.True(Find("promoL").activeInHierarchy);
        Assert.False(Find("promoP").activeSelf);
        string mouth = Get<Image>("Mascot").sprite.name;
        // The mascot sprite must change from its first frame within 3 s, then reach mouth4 within
        // 3 s more.
        Assert.True(Until(() => Get<Image>("Mascot").sprite.name != mouth, 3f));
        Assert.True(Until(() => Get<Image>("Mascot").sprite.name == "mouth4", 3f));

        Run("press Banner");
        Assert.True(Logged("OpenURL market://details?id=com.example.first"));
        // Pressing the banner hides the overlay as well as opening the store page.
        Assert.False(Find("CrossPromoOverlay").activeSelf);
    }

    [Fact]
    public void CrossPromo_CloseFadesAndTheFlyoutHidesTheOverlay()
    {
        Server = new PromoServer("1", "com.example.first");
        Start();
        Run("wait 2.2", "press Close");
        // Right after the overlay shows, Close does not respond; one second later it does.
        Assert.True(Logged("press Close: not interactable"));

        Run("wait 1", "press Close", "wait 0.5");
        Assert.True(Logged("logEvent CrossPromoClose {BundleId=com.example.first}"));
        // Half a second after Close, the banner alpha is below 0.1 but the overlay is still
        // active. By 1.1 s after the press the overlay is gone.
        Assert.True(FonasFade.fadeout);
        Assert.True(Get<RawImage>("Banner").color.a < 0.1f);
        Assert.True(Find("CrossPromoOverlay").activeSelf);
        Run("wait 0.6");
        Assert.False(Find("CrossPromoOverlay").activeSelf);
    }

    [Fact]
    public void CrossPromo_SkipsInstalledAppsAndWaitsForTheIntervalOnTheNextStart()
    {
        Server = new PromoServer("1", "com.example.first", "com.example.second");
        // com.example.first is passed to Start as installed, so the second app is shown instead.
        Start(1, "com.example.first");
        Run("wait 1");
        Assert.True(Logged("CrossPromo_show {BundleId=com.example.second}"));

        // The second Start keeps the prefs saved by the first, and no promo shows because the
        // interval since the last show has not passed.
        Start(1, "com.example.first");
        Run("wait 1");
        Assert.False(Logged("CrossPromo_show"));
        Assert.False(Find("CrossPromoOverlay").activeSelf);
    }

    [Fact]
    public void CrossPromo_AFailedDownloadIsLoggedAndOnOtherThanOneShowsNothing()
    {
        Server = new PromoServer("1", "com.example.first");
        // With the image removed, the download fails with 404, and the error is logged with the
        // bundle id.
        Server.Files.Remove("/img/com.example.first.png");
        Start();
        Run("wait 1");
        Assert.True(Logged("CrossPromo_error {BundleId=com.example.first, Error Type=404"));
        Assert.False(Find("CrossPromoOverlay").activeSelf);

        Server.Dispose();
        Server = new PromoServer("0", "com.example.first");
        // The prefs are deleted so saved state from the first run cannot be what holds the promo
        // back. With "0", only one request is made and nothing follows it.
        File.Delete(Prefs);
        Start();
        Run("wait 1");
        Assert.Equal(1, Server.Requests);
        Assert.False(Logged("CrossPromo_"));
        Assert.False(Find("CrossPromoOverlay").activeSelf);
    }

    [Fact]
    public void Ads_TheMainMenusInterstitialHoldsTimeAndMusicWhileItShows()
    {
        Start();
        // At 0.6 s after start the interstitial is up, time is stopped and the music is muted. One
        // second later both are restored.
        Run("wait 0.6");
        Assert.True(Logged("[Heyzap] interstitial shown"));
        Assert.Equal(0f, Time.timeScale);
        Assert.True(Get<AudioSource>("CB").mute);

        Run("wait 1");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Get<AudioSource>("CB").mute);
    }

    [Fact]
    public void Ads_WithTheAdsPrefSetNoInterstitialShowsAndNoCrossPromoIsFetched()
    {
        // Set by the test alone: the game sets no "ads" pref itself.
        File.WriteAllText(Prefs, "i\tads\t1\n");
        Server = new PromoServer("1", "com.example.first");
        Start();
        // The run goes from the menu to a match, then pause, quit and back, which makes two scene
        // loads. Through all of it no interstitial shows and the server gets no requests.
        Run("wait 2", "press QuickPlay", "wait 1", "press Play2", "wait 2.6", "click PauseButton", "wait 1", "press Quit", "wait 2");
        Assert.Equal(2, Count("[Scene] loaded"));
        Assert.False(Logged("[Heyzap] interstitial shown"));
        Assert.Equal(0, Server.Requests);
    }
}

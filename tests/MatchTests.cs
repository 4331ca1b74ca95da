/*
 * Drives whole matches through the host's text commands (waits, menu presses, clicks, and finger
 * touches and lifts at pixel positions) and checks the game by object name, through component
 * fields, texts, static fields of Tags and Refs, and logged lines. Each test starts from
 * GameTest's Start or StartMatch, then moves time on with wait commands or with Until, which runs
 * at most sixty frames for each second asked for. To reach a goal or the end of time quickly,
 * several tests write game state directly: the ball's position and velocity through Kick, the
 * clock field laikas, the scores, Tags.step or Tags.overtime. Counting "[Scene] loaded" lines
 * tells the first load apart from a return to the menu.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Quick play, duel, world cup, pause, and the match rules they rest on.
public class MatchTests : GameTest
{
    /// <summary>
    /// With seed 1 the quick match pairs hero h1 with rival oh2, and 0.1 s in, the countdown text
    /// perejimasOBJ still shows 3.
    /// </summary>
    [Fact]
    public void QuickPlay_HeroesCountdownThenThePlayerRunsToTheBallChargesAndShoots()
    {
        StartMatch("QuickPlay");
        Run("wait 0.1");
        Assert.True(Find("h1").activeSelf);
        Assert.True(Find("oh2").activeSelf);
        Assert.Equal("ironpants@", Get<Tags>("Tags").whichHero);
        Assert.Equal("chickenpants@", Get<Tags>("Tags").whichHero1);
        Assert.Equal("3", Text("perejimasOBJ"));

        GameObject ball = Find("ballOBJ"), player = Find("playerOBJ");
        // Finger 1 at pixel (500, 184) is held through the 2.5 s countdown, then Until allows up
        // to 60 more frames for the ball to become a child of the player, which is how possession
        // shows.
        Run("touch 1 500 184", "wait 2.5");
        Assert.False(Find("perejimasOBJ").activeSelf);
        Assert.True(Until(() => ball.transform.parent == player.transform, 1f));
        Assert.True(player.transform.position.x > -1f);

        // Finger 2 at x 1700, far right, brings up the kick bar and grows Fill's x scale past 0.2
        // within 0.2 s.
        Run("lift 1", "touch 2 1700 200", "wait 0.2");
        Assert.True(Find("KickBar").activeSelf);
        Assert.True(Find("Fill").transform.localScale.x > 0.2f);
        // The full bar blinks; sliding off the kick zone empties it and shows its sprite again.
        Assert.True(Until(() => Get<Image>("Fill").sprite == null, 1f));
        Run("touch 2 1000 200", "wait 0.02");
        Assert.Equal("kickBar", Get<Image>("Fill").sprite.name);

        // Charging again and lifting finger 2 releases the shot: 0.04 s later the ball is free and
        // moving right at more than 5 units per second.
        Run("touch 2 1700 200", "wait 0.2", "lift 2", "wait 0.04");
        Assert.NotEqual(player.transform, ball.transform.parent);
        Assert.True(ball.GetComponent<Rigidbody>().velocity.x > 5f);
        Assert.Equal("59", Text("Laikas"));
    }

    [Fact]
    public void QuickPlay_TheOpponentStealsTheBallAndScoresAtTheLeftGoal()
    {
        StartMatch("QuickPlay");
        GameObject ball = Find("ballOBJ"), player = Find("playerOBJ"), opponent = Find("opponentOBJ");
        Run("touch 1 500 184", "wait 2.5");
        Assert.True(Until(() => ball.transform.parent == player.transform, 1f));
        Run("lift 1");
        Assert.True(Until(() => ball.transform.parent == opponent.transform, 3f));
        Assert.True(Get<PlayerMovement>("playerOBJ").isDown);

        // A goal at the left end shows as Score2 reaching 1 with the ball past x -8.5; Score1
        // carries a trailing dash, so "0-" means no goals for the player.
        Assert.True(Until(() => Text("Score2") == "1", 15f));
        Assert.True(ball.transform.position.x < -8.5f);
        Assert.Equal("0-", Text("Score1"));
    }

    [Fact]
    public void Keepers_TheKeeperOfTheBallsHalfFollowsItAndTheOtherGoesToTheMiddle()
    {
        StartMatch("QuickPlay");
        Run("wait 2.6");
        // The ball rests at x -5, in the left half, with z 1.2, and the right keeper is moved to z
        // 1.5; 0.3 s later the left keeper should match the ball's z and the right one be back at
        // 0, each to one decimal place.
        Kick(new Vector3(-5f, 0.25f, 1.2f), Vector3.zero);
        Find("keeper2OBJ").transform.position = new Vector3(8f, 0.5f, 1.5f);
        Run("wait 0.3");
        Assert.Equal(1.2f, Find("keeper1OBJ").transform.position.z, 1);
        Assert.Equal(0f, Find("keeper2OBJ").transform.position.z, 1);
    }

    [Fact]
    public void Ball_AGoalInTheMouthScoresAndRestartsFromKickOff()
    {
        StartMatch("QuickPlay");
        Run("wait 2.6");
        // At 10 units per second the ball needs about 0.15 s to go from x 7 to x 8.5, inside the
        // 0.3 s wait; z 1.5 is in the mouth, z 2.5 in the next test is not.
        Kick(new Vector3(7f, 0.25f, 1.5f), new Vector3(10f, 0f, 0f));
        Run("wait 0.3");
        Assert.Equal("1-", Text("Score1"));
        Assert.True(Get<Ball>("ballOBJ").gameOver);
        Assert.False(Get<HandleTime>("Laikas").enabled);

        // Two seconds after the goal the kick-off is set up, and 2.6 s more ends its countdown.
        Run("wait 2");
        Assert.True(Find("perejimasOBJ").activeSelf);
        Assert.Equal(new Vector3(0f, 0.25f, 0f), Find("ballOBJ").transform.position);
        Assert.Equal(-1.5f, Find("playerOBJ").transform.position.x);

        Run("wait 2.6");
        Assert.False(Get<Ball>("ballOBJ").gameOver);
        Assert.True(Get<PlayerMovement>("playerOBJ").enabled);
        Assert.True(Get<HandleTime>("Laikas").enabled);
    }

    [Fact]
    public void Ball_OutsideTheMouthBouncesBackIntoThePitch()
    {
        StartMatch("QuickPlay");
        Run("wait 2.6");
        Kick(new Vector3(7f, 0.25f, 2.5f), new Vector3(10f, 0f, 0f));
        Run("wait 0.2");
        Assert.Equal("0-", Text("Score1"));
        Assert.True(Find("ballOBJ").transform.position.x <= 8.5f);
        Assert.True(Get<Rigidbody>("ballOBJ").velocity.x < 0f);
    }

    [Fact]
    public void Clock_ATieStartsOvertimeWithTheClockOffAndTheNextGoalEndsTheMatch()
    {
        StartMatch("QuickPlay");
        Run("wait 2.6");
        // With the score level, time runs out within the 0.2 s wait, which starts overtime with a
        // new countdown.
        Get<HandleTime>("Laikas").laikas = 0.6f;
        Run("wait 0.2");
        Assert.True(Tags.overtime);
        Assert.True(Find("perejimasOBJ").activeSelf);
        Assert.False(Get<OpponentMovement>("opponentOBJ").enabled);

        Run("wait 2.6");
        Assert.True(Get<OpponentMovement>("opponentOBJ").enabled);
        Assert.False(Get<HandleTime>("Laikas").enabled);

        Kick(new Vector3(7f, 0.25f, 0f), new Vector3(10f, 0f, 0f));
        // The menu comes back between 4.9 and 5.3 s after the overtime goal.
        Run("wait 4.9");
        Assert.Equal("1-", Text("Score1"));
        Assert.Equal(1, Count("[Scene] loaded"));
        Run("wait 0.4");
        Assert.Equal(2, Count("[Scene] loaded"));
        Assert.False(Tags.overtime);
    }

    [Fact]
    public void Clock_ADecidedMatchGoesBackToTheMenuFiveSecondsAfterTime()
    {
        StartMatch("QuickPlay");
        Run("wait 2.6");
        // A 1-0 score when time runs out means no overtime, and the menu (Main) is back between 5
        // and 5.4 s later.
        Get<HandleScore>("ScoreHandle").score1 = 1;
        Get<HandleTime>("Laikas").laikas = 0.6f;
        Run("wait 5");
        Assert.False(Tags.overtime);
        Assert.True(Get<Ball>("ballOBJ").gameOver);
        Run("wait 0.4");
        Assert.Equal(2, Count("[Scene] loaded"));
        Assert.True(Find("Main").activeInHierarchy);
    }

    [Fact]
    public void Duel_CameraGoesTopDownBothSticksMoveAndTacklesWorkBothWays()
    {
        // Rotated 90 degrees about x, the camera looks straight down.
        StartMatch("TwoPlayers");
        Run("wait 1.5");
        Transform camera = Find("MainCamera").transform;
        Assert.Equal(new Vector3(0f, 14.5f, 0f), camera.position);
        Assert.Equal(90f, camera.rotation.eulerAngles.x, 1);

        GameObject one = Find("playerOBJ"), two = Find("opponentOBJ"), ball = Find("ballOBJ");
        // Player one reaches the ball first; the asserts below show that a tap at (1700, 900)
        // knocks player one down and a tap at (300, 200) knocks player two down.
        Run("wait 3", "touch 1 300 896", "touch 2 1600 184", "wait 0.5", "lift 1", "wait 0.1", "lift 2");
        Assert.Equal(one.transform, ball.transform.parent);
        Assert.True(two.transform.position.x < 2f);

        Run("touch 3 1700 900", "wait 0.05", "lift 3", "wait 0.05");
        Assert.True(Get<PlayerMovement>("playerOBJ").isDown);
        Assert.NotEqual(one.transform, ball.transform.parent);

        Run("wait 1.2", "touch 4 300 200", "wait 0.05", "lift 4", "wait 0.05");
        Assert.True(Get<PlayerTwo>("opponentOBJ").isDown);
        Assert.Equal(one.transform, ball.transform.parent);

        // Holding (300, 200) for 0.3 s and lifting makes player one shoot and score.
        Run("touch 4 300 200", "wait 0.3", "lift 4", "wait 1.5");
        Assert.Equal("1-", Text("Score1"));

        Run("wait 4.6", "touch 5 1600 184");
        Assert.True(Until(() => ball.transform.parent == two.transform, 1.5f));
        // After the next kick-off, holding (1700, 900) for 0.2 s makes player two shoot left.
        Run("lift 5", "touch 3 1700 900", "wait 0.2", "lift 3", "wait 0.04");
        Assert.True(ball.GetComponent<Rigidbody>().velocity.x < -5f);
    }

    [Fact]
    public void WorldCup_FirstRivalSkipsTheOwnHeroAndAWinStartsAFasterNextStage()
    {
        Start();
        // Two HeroNext presses select h3, and the five scheme icons list the rivals without
        // rival3.
        Run("wait 2", "press WorldCup", "wait 1", "press HeroNext", "press HeroNext", "press Play1", "wait 0.1");
        Assert.Equal(1, Tags.step);
        Assert.True(Find("h3").activeSelf);
        Assert.True(Find("oh1").activeSelf);
        Assert.Equal(new[] { "rival1", "rival2", "rival4", "rival5", "rival6" },
            Enumerable.Range(1, 5).Select(i => Get<GUITexture>("schemeIcon" + i).texture.name));

        Run("wait 2.6");
        // A 2-0 lead at the end of time wins the stage: step becomes 2, worldOBJ shows for about 5
        // s, then stage 2 starts against oh2 with the new speeds.
        Get<HandleScore>("ScoreHandle").score1 = 2;
        Get<HandleTime>("Laikas").laikas = 0.6f;
        Run("wait 5.5");
        Assert.Equal(2, Tags.step);
        Assert.True(Find("worldOBJ").activeSelf);
        Assert.False(Find("playerOBJ").activeSelf);

        Run("wait 5");
        Assert.False(Find("worldOBJ").activeSelf);
        Assert.True(Find("oh2").activeSelf);
        Assert.True(Find("perejimasOBJ").activeSelf);
        Assert.Equal(0.28f, Get<KeepersMove>("gameControllerOBJ").keeperSpeed2, 3);
        Assert.Equal(4.34f, Get<OpponentMovement>("opponentOBJ").speed, 3);
    }

    /// <summary>
    /// Step 1 lost 0-2 and step 5 won 3-0 both reload the menu, and Tags.step keeps the value the
    /// test wrote.
    /// </summary>
    [Theory]
    [InlineData(1, 0, 2)]
    [InlineData(5, 3, 0)]
    public void WorldCup_ALostStageOrTheFifthWinGoesBackToTheMenu(int step, int score1, int score2)
    {
        Start();
        Run("wait 2", "press WorldCup", "wait 1", "press Play1", "wait 2.6");
        Tags.step = step;
        Get<HandleScore>("ScoreHandle").score1 = score1;
        Get<HandleScore>("ScoreHandle").score2 = score2;
        Get<HandleTime>("Laikas").laikas = 0.6f;
        Run("wait 5.5");
        Assert.Equal(2, Count("[Scene] loaded"));
        Assert.Equal(step, Tags.step);
    }

    [Fact]
    public void Pause_StopsPlayResumeRestartsItAndQuitReportsAndReloads()
    {
        Start();
        Run("wait 2", "press QuickPlay", "wait 1", "press Hero2Next", "press Play2", "wait 2.6", "click PauseButton");
        Assert.False(Get<PlayerMovement>("playerOBJ").enabled);
        Assert.False(Get<HandleTime>("Laikas").enabled);
        Assert.False(Get<AudioSource>("CB").isPlaying);
        Run("wait 1");
        Assert.Equal(Vector3.zero, Find("PauseMenu").transform.localPosition);

        Run("press Resume", "wait 0.1");
        Assert.True(Get<AudioSource>("CB").isPlaying);
        Assert.True(Get<PlayerMovement>("playerOBJ").enabled);
        Assert.True(Get<HandleTime>("Laikas").enabled);

        // Quitting logs the QUIT event with score 0:0 and a Time beginning with 5, shows an
        // interstitial, leaves Refs.selectMultipleHero2 at 1 after the single Hero2Next press, and
        // reloads within 0.05 s.
        Run("click PauseButton", "wait 1", "press Quit");
        Assert.Contains(Game.Lines, l => l.StartsWith("[Flurry] logEvent QUIT {Score=0:0, Time=5"));
        Assert.True(Logged("[Heyzap] interstitial shown"));
        Assert.Equal(1, Refs.selectMultipleHero2);
        Run("wait 0.05");
        Assert.Equal(2, Count("[Scene] loaded"));
    }

    [Fact]
    public void Resume_InOvertimeLeavesTheClockOffAndInADuelLerpsTheCameraBack()
    {
        StartMatch("TwoPlayers");
        // With overtime forced on, resuming leaves the clock disabled, and the camera moves back
        // from its pause position to the top-down one within 1 s.
        Run("wait 4.1");
        Tags.overtime = true;
        Run("click PauseButton", "wait 1");
        Assert.Equal(new Vector3(0f, 12.5f, -7.7f), Find("MainCamera").transform.position);

        Run("press Resume", "wait 1");
        Assert.False(Get<HandleTime>("Laikas").enabled);
        Assert.True(Get<PlayerTwo>("opponentOBJ").enabled);
        Assert.Equal(new Vector3(0f, 14.5f, 0f), Find("MainCamera").transform.position);
    }
}

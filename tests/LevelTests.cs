/*
 * Drives a GamePlay level through its pause menu, its end buttons, a forced win or loss and the
 * loading screen. It checks the GameConstants flags, the scene Player ends on, and the ad and
 * sound lines captured from the console. Most tests load GamePlay with Play and act through Click,
 * so that one 20 ms frame runs before the asserts. Pause is the way to reach the paused menu that
 * holds the end buttons.
 */
using System;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    /// <summary>
    /// Each end button, with the scene it is expected to load: Next and Restart both reload
    /// GamePlay, and Home returns to MainMenu.
    /// </summary>
    static readonly (Action<CommanBtns> click, string scene)[] endButtons =
    {
        (buttons => buttons.Btn_Next(), "GamePlay"),
        (buttons => buttons.Btn_Restart(), "GamePlay"),
        (buttons => buttons.Btn_Home(), "MainMenu"),
    };

    static void Pause() => Click(() => Find<InGameUI>().Btn_Pause());

    [Fact]
    public void PauseOpensThePausedMenuInAStartedLevel()
    {
        Play("GamePlay");
        Pause();

        Assert.True(GameConstants.isGamePaused);
        Assert.True(Shown("PausedMenu"));
    }

    [Fact]
    public void PauseDoesNothingUnlessTheLevelIsRunningYetCounts()
    {
        Play("GamePlay");
        var states = new Action[]
        {
            () => GameConstants.isGameStarts = false,
            () => GameConstants.isGamePaused = true,
            () => GameConstants.isGameOver = true,
            () => GameConstants.isGameCompleted = true,
        };
        // Each pass resets a running, unpaused level and then breaks one condition, so the paused
        // menu must stay shut. adCounter is still expected to rise by one per press, reaching 4
        // after the four passes.
        for (int i = 0; i < states.Length; i++)
        {
            GameConstants.isGameStarts = true;
            GameConstants.isGamePaused = GameConstants.isGameOver = GameConstants.isGameCompleted = false;
            states[i]();
            Pause();
            Assert.False(Shown("PausedMenu"));
            Assert.Equal(i + 1, GameConstants.adCounter);
        }
    }

    [Fact]
    public void ResumeUnpausesAndClosesOnlyAfterATenthOfASecond()
    {
        Play("GamePlay");
        Pause();
        Find<CommanBtns>().Btn_Resume();

        // Btn_Resume runs with no frame after it. Run(0.08f) is four 20 ms frames, so the menu is
        // still up; the fifth frame, 100 ms after the press, is expected to close it.
        Player.Run(0.08f);
        Assert.True(GameConstants.isGamePaused);
        Assert.True(Shown("PausedMenu"));
        Player.Run(0.02f);
        Assert.False(GameConstants.isGamePaused);
        Assert.False(Shown("PausedMenu"));
    }

    [Fact]
    public void NextRestartAndHomeLoadTheirScenesAfterAnInterstitial()
    {
        // Starting at level 4, only Next is expected to change LevelSelected, which gives the
        // final 5. Each of the three presses should print one Chartboost interstitial.
        GameConstants.LevelSelected = 4;
        foreach (var (click, scene) in endButtons)
        {
            Play("GamePlay");
            InGameUI hud = Find<InGameUI>();
            Pause();
            Click(() => click(Find<CommanBtns>()));
            // hud was found in the old scene; the scene load kills it, so it converts to false.
            Assert.False(hud);
            Assert.Equal(scene, Player.scene);
        }
        Assert.Equal(5, GameConstants.LevelSelected);
        Assert.Equal(3, Count("Ad: Chartboost interstitial"));
    }

    [Fact]
    public void NextRestartAndHomeSkipTheInterstitialAtCountFive()
    {
        foreach (var (click, _) in endButtons)
        {
            Play("GamePlay");
            Pause();
            // The counter is set after Pause, since a pause press itself moves adCounter, as the
            // test above shows.
            GameConstants.adCounter = 5;
            Click(() => click(Find<CommanBtns>()));
        }
        Assert.Equal(0, Count("Ad: Chartboost interstitial"));
    }

    [Fact]
    public void NextStaysOnTheLastLevel()
    {
        GameConstants.LevelSelected = GameConstants.indexCount;
        Play("GamePlay");
        Pause();
        Click(() => Find<CommanBtns>().Btn_Next());

        Assert.Equal(GameConstants.indexCount, GameConstants.LevelSelected);
    }

    [Fact]
    public void ACompletedLevelShowsItsScoreMergedIntoTheTopFiveAndUnlocksTheNext()
    {
        GameConstants.HighScore = "300,200,150,50,10";
        GameConstants.UnlockedLevel = GameConstants.LevelSelected = 2;
        Play("GamePlay");
        Click(() => Find<Board>().Win());

        GameCompleted panel = Find<GameCompleted>();
        int score = int.Parse(panel.lbl_score.text);
        // Against the saved 300,200,150,50,10, any score in this range lands third, and the old
        // fifth score of 10 drops off the list.
        Assert.InRange(score, 160, 198);
        Assert.Equal("2", panel.lbl_level.text);
        Assert.Equal("300,200," + score + ",150,50", GameConstants.HighScore);
        Assert.Equal(3, GameConstants.UnlockedLevel);
        Assert.Equal(1, Count("Sound: gameComplete"));
    }

    [Fact]
    public void CompletingAnEarlierLevelUnlocksNothing()
    {
        GameConstants.UnlockedLevel = 5;
        GameConstants.LevelSelected = 2;
        Play("GamePlay");
        Click(() => Find<Board>().Win());

        Assert.Equal(5, GameConstants.UnlockedLevel);
    }

    [Fact]
    public void GameOverPlaysItsClipAndCountsTowardsTheAd()
    {
        Play("GamePlay");
        Click(() => Find<Board>().Lose());

        Assert.True(Shown("GameOver"));
        Assert.Equal(1, Count("Sound: gameOver"));
        Assert.Equal(1, GameConstants.adCounter);
    }

    [Fact]
    public void TheFifthCountShowsAVideoAdAndResets()
    {
        Play("GamePlay");
        GameConstants.adCounter = 4;
        Click(() => Find<Board>().Lose());

        Assert.Equal(1, Count("Ad: Unity video"));
        Assert.Equal(0, GameConstants.adCounter);
    }

    [Fact]
    public void TheLoadingScreenReachesGamePlayByItself()
    {
        // Player.Play loads the scene without running a frame, so the scene is still Loading. The
        // five frames of Run(0.1f) are expected to carry it on to GamePlay.
        Player.Play("Loading");
        Assert.Equal("Loading", Player.scene);

        Player.Run(0.1f);
        Assert.Equal("GamePlay", Player.scene);
    }
}

/*
 * Drives the loaded game scene through simulated clicks, Escape key releases and static
 * UIEventController triggers. It then checks which panels are active, what the texts show and
 * which service calls appear in the captured log lines. Every test calls Run() before its first
 * click and then moves time forward with Run(seconds), so the waits encode timings such as the
 * camera move and the banner delay. The constructor subscribes a run counter to a static event for
 * the life of each test, and the helpers find objects by name or by parent/name path, inactive
 * ones included.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class UIControllerTests : SceneTest
{
    /// <summary>
    /// Log line that the banner timing checks look for; the matching False call is asserted
    /// literally where the pause hides the banner.
    /// </summary>
    private const string BannerOn = "AdController.ShowBanner(True)";
    /// <summary>
    /// Counts OnNewRunStarted raises for the current test only, since each test gets a fresh
    /// instance and its own subscription.
    /// </summary>
    private int newRuns;

    public UIControllerTests()
    {
        // Marks the tutorial test as already decided, so the run and tutorial logic starts from
        // that state in every test.
        PlayerPrefs.SetInt("TutorialTestDecided", 1);
        Action counter = () => newRuns++;
        UIEventController.OnNewRunStarted += counter;
        // The event is reached through the type, so the handler would outlive this test and keep
        // counting later runs if Cleanup did not remove it.
        Cleanup(() => UIEventController.OnNewRunStarted -= counter);
    }

    private GameObject Find(string path)
    {
        // Passing true includes inactive objects, so panels can be found while hidden. A path
        // matches either a bare name or "parent/name", which separates duplicates such as the two
        // HighscoreText labels. First throws when nothing matches, failing the test at the lookup.
        return scene.Root.GetComponentsInChildren<Transform>(true)
            .First(t => t.name == path || t.parent != null && t.parent.name + "/" + t.name == path).gameObject;
    }

    private bool On(string path)
    {
        // Uses activeInHierarchy, so a child of an inactive panel counts as off even if its own
        // flag is set.
        return Find(path).activeInHierarchy;
    }

    private string TextOf(string path)
    {
        return Find(path).GetComponent<Text>().text;
    }

    private static void Click(string name, float seconds = 0f)
    {
        // Fails the test at once if the click finds no target, before any time is run.
        Assert.True(EngineHost.Click(name));
        Run(seconds);
    }

    private static void Back()
    {
        // The back action is sent as a key release followed by one Run, so handlers that react to
        // the release see it on that update.
        EngineHost.ReleaseKey(KeyCode.Escape);
        Run();
    }

    private void GameOver(int score)
    {
        // The score is pushed before game over so the game-over panel can show it;
        // GameOverShowsItsPanelAndTheScoreTexts relies on this order.
        UIEventController.TriggerScoreUpdated(score);
        UIEventController.TriggerGameOver();
        Run();
    }

    [Fact]
    public void PlayResumesOnAFreshInstall()
    {
        // With the tutorial decided and no other prefs set, Play resumes the stored run instead of
        // starting one, so the counter stays at zero.
        Run();
        Click("PlayButton", 0.1f);
        Assert.Contains("AnalyticsController.ResumeRun()", Logs);
        Assert.DoesNotContain(Logs, line => line.StartsWith("AnalyticsController.OnRunStarted"));
        Assert.Equal(0, newRuns);
        Assert.True(On("GamePanel"));
    }

    [Fact]
    public void PlayAndHomeEndWithTheCameraMove()
    {
        Run();
        // At 0.3 seconds the menu is still up because the camera move has not finished; the extra
        // 0.5 seconds lets it end and hide the menu.
        Click("PlayButton", 0.3f);
        Assert.True(On("MenuPanel"));
        Run(0.5f);
        Assert.False(On("MenuPanel"));
        Assert.False(On("BackgroundMenu"));
        Assert.True(On("GamePanel"));
        // The hand cell sits on the Tutorial sorting layer in this fresh-install state.
        Assert.Equal("Tutorial", Find("leftHandCell").GetComponent<SpriteRenderer>().sortingLayerName);
        Click("PauseButton");
        Click("HomeButtonPause", 0.3f);
        Assert.False(On("PausePanel"));
        Assert.True(On("MenuPanel"));
        Assert.True(On("BackgroundMenu"));
        // MainQuad stays on until the return move ends, then goes off after the following 0.5
        // seconds.
        Assert.True(On("MainQuad"));
        Run(0.5f);
        Assert.False(On("MainQuad"));
        Assert.Contains("AnalyticsController.TriggerEvent(UI_PAUSE_HOME_TAPPED)", Logs);
    }

    [Fact]
    public void LeaderBoardStartAndHomeBoosterButtons()
    {
        int newGames = 0;
        // A local counter on a second static event, removed through Cleanup for the same reason as
        // the constructor's.
        UIEventController.VoidEvent counter = () => newGames++;
        UIEventController.OnStartNewGame += counter;
        Cleanup(() => UIEventController.OnStartNewGame -= counter);
        AudioSource music = Find("MusicSource").GetComponent<AudioSource>();
        Run();
        Click("LeaderBoardButton");
        Assert.Contains("PlayServicesManager.ShowLeaderBoard()", Logs);
        // The banner shows after about five seconds of play: absent at 4.9 seconds, present after
        // another 0.2.
        Click("StartButton", 4.9f);
        Assert.True(On("GamePanel"));
        Assert.Equal(1, newGames);
        Assert.Equal("GameMusic1", music.clip.name);
        Assert.DoesNotContain(BannerOn, Logs);
        Run(0.2f);
        Assert.Contains(BannerOn, Logs);
        Click("PlayButton", 1f);
        Assert.False(On("BackgroundMenu"));
        Click("HomeButtonBooster");
        Assert.True(On("MenuPanel"));
        Assert.True(On("BackgroundMenu"));
        // Going home from the booster screen switches the music clip back from GameMusic1 to
        // MenuMusic.
        Assert.Equal("MenuMusic", music.clip.name);
    }

    [Fact]
    public void PlayStartsANewRunWhenTheTutorialIsOffOrPast()
    {
        // Turning the tutorial off makes Play start a run with the MainMenu source instead of
        // resuming.
        PlayerPrefs.SetInt("TutorialEnabled", 0);
        Run();
        Click("PlayButton");
        Assert.Contains("AnalyticsController.OnRunStarted(MainMenu)", Logs);
        Assert.Equal(1, newRuns);
        GameOver(0);
        Click("HomeButtonOver");
        SavedData.TutorialEnabled = true;
        // Re-enabling the tutorial at index 1 still starts a fresh run, so the second Play brings
        // the counter to 2 and no resume is logged.
        SavedData.TutorialIndex = 1;
        Click("PlayButton");
        Assert.Equal(2, newRuns);
        Assert.DoesNotContain("AnalyticsController.ResumeRun()", Logs);
    }

    [Fact]
    public void PauseAndContinueHoldTheBanner()
    {
        Run();
        Click("PlayButton", 4.9f);
        Assert.DoesNotContain(BannerOn, Logs);
        Run(0.2f);
        Assert.Contains(BannerOn, Logs);
        // Clears the earlier banner line so the later DoesNotContain checks only see what happens
        // after pausing.
        Logs.Clear();
        Click("PauseButton");
        Assert.True(On("PausePanel"));
        Assert.False(On("GamePanel"));
        Assert.Contains("AdController.ShowBanner(False)", Logs);
        Assert.Contains("AnalyticsController.PauseRun()", Logs);
        Click("ContinueButton", 1f);
        Assert.False(On("PausePanel"));
        Assert.Contains("AnalyticsController.ResumeRun()", Logs);
        Click("PauseButton", 5f);
        // After Continue the five-second banner delay starts again: nothing at 4.9 seconds, the
        // banner after 0.2 more.
        Click("ContinueButton", 4.9f);
        Assert.DoesNotContain(BannerOn, Logs);
        Run(0.2f);
        Assert.Contains(BannerOn, Logs);
        // Once pausing is disallowed, the pause button leaves the pause panel closed.
        UIEventController.TriggerCanPauseGame(false);
        Click("PauseButton");
        Assert.False(On("PausePanel"));
    }

    [Fact]
    public void RestartPromptCancelsOrRestarts()
    {
        Run();
        Click("PlayButton");
        UIEventController.TriggerScoreUpdated(30);
        Click("PauseButton");
        Click("RestartButton");
        OverlayManager overlay = scene.Get<OverlayManager>();
        // The restart prompt reuses the tutorial board, with its header set to Restart, and makes
        // the overlay clickable while open.
        Assert.True(scene.InfoPanel.gameObject.activeSelf);
        Assert.Equal("Restart", TextOf("TutorialBoard/Header"));
        Assert.True(overlay.ClickEnabled);
        Click("NoButton");
        Assert.False(scene.InfoPanel.gameObject.activeSelf);
        Assert.False(overlay.ClickEnabled);
        Click("RestartButton");
        // Tapping the overlay cancels like the No button, so the two cancels log
        // UI_RESTARTPROMPT_NO twice.
        Click("Overlay");
        Assert.False(scene.InfoPanel.gameObject.activeSelf);
        Assert.Equal(2, Logs.Count(line => line == "AnalyticsController.TriggerEvent(UI_RESTARTPROMPT_NO)"));
        Assert.True(On("PausePanel"));
        Click("RestartButton");
        Click("YesButton", 0.3f);
        Assert.Equal(1, Logs.Count(line => line == "AnalyticsController.OnRunAbandoned()"));
        // Yes must log the abandon before the new Restart run starts; the score then resets to 0
        // and only this restart raises the run counter.
        Assert.True(Logs.IndexOf("AnalyticsController.OnRunAbandoned()") < Logs.IndexOf("AnalyticsController.OnRunStarted(Restart)"));
        Assert.False(scene.InfoPanel.gameObject.activeSelf);
        Assert.False(On("Blocker"));
        Assert.False(On("PausePanel"));
        Assert.True(On("GamePanel"));
        Assert.Equal("0", TextOf("GamePanel/ScoreText"));
        Assert.Equal(1, newRuns);
    }

    [Fact]
    public void RestartAfterGameOverSavesOnlyABeatenHighScore()
    {
        // A stored high score of 50 sets the bar that the first run's 40 fails to beat.
        PlayerPrefs.SetInt("HighScore", 50);
        Run();
        Click("PlayButton");
        GameOver(40);
        Click("RestartButtonGameOver", 0.3f);
        Assert.Contains("AnalyticsController.OnRunStarted(Replay)", Logs);
        // With 40 against 50 the stored 50 is still logged, but no leaderboard score is sent.
        Assert.Contains("FacebookHandler.LogScore(50)", Logs);
        Assert.DoesNotContain(Logs, line => line.StartsWith("PlayServicesManager.OnScoreChanged"));
        Assert.False(On("GameOverPanel"));
        Assert.True(On("GamePanel"));
        GameOver(70);
        Click("RestartButtonGameOver", 0.3f);
        // Beating it with 70 sends the score to the leaderboard, saves it to HighScore and marks
        // the run as completed. The first Play resumed, so the two replays give newRuns 2.
        Assert.Contains("PlayServicesManager.OnScoreChanged: score 70 for " + GPGSIds.leaderboard_laderboard, Logs);
        Assert.Equal(70, PlayerPrefs.GetInt("HighScore"));
        Assert.True(SavedData.Version103RunCompleted);
        Assert.Equal(2, newRuns);
    }

    [Fact]
    public void SettingsSlidesTheMainMenuAndBack()
    {
        Run();
        Click("SettingsButton", 0.3f);
        Assert.True(On("SettingsPanel"));
        Assert.False(On("MenuPanel"));
        // Settings slides the main menu to x 1080 and the home button brings it back to 0.
        Assert.Equal(1080f, Find("MainMenuPanel").transform.localPosition.x);
        Click("HomeButtonSettings", 0.3f);
        Assert.False(On("SettingsPanel"));
        Assert.True(On("MenuPanel"));
        Assert.Equal(0f, Find("MainMenuPanel").transform.localPosition.x);
    }

    [Fact]
    public void GameOverShowsItsPanelAndTheScoreTexts()
    {
        Run();
        Click("PlayButton", 1f);
        UIEventController.TriggerHighscoreUpdated(30);
        // A high score update writes the same text into the menu and game-over panels.
        Assert.Equal("30", TextOf("MainMenuPanel/HighscoreText"));
        Assert.Equal("30", TextOf("GameOverPanel/HighscoreText"));
        GameOver(12);
        Assert.True(On("GameOverPanel"));
        Assert.False(On("GamePanel"));
        Assert.True(On("MainQuad"));
        Assert.Equal("12", TextOf("GamePanel/ScoreText"));
        Assert.Equal("12", TextOf("GameOverPanel/ScoreText"));
        UIEventController.TriggerNewHighscore();
        // A new high score replaces the high score number with the message text.
        Assert.Equal("NEW HIGH SCORE!", TextOf("GameOverPanel/HighscoreText"));
        Run(5f);
        // No banner shows during game over, even after five seconds.
        Assert.DoesNotContain(BannerOn, Logs);
        Click("HomeButtonOver");
        Assert.False(On("GameOverPanel"));
        // Leaving game over resets the panel's score text to 0.
        Assert.Equal("0", TextOf("GameOverPanel/ScoreText"));
    }

    [Fact]
    public void OnlyALaterLevelUpBlocksRestartAndHomeAfterGameOver()
    {
        Run();
        // The UI object is turned off and on again before the run, so the test also covers a
        // re-enabled controller.
        scene.UI.gameObject.SetActive(false);
        scene.UI.gameObject.SetActive(true);
        Click("PlayButton");
        UIEventController.TriggerLevelUp(2, 0);
        // The level 2 level-up does not stop Home from closing the game-over panel.
        GameOver(0);
        Click("HomeButtonOver");
        Assert.False(On("GameOverPanel"));
        Click("PlayButton");
        UIEventController.TriggerLevelUp(3, 0);
        Assert.Equal("3", TextOf("NewLevelText"));
        GameOver(0);
        Click("HomeButtonOver");
        // After the level 3 level-up, both Home and Restart leave the game-over panel open and no
        // Replay run starts.
        Click("RestartButtonGameOver", 0.3f);
        Assert.True(On("GameOverPanel"));
        Assert.DoesNotContain("AnalyticsController.OnRunStarted(Replay)", Logs);
    }

    [Fact]
    public void BackKeyInGameClosesWhatIsOpenBeforePausing()
    {
        Booster disabled = Booster.None;
        Action<Booster> handler = booster => disabled = booster;
        UIEventController.OnBoosterDisabled += handler;
        Cleanup(() => UIEventController.OnBoosterDisabled -= handler);
        Run();
        Click("PlayButton");
        // The first back press ends an active booster session, which is seen through
        // OnBoosterDisabled.
        UIEventController.TriggerBoostersessionStarted(Booster.Storm, true);
        Back();
        Assert.Equal(Booster.Storm, disabled);
        disabled = Booster.None;
        Find("BoosterInfoPanel").SetActive(true);
        // An open booster info panel closes on back without disabling any booster.
        Back();
        Assert.False(On("BoosterInfoPanel"));
        Assert.Equal(Booster.None, disabled);
        UIEventController.TriggerBoostersessionStarted(Booster.Storm, false);
        scene.Get<OverlayManager>().ClickEnabled = true;
        // While the overlay accepts clicks and while the undo panel is open, back does not open
        // the pause panel, as the check after both presses shows.
        Back();
        scene.Get<OverlayManager>().ClickEnabled = false;
        Find("UnDoPanel").SetActive(true);
        Back();
        Find("UnDoPanel").SetActive(false);
        Assert.False(On("PausePanel"));
        Back();
        Assert.True(On("PausePanel"));
        // Back on the pause panel returns to the main menu.
        Back();
        Assert.False(On("PausePanel"));
        Assert.True(On("MenuPanel"));
    }

    [Fact]
    public void BackKeyOnPanelsAndTheMenu()
    {
        Run();
        Click("PlayButton");
        GameOver(0);
        Find("RatePanel").SetActive(true);
        Back();
        Assert.False(On("RatePanel"));
        Assert.True(On("GameOverPanel"));
        Back();
        Assert.False(On("GameOverPanel"));
        Click("SettingsButton", 0.3f);
        scene.Get<OverlayManager>().ClickEnabled = true;
        // While the overlay accepts clicks, back on settings keeps the menu hidden; once clicks
        // are off, back closes settings after its 0.3-second slide.
        Back();
        Assert.False(On("MenuPanel"));
        scene.Get<OverlayManager>().ClickEnabled = false;
        Back();
        Run(0.3f);
        Assert.False(On("SettingsPanel"));
        Find("RatePanel").SetActive(true);
        Back();
        Assert.False(On("RatePanel"));
        // Back on the menu first closes the rate panel; only the next press requests quit.
        Assert.False(EngineHost.QuitRequested);
        Back();
        Assert.True(EngineHost.QuitRequested);
    }

    [Fact]
    public void AnExceptionSavesTheDataAndQuitsAfterASecond()
    {
        // Deletes the prefs file so the later read sees only what the exception handling wrote.
        File.Delete("PlayerPrefs.json");
        Run();
        SavedData.HighScore = 7;
        // A zero-delay game timer throws on the next run, giving exactly one captured exception.
        scene.Get<TimerUtility>().RegisterTimer(0f, CountdownScope.Game, () => throw new InvalidOperationException("boom"));
        Run();
        Assert.Single(Exceptions);
        Exceptions.Clear();
        // The saved file must already hold the high score set just before the throw.
        Assert.Contains("\"HighScore\": 7", File.ReadAllText("PlayerPrefs.json"));
        Run(0.9f);
        // Quit waits about a second after the exception: not at 0.9 seconds, but by 1.1.
        Assert.False(EngineHost.QuitRequested);
        Run(0.2f);
        Assert.True(EngineHost.QuitRequested);
    }
}

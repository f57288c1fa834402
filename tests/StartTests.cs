/*
 * Runs the whole program against scripted console commands and checks the captured dumps in order:
 * the menu, the game after play, the pause panel, and the menu again. It also checks the saved
 * preferences file after quit.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void ExampleShowsTheMenuTheGameThePauseAndTheMenuAgainAndSavesOnQuit()
    {
        EngineHost.Reset();
        // Deleting the saved file makes this run the first session.
        File.Delete("PlayerPrefs.json");
        TextReader input = Console.In;
        TextWriter output = Console.Out;
        StringWriter written = new StringWriter();
        Console.SetIn(new StringReader("show\nclick PlayButton\nwait 6\nshow\nclick PauseButton\nshow\nclick HomeButtonPause\nwait 1\nshow\nquit\n"));
        Console.SetOut(written);
        int code;
        try
        {
            code = Program.Main();
        }
        finally
        {
            // The console is restored even if Main throws, so later tests are not left reading the
            // script.
            Console.SetIn(input);
            Console.SetOut(output);
        }

        // Splitting yields the text before the first dump followed by one piece for each of the
        // four "show" commands.
        string[] shows = written.ToString().Split("/Scene\n");
        Assert.Equal(0, code);
        Assert.Equal(5, shows.Length);
        Assert.Contains("/Scene/Canvas/MenuPanel/MainMenuPanel/PlayButton", shows[1]);
        Assert.DoesNotContain("/Scene/Canvas/GamePanel", shows[1]);
        Assert.Contains("AdController.ShowBanner(True)", shows[1]);
        Assert.Contains("/Scene/Canvas/GamePanel/ScoreText \"0\"", shows[2]);
        Assert.DoesNotContain("/Scene/Canvas/MenuPanel", shows[2]);
        Assert.Contains("/Scene/Canvas/PausePanel/ContinueButton", shows[3]);
        Assert.DoesNotContain("/Scene/Canvas/GamePanel", shows[3]);
        Assert.Contains("/Scene/Canvas/MenuPanel/MainMenuPanel/PlayButton", shows[4]);
        Assert.DoesNotContain("/Scene/MainQuad", shows[4]);
        // Quitting is expected to write the preferences, including the first session's count.
        Assert.Contains("\"SessionCounter\": 1", File.ReadAllText("PlayerPrefs.json"));
    }
}

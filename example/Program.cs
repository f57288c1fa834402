/*
 * Drives the game without a window or real input. Main builds the scene through Scene.Build and
 * runs one frame, then reads commands one line at a time from standard input. Each command acts
 * through EngineHost, and one more frame follows every line. A line splits into a command word and
 * the rest as its argument: "wait" runs extra frames for the given seconds, and "show" prints the
 * active hierarchy. The loop ends when EngineHost reports a quit or input runs out;
 * Application.Quit is then called only if no quit was requested yet.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: builds the scene and plays the host's part, running frames at 60 per second and
/// reading host input lines from standard input.
/// </summary>
public static class Program
{
    /// <summary>
    /// Seconds per frame. "wait" divides its seconds by this to get a frame count.
    /// </summary>
    private const float FrameTime = 1f / 60f;

    public static int Main()
    {
        Scene.Build();
        // The scene gets one frame before the first command is read.
        EngineHost.RunFrame(FrameTime);
        string line;
        while (!EngineHost.QuitRequested && (line = Console.ReadLine()) != null)
        {
            // A count of 2 keeps the whole rest as the argument, so names with spaces survive. A
            // blank line yields no words and falls to the "" case.
            string[] words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
            string argument = words.Length > 1 ? words[1] : string.Empty;
            switch (words.Length > 0 ? words[0] : string.Empty)
            {
                case "click":
                    if (!EngineHost.Click(argument))
                    {
                        Console.WriteLine("no active object named " + argument);
                    }
                    break;
                case "key":
                    if (argument == "escape")
                    {
                        EngineHost.ReleaseKey(KeyCode.Escape);
                    }
                    break;
                case "wait":
                    // For example, "wait 0.5" gives 0.5 / (1/60) = 30 frames; rounding absorbs
                    // float error. The invariant culture makes the dot the decimal mark, and an
                    // unparsable number throws.
                    int frames = (int)Math.Round(float.Parse(argument, CultureInfo.InvariantCulture) / FrameTime);
                    for (int i = 0; i < frames && !EngineHost.QuitRequested; i++)
                    {
                        EngineHost.RunFrame(FrameTime);
                    }
                    break;
                case "pause":
                    EngineHost.SendApplicationPause(true);
                    break;
                case "resume":
                    EngineHost.SendApplicationPause(false);
                    break;
                case "show":
                    foreach (GameObject root in EngineHost.Roots)
                    {
                        Show(root.transform, string.Empty);
                    }
                    break;
                case "quit":
                    Application.Quit();
                    break;
                case "":
                    break;
                default:
                    Console.WriteLine("unknown input: " + line);
                    break;
            }
            // Every line gets this frame, including blank and unknown ones.
            EngineHost.RunFrame(FrameTime);
        }
        // Input ran out without a quit, so the quit is sent here.
        if (!EngineHost.QuitRequested)
        {
            Application.Quit();
        }
        return 0;
    }

    /// <summary>
    /// Prints depth-first. An inactive object is skipped with its whole subtree. Each line is the
    /// slash-joined path from the root, such as "/Scene/Canvas/GamePanel/ScoreText", followed by
    /// the Text content in quotes if the object has one.
    /// </summary>
    private static void Show(Transform item, string parentPath)
    {
        if (!item.gameObject.activeSelf)
        {
            return;
        }
        string path = parentPath + "/" + item.gameObject.name;
        Text text = item.GetComponent<Text>();
        Console.WriteLine(text == null ? path : path + " \"" + text.text + "\"");
        for (int i = 0; i < item.childCount; i++)
        {
            Show(item.GetChild(i), path);
        }
    }
}

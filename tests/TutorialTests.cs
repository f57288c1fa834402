/*
 * Checks the tutorial A/B test. The variant index is drawn once per player and kept in
 * PlayerPrefs. The tests drive placement and UI events and read the lock, pause and undo flags,
 * the sprites' sorting layers, and the analytics lines in the log. Rebuild keeps PlayerPrefs, so a
 * test can show what a returning player sees. Choose writes a fixed variant before the first
 * frame.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class TutorialTests : SceneTest
{
    /// <summary>
    /// These values follow the order that State prints: flow locked, pause pressable, undo
    /// chargeable.
    /// </summary>
    private const string Locked = "True False False";
    private const string Free = "False True True";

    private static TutorialManager Tutorial
    {
        get { return TutorialManager.Instance; }
    }

    private static string State
    {
        get { return Tutorial.GameFlowLocked + " " + Tutorial.PauseCanPressed + " " + Tutorial.IsUndoChargeable; }
    }

    private static void Choose(int variant)
    {
        // The decided flag is set first so that the run uses this index and does not draw a new
        // one.
        PlayerPrefs.SetInt("TutorialTestDecided", 1);
        PlayerPrefs.SetInt("TutorialTestIndex", variant);
        Run();
    }

    private static void Rebuild()
    {
        EngineHost.Reset();
        // Unlike the base setup, PlayerPrefs are left as they are here.
        typeof(GenericSingleton<PlayerData<PlayerSavedData>>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Scene.Build();
        Run();
    }

    private static void Place(int blocks)
    {
        for (int i = 0; i < blocks; i++)
        {
            Tutorial.TriggerEvent(EventName.CORE_BLOCKPLACED);
        }
    }

    private static string Layer(string item)
    {
        return GameObject.Find(item).GetComponent<SpriteRenderer>().sortingLayerName;
    }

    private int Count(EventName ev)
    {
        // Only exact analytics lines for this event are counted.
        return Logs.FindAll(line => line == "AnalyticsController.TriggerEvent(" + ev + ")").Count;
    }

    [Fact]
    public void VariantIsChosenOnceAndKept()
    {
        Run();
        int variant = PlayerPrefs.GetInt("TutorialTestIndex");
        Assert.Equal(1, PlayerPrefs.GetInt("TutorialTestDecided"));
        for (int i = 0; i < 5; i++)
        {
            Rebuild();
        }
        Assert.Equal(variant, PlayerPrefs.GetInt("TutorialTestIndex"));
        // The group event is expected once per scene build: the first run plus five rebuilds makes
        // 6. The variant index is added to group A, so groups A, B and C are taken as consecutive
        // values.
        Assert.Equal(6, Count(EventName.TEST_TUTORIAL_GROUP_A + variant));
    }

    [Fact]
    public void FreshPlayersGetEveryVariantSavedWithItsOwnIndex()
    {
        HashSet<int> variants = new HashSet<int>();
        for (int i = 0; i < 100; i++)
        {
            // Clearing PlayerPrefs makes each build a new player, and over 100 builds all three
            // variants must appear.
            PlayerPrefs.DeleteAll();
            Logs.Clear();
            Rebuild();
            int variant = PlayerPrefs.GetInt("TutorialTestIndex");
            Assert.Equal(1, Count(EventName.TEST_TUTORIAL_GROUP_A + variant));
            variants.Add(variant);
        }
        Assert.Equal(new[] { 0, 1, 2 }, variants.OrderBy(variant => variant));
    }

    [Fact]
    public void TestALocksUntilFourBlocksArePlaced()
    {
        Choose(0);
        Place(1);
        UIEventController.TriggerCameraMenuOutEnded();
        Assert.Equal(Locked, State);
        Assert.Equal("Tutorial", Layer("leftHandCell"));
        Place(2);
        UIEventController.TriggerCameraMenuOutEnded();
        Tutorial.TriggerEvent(EventName.UI_PAUSE_TAPPED);
        // After three placements and a pause tap, the highlight is expected to move from the hand
        // cell to the fire sprite.
        Assert.Equal("Default", Layer("leftHandCell"));
        Assert.Equal("Tutorial", Layer("fire"));
        Place(1);
        Assert.Equal(Locked, State);
        Place(1);
        // Variant A unlocks on the fourth placement and saves step 4 with the tutorial turned off.
        Assert.Equal(Free, State);
        Assert.Equal("Default", Layer("flag"));
        Assert.Equal(4, PlayerPrefs.GetInt("TutorialIndex"));
        Assert.Equal(0, PlayerPrefs.GetInt("TutorialEnabled"));
        Assert.Equal(1, Count(EventName.TUTORIAL_STARTED));
        Assert.Equal(1, Count(EventName.TUTORIAL_COMPLETED));

        Rebuild();
        UIEventController.TriggerCameraMenuOutEnded();
        // After a rebuild with the saved progress, the flow stays free and the tutorial does not
        // start again.
        Assert.Equal(Free, State);
        Assert.Equal(1, Count(EventName.TUTORIAL_STARTED));
    }

    [Fact]
    public void TestBReportsEachPlacedBlock()
    {
        Choose(1);
        UIEventController.TriggerCameraMenuOutEnded();
        Place(4);
        Assert.Equal(Locked, State);
        Assert.Equal("Tutorial", Layer("flag"));
        Place(1);
        Assert.Equal(Free, State);
        // Variant B needs five placements and logs each one, in order, between its start and
        // completion events.
        Assert.Equal(5, PlayerPrefs.GetInt("TutorialIndex"));
        string[] expected = Array.ConvertAll(new[]
        {
            EventName.TEST_TUTORIAL_GROUP_B, EventName.TUTORIAL_NEW_STARTED, EventName.TUTORIAL_NEW_PLACEDBLOCK_1, EventName.TUTORIAL_NEW_PLACEDBLOCK_2,
            EventName.TUTORIAL_NEW_PLACEDBLOCK_3, EventName.TUTORIAL_NEW_PLACEDBLOCK_4, EventName.TUTORIAL_NEW_PLACEDBLOCK_5, EventName.TUTORIAL_NEW_COMPLETED
        }, ev => "AnalyticsController.TriggerEvent(" + ev + ")");
        Assert.Equal(expected, Logs.FindAll(line => line.Contains("TUTORIAL")));
    }

    [Fact]
    public void TestCNeverLocks()
    {
        Choose(2);
        // The default of 1 means this check passes only if variant C actually saved 0.
        Assert.Equal(0, PlayerPrefs.GetInt("TutorialEnabled", 1));
        UIEventController.TriggerCameraMenuOutEnded();
        Place(1);
        Assert.Equal(Free, State);
        Assert.Equal(1, Count(EventName.TEST_TUTORIAL_GROUP_C));
    }

    [Fact]
    public void ClearedTutorialDoesNotStartAgain()
    {
        Choose(0);
        UIEventController.TriggerCameraMenuOutEnded();
        // Clearing the tutorial frees the flow at once and logs no completion, and later
        // placements do not restart it.
        Tutorial.ClearTutorial();
        Assert.Equal(Free, State);
        Assert.Equal("Default", Layer("leftHandCell"));
        UIEventController.TriggerCameraMenuOutEnded();
        Place(4);
        Assert.Equal(Free, State);
        Assert.Equal(1, Count(EventName.TUTORIAL_STARTED));
        Assert.Equal(0, Count(EventName.TUTORIAL_COMPLETED));
    }
}

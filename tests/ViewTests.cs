/*
 * Checks the scene's visual helpers: slider fill easing, pinwheel motion, the latency delay, cloud
 * looping, the FPS text, particle flight, booster sprite lookup, localized labels, listener
 * forwarding and the cell distance comparer. Tests move time with Run or single frames and read
 * positions, angles and texts. Angle turns a z-axis quaternion back into degrees, and Least tracks
 * the most negative pinwheel angle over a run of frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ViewTests : SceneTest
{
    /// <summary>
    /// Looked up from the scene on each access rather than cached.
    /// </summary>
    private CustomSliderUtil Util
    {
        get { return scene.Get<CustomSliderUtil>(); }
    }

    private Slider Bar
    {
        get { return scene.Get<Slider>(); }
    }

    private static float X(string name)
    {
        return GameObject.Find(name).transform.localPosition.x;
    }

    private static float Angle(string name)
    {
        Quaternion rotation = GameObject.Find(name).transform.localRotation;
        // For a pure z rotation, z and w are sin and cos of half the angle, so twice their atan2
        // in degrees gives the signed angle in the range -180 to 180.
        return (float)(2 * Math.Atan2(rotation.z, rotation.w) * 180 / Math.PI);
    }

    private static void Frames(int count, float deltaTime)
    {
        for (int i = 0; i < count; i++)
        {
            EngineHost.RunFrame(deltaTime);
        }
    }

    private static float Least(int frames)
    {
        // Starts at 0, so only swings below zero are recorded.
        float least = 0f;
        for (int i = 0; i < frames; i++)
        {
            Run(Frame);
            least = Math.Min(least, Angle("PinWheel"));
        }
        return least;
    }

    private static string Text(string name)
    {
        return GameObject.Find(name).GetComponent<Text>().text;
    }

    [Fact]
    public void SliderEasesTowardItsSegment()
    {
        Run();
        EngineHost.Click("PlayButton");
        Run();
        Assert.Equal(-150f, X("Fill"), 0.001);
        Bar.value = 150f;
        Util.OnSliderValueChanged(Bar);
        Run(Frame);
        // One frame moves the fill only partway, from -150 toward 0, reaching -145.
        Assert.Equal(-145f, X("Fill"), 0.01);
        // Each pair is a slider value and the fill x it settles at after five seconds; here each x
        // is the value minus 150.
        foreach (float[] pair in new[] { new[] { 150f, 0f }, new[] { 50f, -100f }, new[] { 250f, 100f } })
        {
            Bar.value = pair[0];
            Util.OnSliderValueChanged(Bar);
            Run(5f);
            Assert.Equal(pair[1], X("Fill"), 0.05);
        }
    }

    [Fact]
    public void FullBarWobblesAndADropSpins()
    {
        Run();
        Bar.value = BoosterParameters.GetMaxSliderValue();
        EngineHost.Click("PlayButton");
        Util.OnSliderValueChanged(Bar);
        // At the maximum the pinwheel wobbles down to about -15 degrees within 12 frames and ends
        // back at 0.
        Assert.Equal(-15f, Least(12), 0.5);
        Assert.Equal(0f, Angle("PinWheel"), 0.01);
        Bar.value -= 2f;
        Util.OnSliderValueChanged(Bar);
        // Lowering the value by 2 gives no negative swing over 180 frames; the pinwheel turns
        // forward instead and settles between 30 and 40 degrees.
        Assert.Equal(0f, Least(180));
        Assert.InRange(Angle("PinWheel"), 30f, 40f);
    }

    [Fact]
    public void AJumpOfTheWholeBarTurnsThePinwheelAtMostTwentyDegreesAFrame()
    {
        Run();
        EngineHost.Click("PlayButton");
        float last = Angle("PinWheel");
        float most = 0f;
        Bar.value = BoosterParameters.GetMaxSliderValue();
        Util.OnSliderValueChanged(Bar);
        for (int i = 0; i < 60; i++)
        {
            float angle = Angle("PinWheel");
            // Wraps the change into -180 to 180 before taking its size; for example, from 350 to
            // 10 gives (10 - 350 + 540) % 360 - 180 = 20.
            most = Math.Max(most, Math.Abs((angle - last + 540f) % 360f - 180f));
            last = angle;
            Run(Frame);
        }
        Assert.InRange(most, 15f, 20f);
    }

    [Fact]
    public void SliderChangeWaitsItsLatency()
    {
        Run();
        // This first call comes before Play, and the test later checks that no "Coroutine
        // couldn't" line was logged.
        Util.OnSliderValueChangedWithLatency(Bar);
        EngineHost.Click("PlayButton");
        Bar.value = 150f;
        Util.OnSliderValueChangedWithLatency(Bar);
        Run(0.4f);
        // The fill has not moved after 0.4 seconds but has after 0.5, so the delay falls between
        // them.
        Assert.Equal(-150f, X("Fill"), 0.001);
        Run(0.1f);
        Assert.True(X("Fill") > -149f);
        Assert.DoesNotContain(Logs, line => line.StartsWith("Coroutine couldn't"));
    }

    [Fact]
    public void CloudLoopsAcrossAtItsVelocity()
    {
        Run(10f);
        Assert.Equal(9f, X("Cloud"), 0.05);
        GameObject cloud = GameObject.Find("Cloud");
        cloud.SetActive(false);
        Run(5f);
        cloud.SetActive(true);
        Run(20f);
        // The cloud is disabled for five seconds in between, and the final check allows a wider
        // tolerance than the first.
        Assert.Equal(-9f, X("Cloud"), 0.1);
    }

    [Fact]
    public void FpsShowsMomentaryAndRollingMean()
    {
        Run();
        EngineHost.Click("PlayButton");
        Frames(1, 1f / 32f);
        // The left number is the rate of the last frame and the right one a rolling mean: after
        // 1/32 and 1/64 seconds it reads (32 + 64) / 2 = 48.
        Assert.Equal("32 : 32", Text("FpsText"));
        Frames(1, 1f / 64f);
        Assert.Equal("64 : 48", Text("FpsText"));
        Frames(58, 1f / 64f);
        // After 60 frames the mean is (32 + 59 × 64) / 60 ≈ 63.5, shown as 63; one more frame
        // drops the 32 from the window, giving 64.
        Assert.Equal("64 : 63", Text("FpsText"));
        Frames(1, 1f / 64f);
        Assert.Equal("64 : 64", Text("FpsText"));
        Frames(1, 1f / 32f);
        // A single 1/32-second frame in a window of 64s gives (59 × 64 + 32) / 60 ≈ 63.5, shown
        // again as 63.
        Assert.Equal("32 : 63", Text("FpsText"));
    }

    [Fact]
    public void ParticleFadesInFliesScalesAndGoesBackToThePool()
    {
        Run();
        ParticleItem item = scene.Get<ParticleItem>();
        SpriteRenderer tint = GameObject.Find("Color").GetComponent<SpriteRenderer>();
        SpriteRenderer sprite = GameObject.Find("Glow").GetComponent<SpriteRenderer>();
        item.Color = new Color(1f, 0f, 0f);
        item.GoToTarget();
        Run(0.25f);
        // Halfway through the flight the particle is at y 2.5 and still fading in; the tint keeps
        // the assigned red.
        Assert.Equal(2.5f, item.transform.position.y, 0.01);
        Assert.InRange(sprite.color.a, 0.7f, 0.9f);
        Assert.Equal(new Color(1f, 0f, 0f), tint.color);
        Run(0.35f);
        Assert.Equal(5f, item.transform.position.y, 0.001);
        Assert.Equal(1f, sprite.color.a);
        // On arrival at y 5 it is fully opaque and scaled up, then returns to scale 1 and is
        // deactivated 0.2 seconds later.
        Assert.InRange(item.transform.localScale.x, 1.1f, 1.4f);
        Run(0.2f);
        Assert.Equal(1f, item.transform.localScale.x);
        Assert.False(item.gameObject.activeSelf);
    }

    [Fact]
    public void BoosterHandlerFindsEachBoostersSprites()
    {
        Run();
        BoosterHandler handler = BoosterHandler.Instance;
        foreach (Booster booster in Enum.GetValues(typeof(Booster)))
        {
            Assert.Equal(booster + "_activeHolderSprite", handler.GetActiveHolderSprite(booster).name);
            Assert.Equal(booster + "_inactiveHolderSprite", handler.GetInactiveHolderSprite(booster).name);
            Assert.Equal(booster + "_activeSprite", handler.GetActiveSprite(booster).name);
            Assert.Equal(booster + "_activeSprite", handler.GetBigActiveSprite(booster).name);
            // The active and big active sprites share a name but must be separate objects.
            Assert.NotSame(handler.GetActiveSprite(booster), handler.GetBigActiveSprite(booster));
        }

        // Lists shorter than the enum: the first booster has no entry left.
        foreach (string list in new[] { "boosterHolderSprites", "bigBoosterSprites" })
        {
            Array all = GetField<Array>(handler, list);
            Array fewer = Array.CreateInstance(all.GetType().GetElementType(), all.Length - 1);
            Array.Copy(all, 1, fewer, 0, fewer.Length);
            SetField(handler, list, fewer);
        }
        // Only the two getters backed by the shortened lists are checked; the missing booster gets
        // null rather than an exception, while None still resolves.
        Assert.Null(handler.GetInactiveHolderSprite(Booster.BigBomb));
        Assert.Null(handler.GetBigActiveSprite(Booster.BigBomb));
        Assert.Equal("None_inactiveHolderSprite", handler.GetInactiveHolderSprite(Booster.None).name);
        Assert.Equal("None_activeSprite", handler.GetBigActiveSprite(Booster.None).name);
    }

    [Fact]
    public void LabelsFollowTheLanguage()
    {
        // Restores English after the test, since the language setting outlives it.
        Cleanup(() => DynamicLocalizedText.SetLanguage(GameLanguage.English));
        Run();
        Text level = GameObject.Find("LevelLabel").GetComponent<Text>();
        Assert.Equal("Level 1", level.text);
        EngineHost.Click("PlayButton");
        Assert.Equal("Hurricane", Text("BoosterName"));
        DynamicLocalizedText.SetLanguage(GameLanguage.Turkish);
        // The level label switches as soon as the language changes, while the booster name is only
        // checked after a pause and continue.
        Assert.Equal("Seviye 1", level.text);
        EngineHost.Click("PauseButton");
        EngineHost.Click("ContinueButton");
        Assert.Equal("Kasırga", Text("BoosterName"));
    }

    [Fact]
    public void ListenersForwardClicksAndStates()
    {
        Run();
        scene.InfoPanel.gameObject.SetActive(true);
        List<string> heard = new List<string>();
        GameObject.Find("NoButton").GetComponent<ClickListener>().OnClick += data => heard.Add("click");
        EngineHost.Click("NoButton");
        Animator animator = new GameObject("Animator").AddComponent<Animator>();
        scene.AnimationListener.OnStateEnterCb += from => heard.Add("enter " + (from == animator));
        scene.AnimationListener.OnStateExitCb += from => heard.Add("exit " + (from == animator));
        scene.AnimationListener.OnStateEnter(animator, default(AnimatorStateInfo), 0);
        scene.AnimationListener.OnStateExit(animator, default(AnimatorStateInfo), 0);
        // The click handler runs, and both animation callbacks receive the same Animator that was
        // passed in.
        Assert.Equal(new[] { "click", "enter True", "exit True" }, heard);
    }

    [Fact]
    public void CellsSortByDistanceInTenths()
    {
        Run();
        List<BoardCellController> cells = new List<BoardCellController>(scene.Cells);
        // The origin is cell 12 moved 0.04 along x, which is less than a tenth, so cells 11 and 13
        // still compare equal.
        BoardCellDistanceComparer comparer = new BoardCellDistanceComparer(cells[12].transform.position + new Vector3(0.04f, 0f, 0f));
        Assert.Equal(0, comparer.Compare(cells[11], cells[13]));
        Assert.True(comparer.Compare(cells[12], cells[13]) < 0);
        Assert.True(comparer.Compare(cells[0], cells[7]) > 0);
        cells.Reverse();
        // Reversing first makes the sort actually reorder; cell 12 must come first, and since the
        // corners tie, any of them may end up last.
        cells.Sort(comparer);
        Assert.Equal("12", cells[0].name);
        Assert.Contains(cells[24].name, new[] { "0", "4", "20", "24" });
    }
}

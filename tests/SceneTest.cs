using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from a fresh scene (the example's) and fresh PlayerPrefs, and fails when a
/// script callback threw. Logged lines are kept in Logs.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected const float Frame = 1f / 60f;

    protected readonly Scene scene;
    protected readonly List<string> Logs = new List<string>();
    protected readonly List<string> Exceptions = new List<string>();
    private readonly List<Action> cleanups = new List<Action>();

    protected SceneTest()
    {
        EngineHost.Reset();
        PlayerPrefs.DeleteAll();
        typeof(GenericSingleton<PlayerData<PlayerSavedData>>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Application.logMessageReceived += OnLog;
        scene = Scene.Build();
    }

    protected PlayerSavedData SavedData
    {
        get { return GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData; }
    }

    /// <summary>
    /// Runs frames at 60 per second for that much game time (one frame at least).
    /// </summary>
    protected static void Run(float seconds = 0f)
    {
        int frames = Math.Max(1, (int)Math.Round(seconds / Frame));
        for (int i = 0; i < frames; i++)
        {
            EngineHost.RunFrame(Frame);
        }
    }

    /// <summary>
    /// Undone when the test ends, e.g. a handler removed from a static event.
    /// </summary>
    protected void Cleanup(Action undo)
    {
        cleanups.Add(undo);
    }

    protected static void SetField(object target, string field, object value)
    {
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
    }

    protected static T GetField<T>(object target, string field)
    {
        return (T)target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(target);
    }

    private void OnLog(string condition, string stackTrace, LogType type)
    {
        (type == LogType.Exception ? Exceptions : Logs).Add(condition);
    }

    public virtual void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        cleanups.ForEach(undo => undo());
        EngineHost.Reset();
        Assert.Empty(Exceptions);
    }
}

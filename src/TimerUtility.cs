using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs actions once after a delay of game time. Game is the only scope, so every timer holds
/// while SessionEventController reports the game paused (game idle false) and goes on when it
/// runs again.
/// </summary>
public class TimerUtility : GenericSingletonMonoBehaviour<TimerUtility>
{
    private readonly List<KeyValuePair<float, Action>> timers = new List<KeyValuePair<float, Action>>();
    private float gameTime;
    private bool gameRunning = true;

    private void OnEnable()
    {
        SessionEventController.OnGameIdle += OnGameIdle;
    }

    private void OnDisable()
    {
        SessionEventController.OnGameIdle -= OnGameIdle;
    }

    public void RegisterTimer(float seconds, CountdownScope scope, Action action)
    {
        timers.Add(new KeyValuePair<float, Action>(gameTime + seconds, action));
    }

    private void OnGameIdle(bool running)
    {
        gameRunning = running;
    }

    /// <summary>
    /// Due timers run in the order they were registered. A timer due now that an action registers
    /// runs in this frame too.
    /// </summary>
    private void Update()
    {
        if (gameRunning)
        {
            gameTime += Time.deltaTime;
        }

        int index = timers.FindIndex(item => item.Key <= gameTime);
        while (index >= 0)
        {
            Action action = timers[index].Value;
            timers.RemoveAt(index);
            action();
            index = timers.FindIndex(item => item.Key <= gameTime);
        }
    }
}

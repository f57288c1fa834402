/*
 * Drives the local notification manager through application pause and resume and reads what the
 * Android scheduler map holds. Each test sets the session count, edits the manager's private item
 * list by reflection, then compares the ids scheduled by a pause with ids saved in PlayerPrefs or
 * cancelled later.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Pathfinding.Serialization.JsonFx;
using Prime31;
using UnityEngine;
using Xunit;

public class NotificationTests : SceneTest
{
    private static List<LocalNotificationItem> Items
    {
        // The list is private, so it is read by field name through reflection.
        get { return GetField<List<LocalNotificationItem>>(LocalNotificationsManager.Instance, "localNotificationList"); }
    }

    private static List<int> Scheduled
    {
        get { return EtceteraAndroid.scheduledNotifications.Keys.ToList(); }
    }

    private static void StartSession(int session)
    {
        // The value is stored one lower because the scene run that follows is expected to count a
        // new session.
        PlayerPrefs.SetInt("SessionCounter", session - 1);
        Run();
    }

    private static List<int> Pause()
    {
        List<int> before = Scheduled;
        EngineHost.SendApplicationPause(true);
        // Only ids added by this pause are returned, and ids left from earlier pauses are ignored.
        return Scheduled.Except(before).ToList();
    }

    /// <summary>
    /// The item fires at 12:30 tomorrow, with quiet hours from start to end.
    /// </summary>
    private static void QuietHours(LocalNotificationItem item, float start, float end)
    {
        // Today plus 36.5 hours is 12:30 tomorrow. At 18:00 now, that leaves 18.5 hours, which is
        // 66600 seconds.
        item.Duration = (int)(DateTime.Today.AddHours(36.5) - DateTime.Now).TotalSeconds;
        item.DoNotDisturbEnabled = true;
        item.DisturbHourStart = start;
        item.DisturbHourEnd = end;
    }

    [Fact]
    public void PauseSchedulesAndResumeCancels()
    {
        StartSession(4);
        Items[1].DoNotDisturbEnabled = false;
        List<int> added = Pause();
        // Once its quiet hours are off, the second item is expected 3 hours out, and the first
        // item 24 hours out.
        Assert.Equal(new long[] { 86400, 10800 }, added.Select(id => EtceteraAndroid.scheduledNotifications[id].secondsFromNow));
        Assert.Equal("The wind is calling", EtceteraAndroid.scheduledNotifications[added[0]].title);
        Assert.Equal("The wind has turned. Time for a match!", EtceteraAndroid.scheduledNotifications[added[1]].subtitle);
        Assert.Equal(added, new[] { PlayerPrefs.GetInt("NotificationDaily"), PlayerPrefs.GetInt("NotificationEvening") });
        EngineHost.SendApplicationPause(false);
        // Resuming must cancel everything the pause scheduled, and a later pause schedules both
        // again.
        Assert.Empty(Scheduled.Intersect(added));
        Assert.Equal(2, Pause().Count);
    }

    [Fact]
    public void NothingBeforeTheFourthSession()
    {
        StartSession(3);
        Assert.Empty(Pause());
        Assert.False(PlayerPrefs.HasKey("NotificationDaily"));
    }

    [Fact]
    public void QuietHoursAndZeroDurationSkip()
    {
        StartSession(4);
        // 22 to 13 wraps past midnight and 11 to 13 does not, but both include 12:30, so both
        // items are held back.
        QuietHours(Items[0], 22f, 13f);
        QuietHours(Items[1], 11f, 13f);
        Items.Add(new LocalNotificationItem { Duration = 0, Key = "NotificationNever" });
        Assert.Empty(Pause());
        Assert.Contains("notification_body_board*notification_body_score disturbing", Logs);
        EngineHost.SendApplicationPause(false);
        // Neither 22 to 8 nor 10 to 12 includes 12:30, so both items are scheduled, while the
        // zero-duration one is never saved.
        QuietHours(Items[0], 22f, 8f);
        QuietHours(Items[1], 10f, 12f);
        Assert.Equal(2, Pause().Count);
        Assert.True(PlayerPrefs.HasKey("NotificationDaily"));
        Assert.False(PlayerPrefs.HasKey("NotificationNever"));
    }

    [Fact]
    public void NextSessionCancelsWhatThisOneLeft()
    {
        StartSession(4);
        Items[1].DoNotDisturbEnabled = false;
        List<int> added = Pause();
        Assert.Equal(2, added.Count);
        // The scene is rebuilt while PlayerPrefs are kept, so the next session can find the saved
        // ids and cancel them.
        EngineHost.Reset();
        typeof(GenericSingleton<PlayerData<PlayerSavedData>>).GetField("instance", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, null);
        Scene.Build();
        Run();
        Assert.Empty(Scheduled.Intersect(added));
    }

    [Fact]
    public void BrokenJsonLeavesTheListAndLogsWhy()
    {
        Run();
        // The JSON stops partway through, so parsing fails, the list keeps its item, and the
        // parser's own message is the last log line.
        string json = "[{\"Duration\": ";
        LocalNotificationItem item = new LocalNotificationItem();
        List<LocalNotificationItem> list = new List<LocalNotificationItem> { item };
        new ItemListSerializer<LocalNotificationItem>(list, new TextAsset(json)).Load();
        Assert.Equal(new[] { item }, list);
        Assert.Equal(Record.Exception(() => JsonReader.Deserialize<LocalNotificationItem[]>(json)).Message, Logs.Last());
    }
}

/*
 * Checks the static booster events on UIEventController when several handlers are attached, for
 * both queries that return values and notifications. The queries must combine the answers from all
 * subscribers, and the lock-all trigger must call every subscriber once per booster value. Each
 * handler is removed through Cleanup so the static events start empty in other tests.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class UIEventControllerTests : SceneTest
{
    [Fact]
    public void BoosterQueriesAskEverySubscriber()
    {
        // With no subscribers every query answers false or None instead of failing.
        Assert.False(UIEventController.TriggerIsBoosterUnlocked(Booster.Storm));
        Assert.False(UIEventController.TriggerHasUnlockedBooster());
        Assert.Equal(Booster.None, UIEventController.GetUnlockedBooster());
        Func<Booster, bool> last = booster => booster == Booster.MulticolorBomb;
        Func<Booster, bool> first = booster => booster == Booster.Storm;
        UIEventController.IsBoosterUnlocked += last;
        Cleanup(() => UIEventController.IsBoosterUnlocked -= last);
        Assert.True(UIEventController.TriggerHasUnlockedBooster());
        UIEventController.IsBoosterUnlocked += first;
        Cleanup(() => UIEventController.IsBoosterUnlocked -= first);
        // A booster counts as unlocked if any subscriber says so; BigBomb has no subscriber
        // answering true.
        Assert.True(UIEventController.TriggerIsBoosterUnlocked(Booster.MulticolorBomb));
        Assert.True(UIEventController.TriggerIsBoosterUnlocked(Booster.Storm));
        Assert.False(UIEventController.TriggerIsBoosterUnlocked(Booster.BigBomb));
        Assert.True(UIEventController.TriggerHasUnlockedBooster());
        // With both subscribers attached, the unlocked booster reported is MulticolorBomb.
        Assert.Equal(Booster.MulticolorBomb, UIEventController.GetUnlockedBooster());
    }

    [Fact]
    public void LockAllBoostersCallsEachSubscriberSevenTimes()
    {
        var first = new List<(Booster, bool)>();
        var second = new List<(Booster, bool)>();
        Action<Booster, bool> a = (booster, locked) => first.Add((booster, locked));
        Action<Booster, bool> b = (booster, locked) => second.Add((booster, locked));
        UIEventController.OnBoosterLocked += a;
        UIEventController.OnBoosterLocked += b;
        Cleanup(() => UIEventController.OnBoosterLocked -= a);
        Cleanup(() => UIEventController.OnBoosterLocked -= b);
        UIEventController.TriggerLockAllBoosters(true);
        // Expects the boosters with values 0 to 6, in order, each with the flag passed in; both
        // lists must match, so every subscriber gets all seven calls.
        var expected = Enumerable.Range(0, 7).Select(i => ((Booster)i, true)).ToList();
        Assert.Equal(expected, first);
        Assert.Equal(expected, second);
    }
}

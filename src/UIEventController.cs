/*
 * Static hub that lets distant game and UI code signal each other without holding references. A
 * sender calls a Trigger method, which checks for subscribers and then invokes every handler in
 * subscription order. Most channels are events, so outside code can only add or remove handlers;
 * the first four, however, are public Action fields that any code may also reassign or invoke
 * directly. IsBoosterUnlocked works the other way round, as a query that subscribers answer, and
 * three methods poll it handler by handler. Nothing here stores game state; all state lives in the
 * subscribers.
 */
using System;
using UnityEngine;

public class UIEventController
{
    /// <summary>
    /// Because these are plain fields, assigning with = replaces every earlier subscriber instead
    /// of adding one.
    /// </summary>
    public static Action<string> OnBoosterRestored;

    public static Action OnGameRefreshed;

    public static Action OnBoosterRewardedWithRemovedAds;

    public static Action OnNewRunStarted;

    /// <summary>
    /// Events from here on can be raised only through the Trigger methods below; subscribers attach
    /// with += and detach with -=.
    /// </summary>
    public static event VoidEvent OnStartNewGame;

    public static event VoidEvent OnClearGame;

    public static event VoidEvent OnGameOver;

    public static event VoidEvent OnGameOverAppeared;

    public static event VoidEvent OnCheckBoosterState;

    public static event VoidEvent OnCameraMenuOutPlay;

    public static event VoidEvent OnCameraMenuInPlay;

    public static event VoidEvent OnCameraMenuInEnded;

    public static event VoidEvent OnCameraMenuOutEnded;

    public static event VoidEvent OnRestartGame;

    public static event VoidEvent OnNewHighscore;

    public static event BoolEvent OnBoosterUnlockCheck;

    public static event VoidEvent OnLevelUpStateExit;

    public static event VoidEvent OnBoosterUnlockDone;

    public static event VoidEvent OnFirstBoosterAvailable;

    public static event VoidEvent OnSecondBoosterAvailable;

    public static event VoidEvent OnThirdBoosterAvailable;

    public static event VoidEvent OnNoneAvailableBoosters;

    public static event IntEvent OnBoosterPointAdd;

    public static event IntEvent OnBoosterPointDrain;

    public static event IntEvent OnBoosterPointSet;

    public static event IntEvent OnXPAdd;

    public static event IntEvent OnBoosterPointUpdate;

    public static event BoosterEvent OnBoosterSelect;

    public static event BoosterEvent OnGetBoosterData;

    public static event BoosterEvent OnBoosterSectionUnlock;

    public static event ScoreEvent OnScoreUpdated;

    public static event ScoreEvent OnHighscoreUpdated;

    public static event IntIntEvent OnLevelUp;

    public static event BoolEvent OnCanPauseGame;

    public static event IntBoolEvent OnEnableMask;

    public static event StringIntEvent OnGetCellNameFromExplode;

    public static event SectionActionBoolEvent OnUnlockBoosterSection;

    public static event Action<Booster, bool> OnBoosterLocked;

    public static event Action<Booster, bool> OnBoosterSessionStarted;

    public static event Action OnLevelUpStateFinished;

    public static event Action<bool> OnPauseButtonLocked;

    public static event Action<Booster> OnBoosterDisabled;

    public static event Action<bool> OnBoosterHighlighted;

    public static event Action<bool, Booster> OnSpecificBoosterHighlighted;

    public static event Action<Booster> OnBoosterUnlocked;

    public static event Action<Booster> OnBoosterAvailableToClaim;

    /// <summary>
    /// Subscribers answer whether a given booster is unlocked; the answer is read through methods
    /// that query each handler separately.
    /// </summary>
    public static event Func<Booster, bool> IsBoosterUnlocked;

    public static event Action<Booster> OnBoosterRewarded;

    public static event Action<int, int, PieceColor> OnScoreAnimated;

    public static event Action<bool> OnBoosterActivated;

    public static event Action<Booster> OnBoosterClaimStarted;

    /// <summary>
    /// Delegate types used by the events above; they differ only in their parameters, and several
    /// events share one type.
    /// </summary>
    public delegate void VoidEvent();

    public delegate void BoolEvent(bool isTrue);

    public delegate void IntBoolEvent(int number, bool isTrue);

    public delegate void IntEvent(int point);

    public delegate void IntIntEvent(int point, int extra);

    public delegate void BoosterEvent(Booster booster);

    public delegate void ScoreEvent(int score);

    public delegate void StringIntEvent(string name, int number);

    /// <summary>
    /// Pairs a section with a callback so that the handler can report a result later.
    /// </summary>
    public delegate void SectionActionBoolEvent(BoosterSection section, Action<bool> resultCallback);

    /// <summary>
    /// Each Trigger method raises its delegate only when it is non-null, so it does nothing without
    /// subscribers; a handler that throws stops the handlers after it.
    /// </summary>
    public static void TriggerNewRunStarted()
    {
        if (OnNewRunStarted != null)
        {
            OnNewRunStarted();
        }
    }

    /// <summary>
    /// Kept separate from TriggerBoosterRewarded; neither one raises the other.
    /// </summary>
    public static void TriggerBoosterRewardedWithRemovedAds()
    {
        if (OnBoosterRewardedWithRemovedAds != null)
        {
            OnBoosterRewardedWithRemovedAds();
        }
    }

    public static void TriggerBoosterClaimStarted(Booster booster)
    {
        if (OnBoosterClaimStarted != null)
        {
            OnBoosterClaimStarted(booster);
        }
    }

    /// <summary>
    /// Raises OnGameRefreshed, even though the method name differs.
    /// </summary>
    public static void TriggerGameFreshStart()
    {
        if (OnGameRefreshed != null)
        {
            OnGameRefreshed();
        }
    }

    public static void TriggerBoosterRestored(string boosterId)
    {
        if (OnBoosterRestored != null)
        {
            OnBoosterRestored(boosterId);
        }
    }

    public static void TriggerBoosterActivated(bool value)
    {
        if (OnBoosterActivated != null)
        {
            OnBoosterActivated(value);
        }
    }

    public static void TriggerScoreAnimation(int index, int score, PieceColor pieceColor)
    {
        if (OnScoreAnimated != null)
        {
            OnScoreAnimated(index, score, pieceColor);
        }
    }

    public static void TriggerBoosterAvailableToClaim(Booster booster)
    {
        if (OnBoosterAvailableToClaim != null)
        {
            OnBoosterAvailableToClaim(booster);
        }
    }

    public static void TriggerBoosterRewarded(Booster booster)
    {
        if (OnBoosterRewarded != null)
        {
            OnBoosterRewarded(booster);
        }
    }

    /// <summary>
    /// Calling a multicast Func directly returns only the last handler's result, so each handler is
    /// called on its own and any true wins; with no subscribers the answer is false.
    /// </summary>
    public static bool TriggerIsBoosterUnlocked(Booster booster)
    {
        if (IsBoosterUnlocked != null)
        {
            foreach (Func<Booster, bool> func in IsBoosterUnlocked.GetInvocationList())
            {
                if (func(booster))
                {
                    return true;
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Reports whether any handler says yes for any Booster value cast from 0 to 6, stopping at the
    /// first hit; returns false when nobody subscribes.
    /// </summary>
    public static bool TriggerHasUnlockedBooster()
    {
        if (IsBoosterUnlocked != null)
        {
            foreach (Func<Booster, bool> func in IsBoosterUnlocked.GetInvocationList())
            {
                for (int i = 0; i < 7; i++)
                {
                    Booster booster = (Booster)i;
                    if (func(booster))
                    {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the first match in handler order, then in value order from 0 to 6: if two handlers
    /// each unlock a different booster, the lowest one unlocked by the earlier subscriber is
    /// returned.
    /// </summary>
    public static Booster GetUnlockedBooster()
    {
        if (IsBoosterUnlocked != null)
        {
            foreach (Func<Booster, bool> func in IsBoosterUnlocked.GetInvocationList())
            {
                for (int i = 0; i < 7; i++)
                {
                    Booster booster = (Booster)i;
                    if (func(booster))
                    {
                        return booster;
                    }
                }
            }
        }
        // Booster.None is returned both when no handler matches and when nobody subscribes, so
        // callers cannot tell those cases apart.
        return Booster.None;
    }

    public static void TriggerBoosterUnlocked(Booster booster)
    {
        if (OnBoosterUnlocked != null)
        {
            OnBoosterUnlocked(booster);
        }
    }

    /// <summary>
    /// This overload raises OnBoosterHighlighted, which carries no booster; the overload below
    /// raises OnSpecificBoosterHighlighted instead.
    /// </summary>
    public static void TriggerBoosterHighlight(bool value)
    {
        if (OnBoosterHighlighted != null)
        {
            OnBoosterHighlighted(value);
        }
    }

    public static void TriggerBoosterHighlight(bool value, Booster booster)
    {
        if (OnSpecificBoosterHighlighted != null)
        {
            OnSpecificBoosterHighlighted(value, booster);
        }
    }

    public static void TriggerPauseButtonLocked(bool value)
    {
        if (OnPauseButtonLocked != null)
        {
            OnPauseButtonLocked(value);
        }
    }

    public static void TriggerLevelUpStateFinished()
    {
        if (OnLevelUpStateFinished != null)
        {
            OnLevelUpStateFinished();
        }
    }

    /// <summary>
    /// Locks or unlocks one booster; TriggerLockAllBoosters raises the same event for each value.
    /// </summary>
    public static void TriggerLockBooster(Booster booster, bool locked)
    {
        if (OnBoosterLocked != null)
        {
            OnBoosterLocked(booster, locked);
        }
    }

    /// <summary>
    /// Raises OnBoosterLocked seven times, once for each value cast from 0 to 6, so a handler sees
    /// seven separate calls rather than one batch.
    /// </summary>
    public static void TriggerLockAllBoosters(bool locked)
    {
        if (OnBoosterLocked != null)
        {
            for (int i = 0; i < 7; i++)
            {
                Booster arg = (Booster)i;
                OnBoosterLocked(arg, locked);
            }
        }
    }

    public static void TriggerBoostersessionStarted(Booster booster, bool started)
    {
        if (OnBoosterSessionStarted != null)
        {
            OnBoosterSessionStarted(booster, started);
        }
    }

    /// <summary>
    /// OnGameOver and OnGameOverAppeared are separate events raised by separate methods; neither
    /// one triggers the other.
    /// </summary>
    public static void TriggerGameOver()
    {
        if (OnGameOver != null)
        {
            OnGameOver();
        }
    }

    /// <summary>
    /// Start, restart and clear are three independent events; calling one does not raise the
    /// others.
    /// </summary>
    public static void TriggerStartNewGame()
    {
        if (OnStartNewGame != null)
        {
            OnStartNewGame();
        }
    }

    public static void TriggerRestartGame()
    {
        if (OnRestartGame != null)
        {
            OnRestartGame();
        }
    }

    public static void TriggerClearGame()
    {
        if (OnClearGame != null)
        {
            OnClearGame();
        }
    }

    public static void TriggerGameOverAppeared()
    {
        if (OnGameOverAppeared != null)
        {
            OnGameOverAppeared();
        }
    }

    /// <summary>
    /// The four camera menu methods each raise only their own event; the order of play and ended
    /// calls is left to the callers.
    /// </summary>
    public static void TriggerCameraMenuOutPlay()
    {
        if (OnCameraMenuOutPlay != null)
        {
            OnCameraMenuOutPlay();
        }
    }

    public static void TriggerCameraMenuInPlay()
    {
        if (OnCameraMenuInPlay != null)
        {
            OnCameraMenuInPlay();
        }
    }

    public static void TriggerCameraMenuInEnded()
    {
        if (OnCameraMenuInEnded != null)
        {
            OnCameraMenuInEnded();
        }
    }

    public static void TriggerCameraMenuOutEnded()
    {
        if (OnCameraMenuOutEnded != null)
        {
            OnCameraMenuOutEnded();
        }
    }

    public static void TriggerBoosterUnlockCheck(bool isTrue)
    {
        if (OnBoosterUnlockCheck != null)
        {
            OnBoosterUnlockCheck(isTrue);
        }
    }

    /// <summary>
    /// The index and flag are passed on unchecked; any limits on their range are left to the
    /// handlers.
    /// </summary>
    public static void TriggerEnableMask(int no, bool isTrue)
    {
        if (OnEnableMask != null)
        {
            OnEnableMask(no, isTrue);
        }
    }

    /// <summary>
    /// First, second and third available, and none available, are four events with no payload; the
    /// caller decides which one fires.
    /// </summary>
    public static void TriggerFirstBoosterAvailable()
    {
        if (OnFirstBoosterAvailable != null)
        {
            OnFirstBoosterAvailable();
        }
    }

    public static void TriggerSecondBoosterAvailable()
    {
        if (OnSecondBoosterAvailable != null)
        {
            OnSecondBoosterAvailable();
        }
    }

    public static void TriggerThirdBoosterAvailable()
    {
        if (OnThirdBoosterAvailable != null)
        {
            OnThirdBoosterAvailable();
        }
    }

    public static void TriggerNoneAvailableBoosters()
    {
        if (OnNoneAvailableBoosters != null)
        {
            OnNoneAvailableBoosters();
        }
    }

    /// <summary>
    /// The add, drain, set and update booster point methods only forward the integer; no arithmetic
    /// happens here.
    /// </summary>
    public static void TriggerBoosterPointAdd(int point)
    {
        if (OnBoosterPointAdd != null)
        {
            OnBoosterPointAdd(point);
        }
    }

    public static void TriggerBoosterPointDrain(int point)
    {
        if (OnBoosterPointDrain != null)
        {
            OnBoosterPointDrain(point);
        }
    }

    public static void TriggerBoosterPointSet(int point)
    {
        if (OnBoosterPointSet != null)
        {
            OnBoosterPointSet(point);
        }
    }

    public static void TriggerBoosterPointUpdate(int point)
    {
        if (OnBoosterPointUpdate != null)
        {
            OnBoosterPointUpdate(point);
        }
    }

    /// <summary>
    /// XP additions go to OnXPAdd, which is separate from the booster point events.
    /// </summary>
    public static void TriggerXPAdd(int point)
    {
        if (OnXPAdd != null)
        {
            OnXPAdd(point);
        }
    }

    public static void TriggerLevelUp(int point, int extra)
    {
        if (OnLevelUp != null)
        {
            OnLevelUp(point, extra);
        }
    }

    /// <summary>
    /// Score and highscore updates carry the value; TriggerNewHighscore carries none, and
    /// TriggerHighscoreUpdated does not raise it.
    /// </summary>
    public static void TriggerScoreUpdated(int score)
    {
        if (OnScoreUpdated != null)
        {
            OnScoreUpdated(score);
        }
    }

    public static void TriggerHighscoreUpdated(int highscore)
    {
        if (OnHighscoreUpdated != null)
        {
            OnHighscoreUpdated(highscore);
        }
    }

    public static void TriggerNewHighscore()
    {
        if (OnNewHighscore != null)
        {
            OnNewHighscore();
        }
    }

    /// <summary>
    /// Select, data request and section unlock each pass one Booster to their own event.
    /// </summary>
    public static void TriggerBoosterSelected(Booster booster)
    {
        if (OnBoosterSelect != null)
        {
            OnBoosterSelect(booster);
        }
    }

    public static void TriggerGetBoosterData(Booster booster)
    {
        if (OnGetBoosterData != null)
        {
            OnGetBoosterData(booster);
        }
    }

    public static void TriggerBoosterSectionUnlock(Booster booster)
    {
        if (OnBoosterSectionUnlock != null)
        {
            OnBoosterSectionUnlock(booster);
        }
    }

    public static void TriggerCheckBoosterState()
    {
        if (OnCheckBoosterState != null)
        {
            OnCheckBoosterState();
        }
    }

    public static void TriggerLevelUpStateExit()
    {
        if (OnLevelUpStateExit != null)
        {
            OnLevelUpStateExit();
        }
    }

    public static void TriggerBoosterUnlockDone()
    {
        if (OnBoosterUnlockDone != null)
        {
            OnBoosterUnlockDone();
        }
    }

    public static void TriggerCanPauseGame(bool canPause)
    {
        if (OnCanPauseGame != null)
        {
            OnCanPauseGame(canPause);
        }
    }

    public static void TriggerGetCellNameFromExplode(string cellName, int number)
    {
        if (OnGetCellNameFromExplode != null)
        {
            OnGetCellNameFromExplode(cellName, number);
        }
    }

    /// <summary>
    /// The result comes back through resultCallback; with no subscriber it is never invoked, and
    /// with several subscribers each may invoke it, so callers should not assume exactly one call.
    /// </summary>
    public static void TriggerUnlockBoosterSection(BoosterSection section, Action<bool> resultCallback)
    {
        if (OnUnlockBoosterSection != null)
        {
            OnUnlockBoosterSection(section, resultCallback);
        }
    }

    /// <summary>
    /// Passes only the booster, with no flag, unlike OnBoosterLocked; no matching re-enable method
    /// is defined in this class.
    /// </summary>
    public static void TriggerBoosterDisabled(Booster booster)
    {
        if (OnBoosterDisabled != null)
        {
            OnBoosterDisabled(booster);
        }
    }
}

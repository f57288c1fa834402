/// <summary>
/// The summary above each key names the type stored under it. Any key with no explicit value takes
/// the previous value plus one.
/// </summary>
public enum PersistanceKeys
{
    /// <summary>
    /// int
    /// </summary>
    WindDirection = 50,

    /// <summary>
    /// class Board
    /// </summary>
    BoardState = 51,

    /// <summary>
    /// class Hand
    /// </summary>
    HandState = 52,

    /// <summary>
    /// int
    /// </summary>
    ScorePoints = 53,

    /// <summary>
    /// int
    /// </summary>
    HighScore = 54,

    /// <summary>
    /// int
    /// </summary>
    Level = 56,

    /// <summary>
    /// bool
    /// </summary>
    IsSoundMute = 67,

    /// <summary>
    /// bool
    /// </summary>
    IsMusicMute = 68,

    /// <summary>
    /// int
    /// </summary>
    LanguageIndex = 69,

    /// <summary>
    /// TimeSpan
    /// </summary>
    LastRecordedTime = 70,

    /// <summary>
    /// int
    /// </summary>
    LastRecordedLifeCount = 71,

    /// <summary>
    /// int
    /// </summary>
    GameOverCount = 75,

    /// <summary>
    /// int
    /// </summary>
    RunCount=76,

    /// <summary>
    /// DateTime
    /// </summary>
    RunStartTime = 77,

    /// <summary>
    /// int
    /// </summary>
    LifetimeCascadeCount = 78,

    /// <summary>
    /// int
    /// </summary>
    ExplodeCount = 79,

    /// <summary>
    /// int
    /// </summary>
    LifetimeMatchCount = 80,

    /// <summary>
    /// int
    /// </summary>
    LifetimeInterstitialCount=81,

    /// <summary>
    /// bool
    /// </summary>
    TutorialEnabled = 82,

    /// <summary>
    /// int
    /// </summary>
    TutorialIndex = 83,

    /// <summary>
    /// int
    /// </summary>
    RewardedCount=84,

    /// <summary>
    /// int
    /// </summary>
    UnDoCount=85,

    /// <summary>
    /// int
    /// </summary>
    LastPlacedCell=86,

    /// <summary>
    /// int
    /// </summary>
    LastPlacedBlock=87,

    /// <summary>
    /// bool
    /// </summary>
    RainbowTutorialEnabled,

    /// <summary>
    /// int
    /// </summary>
    TutorialPersistance,

    /// <summary>
    /// int
    /// </summary>
    BufferedCount,

    /// <summary>
    /// int
    /// </summary>
    NumberOfUndos,

    /// <summary>
    /// bool
    /// </summary>
    FBLoggedIn,

    /// <summary>
    /// string
    /// </summary>
    FbCachedUsers,

    /// <summary>
    /// string
    /// </summary>
    BoostersData,

    /// <summary>
    /// int
    /// </summary>
    NewHighScoreScoreCount,

    /// <summary>
    /// int
    /// </summary>
    RateSnoozing,

    /// <summary>
    /// int
    /// </summary>
    RateSessionCount,

    /// <summary>
    /// bool
    /// </summary>
    RateDeclined,

    /// <summary>
    /// int
    /// </summary>
    FBSnoozing,

    /// <summary>
    /// int
    /// </summary>
    FBPanelLastPromptedCount,

    /// <summary>
    /// int
    /// </summary>
    SessionCounter,

    /// <summary>
    /// int
    /// </summary>
    LastPlayedMusicIndex,

    /// <summary>
    /// int
    /// </summary>
    RunPlacedBlockCount,
    /// <summary>
    /// Keys without a summary still count on from the key before them, so inserting one here
    /// renumbers every key after it up to the explicit 128.
    /// </summary>
    LifetimeAbandonCount,
    RunMatchCount,
    RunUndoCount,
    RunCrosswindsCount,
    RunWhirlwindCount,
    RunLightningCount,
    RunRainbowCount,
    RunMultiMatchCount,
    RunCascadeCount,


    UndoRefillCount,
    CrosswindsRefillCount,
    WhirlwindRefillCount,
    RainbowRefillCount,
    RunVideoWatchCount,
    LightningRefillCount,

    
    LifetimeUndoRefillCount,
    LifetimeCrosswindsRefillCount,
    LifetimeWhirlwindRefillCount,
    LifetimeRainbowRefillCount,
    LifetimeLightningRefillCount,
    LifetimePlayDuration,

    LifetimeRateTapCount,
    LifetimeRateCloseTapCount,
    LifetimeRateSnoozeYesTapCount,
    /// <summary>
    /// The explicit 128 fixes this key's value. Keys below it count on from it: 129, 130, and so
    /// on.
    /// </summary>
    LifetimeRateSnoozeNoTapCount = 128,

    LifetimeFBPromptConnectTapCount,
    LifetimeFBPromptCloseTapCount,
    LifetimeWatchedVideoCount,

    ScreenShakeEnabled,
    LifetimeMultiMatchCount,
    /// <summary>
    /// The keys below keep taking consecutive values, so new keys belong at the end of the enum.
    /// </summary>
    Version104Introduced,
    /// <summary>
    /// int
    /// </summary>
    Version103RunCompleted,

    /// <summary>
    /// bool
    /// </summary>
    AdsAreRemoved,

    /// <summary>
    /// bool
    /// </summary>
    BasicReminderHighlighted,

    /// <summary>
    /// int
    /// </summary>
    BasicReminderCounter,

    /// <summary>
    /// bool
    /// </summary>
    AdvanceTipsReminderHighlighted,

    /// <summary>
    /// int
    /// </summary>
    AdvanceTipsReminderCounter,

    BatterySaveModeOn,
    LifetimeReviewAPIDisplayCount,
    FirstTimePassedScores,

    // Tutorial Test Stack
    TutorialTestDecided,
    TutorialTestIndex
}

using UnityEngine;

/// <summary>
/// Each value is kept in PlayerPrefs under its PersistanceKeys name, bools as 0 or 1. Setting a
/// value stores it at once; PlayerPrefs.Save writes it to storage. A fresh install has the tutorial
/// enabled and everything else zero or false.
/// </summary>
public class PlayerSavedData : IPlayerSavedData
{
    private int sessionCounter;
    private bool tutorialTestDecided;
    private int tutorialTestIndex;
    private bool tutorialEnabled;
    private int tutorialIndex;
    private bool version103RunCompleted;
    private int highScore;

    /// <summary>
    /// Loads every value and counts this session.
    /// </summary>
    public void Initialize()
    {
        sessionCounter = PlayerPrefs.GetInt(PersistanceKeys.SessionCounter.ToString()) + 1;
        PlayerPrefs.SetInt(PersistanceKeys.SessionCounter.ToString(), sessionCounter);

        tutorialTestDecided = PlayerPrefs.GetInt(PersistanceKeys.TutorialTestDecided.ToString()) == 1;
        tutorialTestIndex = PlayerPrefs.GetInt(PersistanceKeys.TutorialTestIndex.ToString());
        tutorialEnabled = PlayerPrefs.GetInt(PersistanceKeys.TutorialEnabled.ToString(), 1) == 1;
        tutorialIndex = PlayerPrefs.GetInt(PersistanceKeys.TutorialIndex.ToString());
        version103RunCompleted = PlayerPrefs.GetInt(PersistanceKeys.Version103RunCompleted.ToString()) == 1;
        highScore = PlayerPrefs.GetInt(PersistanceKeys.HighScore.ToString());
    }

    /// <summary>
    /// Counts sessions, this one included.
    /// </summary>
    public int SessionCounter
    {
        get { return sessionCounter; }
    }

    public bool TutorialTestDecided
    {
        get { return tutorialTestDecided; }
        set
        {
            tutorialTestDecided = value;
            PlayerPrefs.SetInt(PersistanceKeys.TutorialTestDecided.ToString(), value ? 1 : 0);
        }
    }

    public int TutorialTestIndex
    {
        get { return tutorialTestIndex; }
        set
        {
            tutorialTestIndex = value;
            PlayerPrefs.SetInt(PersistanceKeys.TutorialTestIndex.ToString(), value);
        }
    }

    /// <summary>
    /// Held in memory only: nothing stores a board, so it stays null.
    /// </summary>
    public Board BoardState { get; }

    public bool TutorialEnabled
    {
        get { return tutorialEnabled; }
        set
        {
            tutorialEnabled = value;
            PlayerPrefs.SetInt(PersistanceKeys.TutorialEnabled.ToString(), value ? 1 : 0);
        }
    }

    public int TutorialIndex
    {
        get { return tutorialIndex; }
        set
        {
            tutorialIndex = value;
            PlayerPrefs.SetInt(PersistanceKeys.TutorialIndex.ToString(), value);
        }
    }

    public bool Version103RunCompleted
    {
        get { return version103RunCompleted; }
        set
        {
            version103RunCompleted = value;
            PlayerPrefs.SetInt(PersistanceKeys.Version103RunCompleted.ToString(), value ? 1 : 0);
        }
    }

    public int HighScore
    {
        get { return highScore; }
        set
        {
            highScore = value;
            PlayerPrefs.SetInt(PersistanceKeys.HighScore.ToString(), value);
        }
    }
}

using UnityEngine;

/// <summary>
/// Builds the saved data and loads it at once. Save writes every PlayerPrefs key to storage.
/// </summary>
public class PlayerData<T> where T : IPlayerSavedData, new()
{
    private T savedData;

    public PlayerData()
    {
        savedData = new T();
        savedData.Initialize();
    }

    public T SavedData
    {
        get { return savedData; }
    }

    public void Save()
    {
        PlayerPrefs.Save();
    }
}

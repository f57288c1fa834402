/*
 * Singleton that loads notification entries from a JSON text asset. Once the saved session counter
 * reaches 4, it schedules them when the app pauses or loses focus and cancels them when it
 * resumes. Items are initialized once, in Start or on the first later pause past the threshold,
 * and leftover schedules are cancelled at that point.
 */
using UnityEngine;
using System.Collections.Generic;

public class LocalNotificationsManager : GenericSingletonMonoBehaviour<LocalNotificationsManager>
{

    [SerializeField]
    private TextAsset textasset;
    private List<LocalNotificationItem> localNotificationList = new List<LocalNotificationItem>();
    private ItemListSerializer<LocalNotificationItem> serializer;
    /// <summary>
    /// While true, enabling is skipped, so repeated pause and focus-loss events schedule each item
    /// only once.
    /// </summary>
    private bool scheduled = true;
    private bool initialized;
    private void Awake()
    {
        base.Awake();
    }

    void Start()
    {
        serializer = new ItemListSerializer<LocalNotificationItem>(localNotificationList, textasset);
        serializer.Load();

        if (GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.SessionCounter >= 4)
        {
            initialized = true;

            foreach (LocalNotificationItem item in localNotificationList)
            {
                item.Initialize();
            }
            EnableNotifications(false);
        }

    }

    void EnableNotifications(bool value)
    {
        foreach (LocalNotificationItem item in localNotificationList)
        {
            if (value)
            {
                if (!scheduled)
                {
                    item.EnableNotification(value);
                }
            }
            else
            {
                item.EnableNotification(value);
            }
        }
        scheduled = value;
    }

    void OnApplicationFocus(bool hasFocus)
    {
        // Losing focus is handled as a pause.
        OnApplicationPause(!hasFocus);
    }
    void OnApplicationPause(bool value)
    {
        if (GenericSingleton<PlayerData<PlayerSavedData>>.Instance.SavedData.SessionCounter < 4)
        {
            return;
        }

        if (!initialized)
        {
            initialized = true;

            foreach (LocalNotificationItem item in localNotificationList)
            {
                item.Initialize();
            }
            EnableNotifications(false);
        }

        if (value)
        {
            HandleLifes();
        }
        EnableNotifications(value);
    }

    void HandleLifes()
    {
    }
}

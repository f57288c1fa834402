// Stand-in for the Prime31 Etcetera plug-in: the phone's notification scheduler. It keeps the
// scheduled notifications by id and logs what it is asked to do.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using UnityEngine;

namespace Prime31
{
    public static class EtceteraAndroid
    {
        private static readonly SortedDictionary<int, AndroidNotificationConfiguration> notifications = new SortedDictionary<int, AndroidNotificationConfiguration>();

        private static int lastId;

        /// <summary>
        /// The notifications scheduled and not cancelled, by id.
        /// </summary>
        public static readonly IReadOnlyDictionary<int, AndroidNotificationConfiguration> scheduledNotifications = new ReadOnlyDictionary<int, AndroidNotificationConfiguration>(notifications);

        public static int scheduleNotification(AndroidNotificationConfiguration config)
        {
            lastId++;
            notifications[lastId] = config;
            Debug.Log("notification " + lastId + " in " + config.secondsFromNow + " s: " + config.title + " / " + config.subtitle);
            return lastId;
        }

        public static void cancelNotification(int id)
        {
            if (notifications.Remove(id))
            {
                Debug.Log("notification " + id + " cancelled");
            }
            else
            {
                Debug.Log("notification " + id + " cancelled: none scheduled with that id");
            }
        }
    }
}

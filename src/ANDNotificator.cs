/*
 * Schedules and cancels Android local notifications through EtceteraAndroid, building each one
 * from the title, a randomly picked body text and the value set through Duration.
 */
using UnityEngine;
using System;
using Prime31;

public class ANDNotificator : Notificator
{
    private DynamicLocalizedText titleKey;
    private DynamicLocalizedText[] bodyKeys;
    /// <summary>
    /// Written only by the Duration setter and passed as the first configuration argument; it stays
    /// 0 if never set.
    /// </summary>
    private int duration;
    private string key;

    public ANDNotificator(DynamicLocalizedText titleKey, DynamicLocalizedText[] bodyKeys, string key)
        : base(titleKey, bodyKeys, key)
    {
        this.titleKey = titleKey;
        this.bodyKeys = bodyKeys;
        this.key = key;
    }

    public override int Duration
    {
        set { duration = value; }
    }

    private AndroidNotificationConfiguration noteConfig;

    public override void CancelSchudule(int id)
    {
        EtceteraAndroid.cancelNotification(id);
    }

    public override int Scledule()
    {
        // Integer Random.Range excludes its upper bound, so any index from 0 to Length-1 can be
        // picked; an empty array makes the indexing throw.
        string body = bodyKeys[UnityEngine.Random.Range(0, bodyKeys.Length)].Text;
        noteConfig = new AndroidNotificationConfiguration(duration,titleKey.Text,body,body)
        {
            useExactTiming = true,
            smallIcon = "notif_icon",
            largeIcon = "notif_icon_large"
        };
        noteConfig.sound = false;
        noteConfig.vibrate = false;
        return EtceteraAndroid.scheduleNotification(noteConfig);
    }
}

/*
 * One local notification entry loaded from data. Initialize turns its title and body keys into
 * localized texts and obtains a notificator, which must happen before EnableNotification. Enabling
 * schedules the notification and stores the returned id in PlayerPrefs under Key; disabling reads
 * that id back and cancels it.
 */
using UnityEngine;
using System;

[System.Serializable]
public class LocalNotificationItem
{
    int id;
    DynamicLocalizedText titleTrText;
    DynamicLocalizedText[] bodyTrText;

    Notificator notificator;

    public string TitleKey { get; set; }

    public string BodyTextKeys { get; set; }

    public int Duration { get; set; }

    public string Key { get; set; }

    public bool DoNotDisturbEnabled { get; set; }

    public float DisturbHourStart { get; set; }

    public float DisturbHourEnd { get; set; }

    public void Initialize()
    {
        titleTrText = new DynamicLocalizedText(TitleKey);
        // Body keys are separated by '*'; for example, "a*b*c" gives three body texts.
        var bodyKeys = BodyTextKeys.Split('*');
        this.bodyTrText = new DynamicLocalizedText[bodyKeys.Length];
        for (int i = 0; i < bodyKeys.Length; i++)
        {
            this.bodyTrText[i] = new DynamicLocalizedText(bodyKeys[i]);
            Debug.Log(bodyKeys[i]);
        }

        notificator = NotificatorCreator.Create(titleTrText, this.bodyTrText, this.Key);
    }

    public void EnableNotification(bool value)
    {
        if (value)
        {
            // A zero duration skips the entry, so nothing is scheduled.
            if (this.Duration == 0)
            {
                Debug.Log(this.BodyTextKeys + " disturbing");
                return;
            }

            if (this.DoNotDisturbEnabled && IsDisturbing())
            {
                Debug.Log(this.BodyTextKeys + " disturbing");
                return;
            }
            notificator.Duration = this.Duration;
            id = notificator.Scledule();

            PlayerPrefs.SetInt(Key, id);
        }
        else
        {
            // -999 marks that no id was ever stored under this key.
            if (PlayerPrefs.GetInt(Key, -999) != -999)
            {
                id = PlayerPrefs.GetInt(Key);
                PlayerPrefs.Save();
                notificator.CancelSchudule(id);
            }
        }
    }

    /// <summary>
    /// Turns the fire time, now plus Duration seconds, into a fractional hour and tests it against
    /// the quiet window, which wraps past midnight when start exceeds end. With start 22 and end 8,
    /// fire hours of 23.5 and 7 are disturbing and 12 is not; bounds are exclusive.
    /// </summary>
    bool IsDisturbing()
    {
        DateTime date = DateTime.Now.AddSeconds(this.Duration);
        date = date.ToLocalTime();
        float fireHour = date.Hour + (date.Minute / 60f) + (date.Second / 3600f);
        if ((this.DisturbHourStart > this.DisturbHourEnd && (this.DisturbHourStart < fireHour || fireHour < this.DisturbHourEnd))
             || (this.DisturbHourStart < this.DisturbHourEnd && this.DisturbHourStart < fireHour && fireHour < this.DisturbHourEnd))
        {
            return true;
        }

        return false;
    }

}

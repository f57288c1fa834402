/*
 * Base for notification schedulers: Scledule returns an id that CancelSchudule takes back, and
 * Duration is write-only.
 */
using UnityEngine;

public abstract class Notificator
{
    public Notificator(DynamicLocalizedText titleKey, DynamicLocalizedText[] bodyKeys, string key)
    {
    }

    public abstract int Scledule();
    public abstract void CancelSchudule(int id);
    public abstract int Duration
    {
        set;
    }
}

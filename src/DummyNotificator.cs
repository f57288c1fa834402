/*
 * A notificator that does nothing: scheduling returns -1 as the id, and cancelling or setting
 * Duration is ignored.
 */
using UnityEngine;

public class DummyNotificator : Notificator
{
    public DummyNotificator(DynamicLocalizedText titleKey, DynamicLocalizedText[] bodyKey,string key) : base(titleKey, bodyKey,key) { }

    public override int Scledule()
    {
        return -1;
    }
    public override void CancelSchudule(int id) { }

    public override int Duration
    {
        set
        {

        }
    }
}

/*
 * Create returns a new ANDNotificator built from the given texts and key.
 */
using UnityEngine;

public class NotificatorCreator
{

    public static Notificator Create(DynamicLocalizedText titleKey, DynamicLocalizedText[] bodyKey, string key)
    {
        return new ANDNotificator(titleKey, bodyKey, key);

    }
}

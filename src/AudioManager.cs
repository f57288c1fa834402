using System;

/// <summary>
/// Static hub for sound effects: TriggerSfx asks for the effect of that name, and SoundManager
/// plays it.
/// </summary>
public static class AudioManager
{
    public static event Action<string> OnSfxTriggered;

    public static void TriggerSfx(string name)
    {
        if (OnSfxTriggered != null)
        {
            OnSfxTriggered(name);
        }
    }
}

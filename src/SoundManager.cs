using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the sound effects asked for through AudioManager, and either the menu music or the
/// current game track. The game track index is kept under PersistanceKeys.LastPlayedMusicIndex.
/// </summary>
public class SoundManager : GenericSingletonMonoBehaviour<SoundManager>
{
    [SerializeField]
    private AudioSource sfxSource;
    [SerializeField]
    private AudioSource musicSource;
    [SerializeField]
    private List<AudioClip> sfxClips;
    [SerializeField]
    private AudioClip menuMusic;
    [SerializeField]
    private List<AudioClip> gameMusic;

    private bool isMenuMusicOn;

    private void OnEnable()
    {
        AudioManager.OnSfxTriggered += PlaySfx;
    }

    /// <summary>
    /// The game opens on the menu.
    /// </summary>
    private void Start()
    {
        IsMenuMusicOn = true;
    }

    private void OnDisable()
    {
        AudioManager.OnSfxTriggered -= PlaySfx;
    }

    public bool IsMenuMusicOn
    {
        set
        {
            isMenuMusicOn = value;
            PlayMusic();
        }
    }

    public void RefreshGameMusic()
    {
        string key = PersistanceKeys.LastPlayedMusicIndex.ToString();
        PlayerPrefs.SetInt(key, (PlayerPrefs.GetInt(key) + 1) % gameMusic.Count);
        if (!isMenuMusicOn)
        {
            PlayMusic();
        }
    }

    private void PlaySfx(string name)
    {
        sfxSource.clip = sfxClips.Find(clip => clip.name == name);
        sfxSource.Play();
    }

    /// <summary>
    /// A track already playing goes on instead of starting over.
    /// </summary>
    private void PlayMusic()
    {
        AudioClip clip = isMenuMusicOn ? menuMusic : gameMusic[PlayerPrefs.GetInt(PersistanceKeys.LastPlayedMusicIndex.ToString())];
        if (musicSource.clip != clip || !musicSource.isPlaying)
        {
            musicSource.clip = clip;
            musicSource.Play();
        }
    }
}

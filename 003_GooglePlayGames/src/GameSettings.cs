/*
 * Wraps PlayerPrefs keys as properties of one shared instance. Keys never set read back as
 * defaults: volumes as 1, counters as 0 and Rated as false. Every setter writes through on each
 * assignment with no range check, and only a MusicVolume change raises an event.
 */
using System;
using UnityEngine;

/// <summary>
/// Local client settings kept in PlayerPrefs: volumes (0..1, default 1) and the rate dialog
/// counters.
/// </summary>
public class GameSettings
{
    private const string MUSIC_VOLUME_KEY = "musicVolume";
    private const string SOUND_VOLUME_KEY = "soundVolume";
    private const string PVP_COUNT_KEY = "pvpCount";
    private const string RATE_LATER_KEY = "rateLater";
    private const string RATED_KEY = "rated";

    private static readonly GameSettings INSTANCE = new GameSettings();

    public static GameSettings Instance { get { return INSTANCE; } }

    /// <summary>
    /// Raised with the new music volume.
    /// </summary>
    public event Action<float> MusicSettingsChangedEvent;

    public float MusicVolume
    {
        get { return PlayerPrefs.GetFloat(MUSIC_VOLUME_KEY, 1f); }
        set
        {
            // The value is stored before listeners hear of it, so a listener that reads
            // MusicVolume sees the new value. The event fires even when the value is unchanged.
            PlayerPrefs.SetFloat(MUSIC_VOLUME_KEY, value);
            if (MusicSettingsChangedEvent != null)
            {
                MusicSettingsChangedEvent(value);
            }
        }
    }

    public float SoundVolume
    {
        get { return PlayerPrefs.GetFloat(SOUND_VOLUME_KEY, 1f); }
        set { PlayerPrefs.SetFloat(SOUND_VOLUME_KEY, value); }
    }

    public int PvpCount
    {
        get { return PlayerPrefs.GetInt(PVP_COUNT_KEY, 0); }
        set { PlayerPrefs.SetInt(PVP_COUNT_KEY, value); }
    }

    public int RateLater
    {
        get { return PlayerPrefs.GetInt(RATE_LATER_KEY, 0); }
        set { PlayerPrefs.SetInt(RATE_LATER_KEY, value); }
    }

    public bool Rated
    {
        // Stored as an int, and any nonzero value reads as true.
        get { return PlayerPrefs.GetInt(RATED_KEY, 0) != 0; }
        set { PlayerPrefs.SetInt(RATED_KEY, value ? 1 : 0); }
    }
}

/*
 * Allows general sound to be played at the game's sound volume.
 * Add this to the object that will need the sound effect and then assign an Audiosource component
 * this should make the sound play on Start.
 * 
 * use the SoundEffectStarter class to play sounds on command.
 */
 
using UnityEngine;

/// <summary>
/// Plays once in Start at the current volume.
/// </summary>
public class SoundEffectAutoStarter : SoundEffectStarter
{
    void Start()
    {
        PlaySound();
    }
}

using UnityEngine;

using UnityEngine.Audio;

/*
 * Allows general sound to be played at the game's sound volume.
 * Add this to the object that will need the sound effect and then assign an Audiosource component
 * the sound should be played by other script using PlaySound(), it can also be combined with
 * SoundEffectAutoStarter if it is desired that the sound be played as soon as script starts.
 * 
 */

public class SoundEffectStarter : MonoBehaviour
{
    public void PlaySound()
    {
        float playVolume = GameSettings.Instance.SoundVolume;

        // Near-zero volume skips playback completely.
        if(!Mathf.Approximately(playVolume, 0f))
        {
            AudioSource source = GetComponent<AudioSource>();

            if(source != null)
            {
                // The volume is read at play time; later setting changes do not affect a sound
                // already playing.
                source.volume = playVolume;

                source.Play();
            }
        }
    }
}

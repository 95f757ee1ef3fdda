/*
 * Plays the optional inspector clip once at Start via AudioManager.PlayUISound; subclasses reuse
 * PlaySound.
 */
using UnityEngine;

public class BaseSound : MonoBehaviour
{
    public AudioClip sound;

    public virtual void Start()
    {
        if (sound != null)
        {
            PlaySound(sound);
        }
    }

    public void PlaySound(AudioClip clip)
    {
        AudioManager.Instance.PlayUISound(clip);
    }
}

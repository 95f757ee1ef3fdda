/*
 * Plays a looping music clip from an AudioSource added in Awake and keeps it in step with the
 * music volume setting.
 */
using UnityEngine;

public class BaseMusic : MonoBehaviour
{
    [SerializeField] protected AudioClip Sound;
    private AudioSource _audioSource;

    protected void Awake()
    {
        GameSettings.Instance.MusicSettingsChangedEvent += OnMusicSettingsChangedEvent;
        if (_audioSource == null)
        {
            _audioSource = gameObject.AddComponent<AudioSource>();

            _audioSource.volume = GameSettings.Instance.MusicVolume;
            _audioSource.clip = Sound;
            _audioSource.loop = true;
            _audioSource.playOnAwake = true;
            _audioSource.Play();
        }
    }

    public void OnDestroy()
    {
        GameSettings.Instance.MusicSettingsChangedEvent -= OnMusicSettingsChangedEvent;
    }

    private void OnMusicSettingsChangedEvent(float volume)
    {
        // A volume of approximately zero pauses the source; e.g. 0 pauses it, then 0.5 sets the
        // volume and calls Play again since it is no longer playing.
        if (!Mathf.Approximately(volume, 0f))
        {
            _audioSource.volume = volume;
            if (!_audioSource.isPlaying)
            {
                _audioSource.Play();
            }
        }
        else
        {
            _audioSource.Pause();
        }
    }
}

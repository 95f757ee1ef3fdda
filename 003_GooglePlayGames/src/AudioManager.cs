using UnityEngine;

/// <summary>
/// Boot scene object playing the background music and the UI and non-UI sounds at the volumes of
/// GameSettings; it also keeps an audio listener while the main camera has none.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance { get; private set; }

    private AudioSource _musicSource;
    private AudioSource _uiSource;
    private AudioSource _nonUiSource;
    private AudioListener _listener;
    private BackgroundMusicSoundManager _musicManager;
    private float _trackVolume = 1f;

    protected void Awake()
    {
        Instance = this;
        _musicSource = gameObject.AddComponent<AudioSource>();
        _musicSource.loop = true;
        _uiSource = gameObject.AddComponent<AudioSource>();
        _nonUiSource = gameObject.AddComponent<AudioSource>();
        _listener = gameObject.AddComponent<AudioListener>();
        _listener.enabled = false;
        GameSettings.Instance.MusicSettingsChangedEvent += OnMusicSettingsChanged;
    }

    protected void OnDestroy()
    {
        GameSettings.Instance.MusicSettingsChangedEvent -= OnMusicSettingsChanged;
    }

    /// <summary>
    /// A null clip stops the music. The volume is the track's share of the music volume.
    /// </summary>
    public void PlayBackgroundMusic(AudioClip clip, float volume = 1f)
    {
        ReleaseMusicBundle();
        Play(clip, volume);
    }

    /// <summary>
    /// Plays a clip of the bgmusic bundles; the same name keeps playing without a restart.
    /// </summary>
    public void PlayBackgroundMusic(string name, float volume)
    {
        if (_musicManager == null || _musicManager.AudioClipName != name)
        {
            ReleaseMusicBundle();
            _musicManager = new BackgroundMusicSoundManager(name);
        }
        Play(_musicManager.GetData(name), volume);
    }

    public void PlayUISound(AudioClip clip)
    {
        PlaySound(_uiSource, clip);
    }

    public void PlayNonUISound(AudioClip clip)
    {
        PlaySound(_nonUiSource, clip);
    }

    public void AssignAudioListenerToMainCamera()
    {
        var camera = Camera.main;
        if (camera != null && camera.GetComponent<AudioListener>() == null)
        {
            camera.gameObject.AddComponent<AudioListener>();
        }
        _listener.enabled = false;
    }

    public void ReleaseAudioListenerFromMainCamera()
    {
        var camera = Camera.main;
        if (camera != null)
        {
            var listener = camera.GetComponent<AudioListener>();
            if (listener != null)
            {
                Destroy(listener);
            }
        }
        _listener.enabled = true;
    }

    private void ReleaseMusicBundle()
    {
        if (_musicManager != null)
        {
            _musicManager.Clear();
            _musicManager = null;
        }
    }

    private void Play(AudioClip clip, float volume)
    {
        if (_musicSource.clip != clip)
        {
            _musicSource.Stop();
            _musicSource.clip = clip;
        }
        _trackVolume = volume;
        ApplyMusicVolume(GameSettings.Instance.MusicVolume);
    }

    private void OnMusicSettingsChanged(float volume)
    {
        ApplyMusicVolume(volume);
    }

    /// <summary>
    /// Zero pauses, so raising the volume again resumes the track where it was.
    /// </summary>
    private void ApplyMusicVolume(float musicVolume)
    {
        if (_musicSource.clip == null)
        {
            return;
        }
        if (Mathf.Approximately(musicVolume, 0f))
        {
            _musicSource.Pause();
            return;
        }
        _musicSource.volume = musicVolume * _trackVolume;
        if (!_musicSource.isPlaying)
        {
            _musicSource.Play();
        }
    }

    private static void PlaySound(AudioSource source, AudioClip clip)
    {
        var volume = GameSettings.Instance.SoundVolume;
        if (clip != null && !Mathf.Approximately(volume, 0f))
        {
            source.PlayOneShot(clip, volume);
        }
    }
}

/// <summary>
/// Read-only music and sound values; the constructor takes music first, then sound.
/// </summary>
public class SettingsMenuDialogParams
{
	private readonly float _sound;

	private readonly float _music;

	public float Sound
	{
		get
		{
			return _sound;
		}
	}

	public float Music
	{
		get
		{
			return _music;
		}
	}

	public SettingsMenuDialogParams(float music, float sound)
	{
		_sound = sound;
		_music = music;
	}
}

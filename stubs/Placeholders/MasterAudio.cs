// Stand-in for the DarkTonic.MasterAudio namespace, imported with no member used.
namespace DarkTonic.MasterAudio
{
	public static class MasterAudioNamespace
	{
	}
}

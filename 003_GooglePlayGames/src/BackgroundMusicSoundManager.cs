/*
 * Sound manager for a single background track: the clip name selects the bundle under "bgmusic/"
 * and is kept in AudioClipName.
 */
using System;

public class BackgroundMusicSoundManager : SoundAssetBundleManager
{
    public BackgroundMusicSoundManager(String audioClipName) : base("bgmusic/" + audioClipName)
    {
        this.AudioClipName = audioClipName;
    }

    protected override String GetFullName(String name)
    {
        return "assets/assetbundlesources/sounds/bgmusic/" + name + ".mp3";
    }

    public String AudioClipName { get; private set; }
}

/*
 * Sound manager over the fixed "scenes" bundle, mapping each asset name to an mp3 path there.
 */
using System;
using UnityEngine;

public class DifferentSmallSoundManager : SoundAssetBundleManager
{
    public DifferentSmallSoundManager() : base("scenes")
    {
    }

    protected override String GetFullName(String name)
    {
        return "assets/assetbundlesources/sounds/scenes/" + name + ".mp3";
    }
}

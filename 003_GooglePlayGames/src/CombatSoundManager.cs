/*
 * Combat sound manager over the fixed "combat" bundle; each asset name maps to an mp3 path in that
 * folder.
 */
using System;

using UnityEngine;
//Проигрывает звуки боев
public class CombatSoundManager : SoundAssetBundleManager
{
    public CombatSoundManager() : base("combat")
    {
    }

    protected override String GetFullName(String name)
    {
        return "assets/assetbundlesources/sounds/combat/" + name + ".mp3";
    }
}

using System;
using UnityEngine;

/// <summary>
/// Default materials of one race and gender, from the bundle
/// "characters/&lt;race&gt;/&lt;race&gt;_&lt;gender&gt;_materials", each asset named as the material.
/// </summary>
public class CharacterDefaultMaterialsAssetbundleManager : AssetbundleManager<Material>
{
    public CharacterDefaultMaterialsAssetbundleManager(ERaces race, EGender gender)
        : base("characters/" + PlayerCharacter.GetRaceFolderName(race) + "/" + PlayerCharacter.GetRaceFolderName(race) + "_" + PlayerCharacter.GetGenderName(gender) + "_materials")
    {
    }

    protected override String GetFullName(String name)
    {
        return name;
    }
}

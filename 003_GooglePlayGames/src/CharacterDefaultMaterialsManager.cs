/*
 * Hands out default character materials through one bundle manager per race and gender pair. Each
 * manager is created on the first request for its pair and kept until ForceClear unloads them all.
 * DefMatKey gives the pair value equality, so the dictionary finds an existing manager for a new
 * key object.
 */
using System.Collections.Generic;

using UnityDI;
using UnityEngine;

// Manager and DB for storing actor models render maretrials

public class CharacterDefaultMaterialsManager : IDependent
{
    // DATA
    private readonly IDictionary<DefMatKey, CharacterDefaultMaterialsAssetbundleManager> _materials = new Dictionary<DefMatKey, CharacterDefaultMaterialsAssetbundleManager>();

    // IDEPENDENT
    
    public void OnInjected()
    {
    }
    
    // MAIN
    
    public Material LoadDefaultMaterial(ERaces race, EGender gender, string name)
    {
        var key = new DefMatKey(race, gender);

        CharacterDefaultMaterialsAssetbundleManager manager;
        if (_materials.TryGetValue(key, out manager))
        {
            return manager.GetData(name);
        }

        // The manager is stored before its first load, so a pair whose load fails reuses the same
        // manager next time.
        manager = new CharacterDefaultMaterialsAssetbundleManager(race, gender);
        _materials.Add(key, manager);
        return manager.GetData(name);
    }
    
    // Clearing ALL data!
    public void ForceClear()
    {
        foreach (var manager in _materials.Values)
        {
            manager.ForceClear();
        }
        _materials.Clear();
    }
}

public class DefMatKey
{
    private readonly ERaces _race;

    private readonly EGender _gender;

    public DefMatKey(ERaces race, EGender gender)
    {
        _race = race;
        _gender = gender;
    }

    private bool Equals(DefMatKey other)
    {
            return _race == other._race && _gender == other._gender;
    }

    public override bool Equals(object obj)
    {
        if (ReferenceEquals(null, obj))
        {
            return false;
        }

        if (ReferenceEquals(this, obj))
        {
            return true;
        }

        // Requiring an exact type match keeps a subclass instance from equalling a base key.
        if (obj.GetType() != GetType())
        {
            return false;
        }

        return Equals((DefMatKey)obj);
    }

    public override int GetHashCode()
    {
        // Equal keys give equal hashes; for example, race 2 and gender 1 yield 794 ^ 1 = 795.
        return (((byte)_race) * 397) ^ (byte)_gender;
    }
}

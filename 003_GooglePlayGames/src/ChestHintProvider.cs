/*
 * Hint provider that passes its prefix to the base constructor and overrides InstantiatePrefab to
 * clone the holder's ChestHintPrefab.
 */
using UnityEngine;

public class ChestHintProvider : SimpleTextHintProvider
{
    public ChestHintProvider(string prefix)
        : base(prefix)
    {
    }

    protected override GameObject InstantiatePrefab(HintPrefabsHolder holder)
    {
        return Object.Instantiate(holder.ChestHintPrefab);
    }
}

using UnityEngine;

/// <summary>
/// Plain data asset; it only holds two string arrays for other code.
/// </summary>
public class StringHolder : ScriptableObject //use this ScriptableObject to hold a bunch of strings
{
    public string[] content;
    public string[] bonesForMesh;
}

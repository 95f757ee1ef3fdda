using UnityEngine;

/// <summary>
/// The scene object "HintManager": the hint prefabs the hint providers instantiate.
/// </summary>
public class HintPrefabsHolder : MonoBehaviour
{
    public GameObject SimpleHintPrefab;
    public GameObject ChestHintPrefab;
    public GameObject SkillHintPrefab;
}

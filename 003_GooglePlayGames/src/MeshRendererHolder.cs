/*
 * Marks which skinned renderer MaterialChanger treats as a model's main one.
 */
using UnityEngine;

public class MeshRendererHolder : MonoBehaviour
{
    public SkinnedMeshRenderer MainRenderer;
}

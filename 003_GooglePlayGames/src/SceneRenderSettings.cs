/*
 * Holds an ambient light color set in the inspector.
 */
using UnityEngine;

public class SceneRenderSettings : MonoBehaviour
{
    public Color ambientLight;
}

/*
 * Holds the lightmap mode and texture arrays that PrefabLightmapData reads on Awake.
 */
using UnityEngine;

public class PrefabLightmapTextureHolder : MonoBehaviour
{
    [SerializeField] public LightmapsMode LightmapsMode;
    [SerializeField] public Texture2D[] LightmapsDark;
    [SerializeField] public Texture2D[] LightmapsLight;
}

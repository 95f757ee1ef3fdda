/*
 * Restores baked lightmaps on a prefab instance when it wakes. Each stored renderer gets back its
 * lightmap index and scale-offset, and the textures from the required PrefabLightmapTextureHolder
 * replace the scene's global lightmap list, so the stored indices point into that new list.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(PrefabLightmapTextureHolder))]
public class PrefabLightmapData : MonoBehaviour
{
    [Serializable]
    struct RendererInfo
    {
        public int LightmapIndex;
        public Vector4 LightmapOffsetScale;
        public Renderer StoredRenderer;
    }

    [SerializeField] private RendererInfo[] m_RendererInfo;

    private static void ApplyRendererInfo(RendererInfo[] infos)
    {
        for (int i = 0; i < infos.Length; ++i)
        {
            RendererInfo info = infos[i];
            info.StoredRenderer.lightmapIndex = info.LightmapIndex;
            info.StoredRenderer.lightmapScaleOffset = info.LightmapOffsetScale;
        }
    }

    protected void Awake()
    {
        // With no stored renderer entries nothing is touched, leaving the scene's current
        // lightmaps as they are.
        if (m_RendererInfo == null || m_RendererInfo.Length == 0)
        {
            return;
        }

        var holder = GetComponent<PrefabLightmapTextureHolder>();

        var textures = holder.LightmapsLight;
        var texturesDir = holder.LightmapsDark;

        LightmapData[] lightmaps;
        switch (holder.LightmapsMode)
        {
            case LightmapsMode.NonDirectional:
                lightmaps = new LightmapData[textures.Length];
                for (int i = 0; i < textures.Length; ++i)
                {
                    lightmaps[i] = new LightmapData {lightmapColor = textures[i]};
                }
                break;
            case LightmapsMode.CombinedDirectional:
                lightmaps = new LightmapData[textures.Length];
                for (int i = 0; i < textures.Length; ++i)
                {
                    // The directional texture is taken from LightmapsDark at the same index, so
                    // that array needs at least as many entries as LightmapsLight.
                    lightmaps[i] = new LightmapData {lightmapColor = textures[i], lightmapDir = texturesDir[i]};
                }
                break;
            default:
                // Any other lightmap mode throws before renderers or global settings are changed.
                throw new ArgumentOutOfRangeException(holder.LightmapsMode.ToString());
        }

        ApplyRendererInfo(m_RendererInfo);
        LightmapSettings.lightmaps = lightmaps;
    }
}

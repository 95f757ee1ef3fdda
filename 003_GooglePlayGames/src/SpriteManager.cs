using System;
using System.Collections.Generic;
using System.IO;

using UnityEngine;

using UnityDI;

/// <summary>
/// Менеджер для загрузки спрайтов
/// </summary>
public class SpriteManager : ISpriteManager, IDependent
{
    /// <summary>
    /// Загруженные атласы
    /// </summary>
    private readonly Dictionary<string, AtlasInfo> _loadedAtlases = new Dictionary<string, AtlasInfo>();

    /// <summary>
    /// Информация об атласе
    /// </summary>
    private class AtlasInfo : AssetbundleManager<Sprite>
    {
       /// <summary>
        /// Динамичный ли атлас
        /// </summary>
        private readonly bool _dynamicAtlasInfo;

        /// <summary>
        /// Подгружаемая текстура для динамически создаваемого спрайта
        /// </summary>
        private Texture2D _dynamicAtlasTexture;
        /// <summary>
        /// Ресурс для динамически создаваемого спрайта
        /// </summary>
        private readonly string _resourceName;
        /// <summary>
        /// Информация об текущем создаваемом спрайте
        /// </summary>
        private CustomSpriteInfo _currentSpriteInfo;

        /// <summary>
        /// Конструктор
        /// </summary>
        /// <param name="resourcePath">Путь к ресурсу атласа</param>
        public AtlasInfo(string resourcePath)
            : base("atlases/" + resourcePath)
        {
            _resourceName = resourcePath;
            _dynamicAtlasInfo = false;
        }

        /// <summary>
        /// Конструктор для динамически создаваемых спрайтов
        /// </summary>
        /// <param name="customSpriteInfo">Информация о атласе</param>
        public AtlasInfo(CustomSpriteInfo customSpriteInfo)
            : base("atlases/" + customSpriteInfo.AtlasName)
        {
            _resourceName = customSpriteInfo.AtlasName;
            _dynamicAtlasInfo = true;
        }

        /// <summary>
        /// Static atlases register every Sprite by its name up front. Dynamic atlases keep only the
        /// texture, and sprites are cut from it on request.
        /// </summary>
        protected override void InitAssetbundle(AssetBundleData assetbundle)
        {
            if (!this._dynamicAtlasInfo)
            {
                UnityEngine.Object[] assets = assetbundle.AssetBundle.LoadAllAssets();
                foreach (UnityEngine.Object asset in assets)
                {
                    var sprite = asset as Sprite;
                    if (sprite != null)
                    {
                        assetbundle.Resources.Add(sprite.name, sprite);
                    }
                }
            }
            else
            {
                // The texture asset must have the same name as the atlas name passed to the
                // dynamic constructor.
                _dynamicAtlasTexture = assetbundle.AssetBundle.LoadAsset<Texture2D>(this._resourceName);
            }
        }

        /// <summary>
        /// The identity mapping means sprite names are looked up exactly as given.
        /// </summary>
        protected override String GetFullName(String name)
        {
            return name;
        }

        protected override Sprite LoadAsset(String fullname)
        {
            Sprite result = null;
            // With no pending sprite info, or no texture loaded, this returns null.
            if (_currentSpriteInfo != null && _dynamicAtlasTexture != null)
            {
                try
                {
                    // The pivot is at the centre, with 100 pixels per unit. The Rect is in texture
                    // pixels and must lie inside the texture, or Sprite.Create throws.
                    result = Sprite.Create(_dynamicAtlasTexture, new Rect(_currentSpriteInfo.X, _currentSpriteInfo.Y, _currentSpriteInfo.Width, _currentSpriteInfo.Height), new Vector2(0.5f, 0.5f), 100f, 0, SpriteMeshType.FullRect);
                }
                catch (Exception e)
                {
                    Debug.LogError(String.Format("Error create sprite {0} from atlas {1} by CustomSpriteInfo:{2}", fullname, _currentSpriteInfo.AtlasName, _currentSpriteInfo));
                    Debug.LogException(e);
                }
            }
            // The info is cleared on every call, so each one applies to a single lookup only.
            _currentSpriteInfo = null;
            return result;
        }

        /// <summary>
        /// Получения динамически создаваемого спрайта
        /// </summary>
        /// <param name="spriteName">имя спрайта</param>
        /// <param name="customSpriteInfo">Информация динамически создаваемого спрайта</param>
        /// <returns>Спрайт</returns>
        public Sprite GetDynamicSprite(string spriteName, CustomSpriteInfo customSpriteInfo)
        {
            // The info must be set before GetData, because LoadAsset reads it if the sprite is not
            // cached yet.
            _currentSpriteInfo = customSpriteInfo;
            return GetData(spriteName);
        }
    }

    /// <summary>
    /// Конструктор.
    /// Обязательно нужен, иначе инжектор не сможет создать инстанс (предупреждения нужно игнорировать!)
    /// </summary>
    public SpriteManager() { }

    /// <summary>
    /// Получение спрайта по названию из атласа
    /// </summary>
    /// <param name="atlasAssetBundleName">Имя ассетбандла, к которому привязан спрайт</param>
    /// <param name="spriteName">Имя спрайта</param>
    /// <returns>Спрайт, соответствующий имени</returns>
    public Sprite GetSpriteByName(string atlasAssetBundleName, string spriteName)
    {
        if (spriteName != null)
        {
            AtlasInfo info;
            // One atlas is created per bundle name on first use and reused afterwards.
            if (!_loadedAtlases.TryGetValue(atlasAssetBundleName, out info))
            {
                info = new AtlasInfo(atlasAssetBundleName);
                _loadedAtlases.Add(atlasAssetBundleName, info);
            }

            return info.GetData(spriteName);
        }
        return null;
    }

    /// <summary>
    /// Получение динамически создаваемого спрайта
    /// </summary>
    /// <param name="spriteName">имя спрайта</param>
    /// <param name="customSpriteInfo">Информация динамически создаваемого спрайта</param>
    /// <returns>Спрайт</returns>
    public Sprite GetSpriteByName(string spriteName, CustomSpriteInfo customSpriteInfo)
    {
        if (spriteName != null)
        {
            AtlasInfo info;
            // If a static atlas is already cached under the same name, it is reused, and the
            // custom info is only applied on the dynamic path.
            if (!_loadedAtlases.TryGetValue(customSpriteInfo.AtlasName, out info))
            {
                info = new AtlasInfo(customSpriteInfo);
                _loadedAtlases.Add(customSpriteInfo.AtlasName, info);
            }

            return info.GetDynamicSprite(spriteName, customSpriteInfo);
        }
        return null;
    }

    /// <summary>
    /// Every atlas is force-cleared before the cache is emptied, so later requests reload their
    /// bundles.
    /// </summary>
    public void Clear()
    {
        foreach (KeyValuePair<string, AtlasInfo> keyValuePair in _loadedAtlases)
        {
            keyValuePair.Value.ForceClear();
        }
        _loadedAtlases.Clear();
    }

    public void OnDestroy()
    {
        Clear();
    }

    public void OnInjected()
    {
    }
}

/*
 * Puts a sprite into one UI Image, taking it from a local atlas when AtlasUtils has it and from
 * RemoteImageLoader otherwise. _loadVersion and _loadCanceled together make sure only the most
 * recent request can change the image: each remote request captures a version number, and a local
 * hit or a finished load sets the cancel flag. SetImage applies the sprite, either at native size
 * or at the size the image had when this loader was built, then shows the image and runs the
 * optional callback.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class SingleImageLoader : IDisposable
{
    private readonly Image _image;
    private bool _loadCanceled;
    private int _loadVersion;
    /// <summary>
    /// Size captured at construction, restored for sprites not shown at native size.
    /// </summary>
    private readonly Vector2 _referenceImageSize;

    public SingleImageLoader(Image image)
    {
        _image = image;
        _referenceImageSize = image.transform.GetComponent<RectTransform>().sizeDelta;
    }

    public void RemoteLoad(string remotePath, Action afterSuccessLoaded = null)
    {
        // Cancels before clearing the flag again; a callback still pending from an earlier load
        // is ignored because its version no longer matches.
        Clear();

        _loadCanceled = false;
        // Each call gets a new version; a callback whose captured version no longer matches is
        // ignored.
        var version = ++_loadVersion;
        RemoteImageLoader.Instance.Load(remotePath, (sprite) =>
        {
            if (version == _loadVersion)
            {
                OnAssetsLoaded(sprite, afterSuccessLoaded);
            }
        });
    }

    public void LoadAvatarImage(int race, string spriteName, Action afterSuccessLoaded = null, bool roundAvatar = true)
    {
        // Races up to 13 look the sprite up by spriteName; higher races use the atlas name from
        // RaceDatabase, and an unknown race does nothing.
        if(race <= 13)
        {
            if (roundAvatar)
            {
                var avatarSprite = AtlasUtils.GetRaceRoundAvatar(StringUtils.NormalizeExtension(spriteName, string.Empty));
                if (avatarSprite != null)
                {
                    SetImage(avatarSprite, false, afterSuccessLoaded);
                    // Flags cancellation after showing the local sprite so a remote load still
                    // pending from an earlier call cannot overwrite it.
                    _loadCanceled = true;
                }
                else
                {
                    RemoteLoad("https://files.gamecdn.example/site/images/avatars/png/" + StringUtils.NormalizeExtension(spriteName, ".png"), afterSuccessLoaded);
                }
            }
            else
            {
                var defaultAvatarSprite = AtlasUtils.GetDefaultSquareAvatar(spriteName);
                if (defaultAvatarSprite != null)
                {
                    SetImage(defaultAvatarSprite, false, afterSuccessLoaded);
                    _loadCanceled = true;
                }
                else
                {
                    RemoteLoad("https://files.gamecdn.example/site/images/avatars/" + StringUtils.NormalizeExtension(spriteName, ".jpg"), afterSuccessLoaded);
                }
            }
        }
        else
        {
            var raceData = RaceDatabase.Instance.GetData(race);
            if (raceData != null)
            {
                var roundAvatarSprite = AtlasUtils.GetRaceRoundAvatar(raceData.AvatarAtlasSpriteName);
                if (roundAvatarSprite != null)
                {
                    SetImage(roundAvatarSprite, false, afterSuccessLoaded);
                    _loadCanceled = true;
                }
                else
                {
                    Debug.LogError("Can't load avatar:\"" + raceData.AvatarAtlasSpriteName + "\" for race " + race);
                }
            }
        }
    }

    public void LoadThingImage(string spriteName, Action afterSuccessLoaded = null)
    {
        var sprite = AtlasUtils.GetThingSprite(spriteName);
        if (sprite != null)
        {
            // Thing sprites from the atlas are shown at native size, unlike remote ones.
            SetImage(sprite, true, afterSuccessLoaded);
            _loadCanceled = true;
        }
        else
        {
            RemoteLoad("https://files.gamecdn.example/site/images/things100x100/" + StringUtils.NormalizeExtension(spriteName, ".png"), afterSuccessLoaded);
        }
    }

    /// <summary>
    /// The flag is set after the first delivery, so a null sprite or a cancelled request skips
    /// SetImage and the success callback.
    /// </summary>
    private void OnAssetsLoaded(Sprite sprite, Action afterSuccessLoaded)
    {
        if (!_loadCanceled && sprite != null && _image != null)
        {
            SetImage(sprite, false, afterSuccessLoaded);
        }
        _loadCanceled = true;
    }

    private void SetImage(Sprite img, bool isNativeSize, Action afterSuccessLoaded)
    {
        _image.sprite = img;
        if (isNativeSize)
        {
            _image.SetNativeSize();
        }
        else
        {
            _image.transform.GetComponent<RectTransform>().sizeDelta = _referenceImageSize;
        }
        _image.enabled = true;
        _image.gameObject.SetActive(true);

        if (afterSuccessLoaded != null)
        {
            afterSuccessLoaded();
        }
    }

    /// <summary>
    /// Only sets the flag; the pending callback in RemoteImageLoader still runs but makes no
    /// change.
    /// </summary>
    public void Clear()
    {
        _loadCanceled = true;
    }

    public void Dispose()
    {
        Clear();
    }
}

/*
 * Builds a 40 by 40 clan icon from one packed integer. The constructor unpacks two atlas image
 * indices and three palette colours. Generate tints the two atlas sprites with those colours and
 * lays them over the background colour, and GetIcon caches the result per code.
 */
using System.Collections.Generic;

using UnityEngine;

/// <summary>
/// This class make sprites for clans by code
/// 5 bits Fon color
/// 5 bits BackImageColor
/// 5 bits FrontImageColor
/// 7 bits BackImageCode
/// 7 bits FrontImageCode
/// </summary>
public class ClanIconCodeMaker
{
    private static readonly Dictionary<int, Sprite> GeneratedIcons = new Dictionary<int, Sprite>();

    private static readonly Color[] Colors =
        {
            Color.white, Color.black, new Color(0, 0.8f, 0), Color.red, Color.yellow, new Color(0, 0.4f, 1), new Color(0, 0, 0.6f), new Color(0.4f, 0.4f, 0), Color.magenta
        };

    private readonly int _frontImageIndex;
    private readonly int _backImageIndex;
    private readonly Color _frontImageColor;
    private readonly Color _backImageColor;
    private readonly Color _fonColor;

    public ClanIconCodeMaker(int iconCode)
    {
        // Fields are read from the low bits up: bits 0-6 front index, 7-13 back index, 14-18 front
        // colour, 19-23 back colour, 24-28 background. For example, 34128521 gives front 9, back
        // 5, front Colors[3], back Colors[1] and background Colors[2]. Colour fields must stay
        // within 0 to 8, the length of Colors.
        _frontImageIndex = iconCode & 0x7F; //first 7 
        iconCode = iconCode >> 7;
        _backImageIndex = iconCode & 0x7F; //next 7
        iconCode = iconCode >> 7;
        _frontImageColor = Colors[iconCode & 0x1F]; //next 5 
        iconCode = iconCode >> 5;
        _backImageColor = Colors[iconCode & 0x1F]; //next 5
        iconCode = iconCode >> 5;
        _fonColor = Colors[iconCode & 0x1F];
    }

    /// <summary>
    /// Near-zero front alpha returns the background colour, and near-one returns the front colour.
    /// Otherwise the front is first pulled toward the background by fonAlfa, then back toward
    /// itself by frontAlfa, and the larger alpha is kept. Example: red over white with frontAlfa
    /// 0.5 and fonAlfa 1 gives (1, 0.5, 0.5, 1).
    /// </summary>
    public static Color CombinateColors(Color front, Color fon, float frontAlfa, float fonAlfa)
    {
        if (frontAlfa < 0.001)
        {
            return new Color(fon.r, fon.g, fon.b, fonAlfa);
        }

        if (1 - frontAlfa < 0.001)
        {
            return new Color(front.r, front.g, front.b, frontAlfa);
        }
        float fromFonR = front.r * (1 - fonAlfa) + fon.r * fonAlfa;
        float fromFonG = front.g * (1 - fonAlfa) + fon.g * fonAlfa;
        float fromFonB = front.b * (1 - fonAlfa) + fon.b * fonAlfa;

        float resultR = fromFonR * (1 - frontAlfa) + front.r * frontAlfa;
        float resultG = fromFonG * (1 - frontAlfa) + front.g * frontAlfa;
        float resultB = fromFonB * (1 - frontAlfa) + front.b * frontAlfa;

        return new Color(resultR, resultG, resultB, Mathf.Max(frontAlfa, fonAlfa));
    }

    public Sprite Generate()
    {
        const int clanWidth = 40;
        const int clanHeight = 40;

        Texture2D resultTexture = new Texture2D(clanWidth, clanHeight, TextureFormat.RGBA32, false);
        var frontSprite = AtlasUtils.GetClanIconFrontImage(_frontImageIndex);
        var backSprite = AtlasUtils.GetClanIconFonImage(_backImageIndex);

        if (frontSprite != null && backSprite != null)
        {
            var frontPixels = frontSprite.texture.GetPixels((int)frontSprite.rect.x, (int)frontSprite.rect.y, (int)frontSprite.rect.width, (int)frontSprite.rect.height);
            var backPixels = backSprite.texture.GetPixels((int)backSprite.rect.x, (int)backSprite.rect.y, (int)backSprite.rect.width, (int)backSprite.rect.height);
            int n = resultTexture.width;
            for (int i = 0; i < n; i++)
            {
                for (int j = 0; j < resultTexture.height; j++)
                {
                    // The pixel arrays are read as rows 40 wide, so both atlas sprites are
                    // expected to be 40 by 40. Here i is the row and j the column, matching
                    // SetPixel(j, i).
                    int index = i * n + j;
                    Color frontPixel = frontPixels[index];
                    Color backPixel = backPixels[index];
                    Color temp = CombinateColors(_frontImageColor, _backImageColor, frontPixel.a, backPixel.a);
                    // Every palette colour has alpha 1, so this second pass lays the tinted shape
                    // over an opaque background.
                    temp = CombinateColors(temp, _fonColor, temp.a, _fonColor.a);
                    resultTexture.SetPixel(j, i, temp);
                }
            }

            resultTexture.Apply(false);
            return Sprite.Create(resultTexture, new Rect(0, 0, clanWidth, clanHeight), new Vector2(0.5f, 0.5f), 100);
        }

        return null;
    }

    /// <summary>
    /// generate icon or take from cache
    /// </summary>
    /// <param name="iconCode"></param>
    /// <returns></returns>
    public static Sprite GetIcon(int iconCode)
    {
        Sprite result;
        if (GeneratedIcons.TryGetValue(iconCode, out result))
        {
            return result;
        }
        var maker = new ClanIconCodeMaker(iconCode);
        result = maker.Generate();
        // A null result is not cached, so a missing atlas sprite is looked up again on the next
        // call.
        if (result != null)
        {
            GeneratedIcons.Add(iconCode, result);
        }
        return result;
    }
}

/*
 * Finds sprites by atlas bundle and name, or by name and custom info.
 */
using UnityEngine;


public interface ISpriteManager
{
	Sprite GetSpriteByName(string atlasAssetBundleName, string spriteName);
	Sprite GetSpriteByName(string spriteName, CustomSpriteInfo customSpriteInfo);
	void Clear();
}

/*
 * Enchantment display data: image sprite, frame sprite and id.
 */
using UnityEngine;

public interface IEnchantmentData {
	Sprite Image { get; }
	Sprite Frame { get; }
	int Id { get; }
}

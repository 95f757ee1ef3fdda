/*
 * Sub-button view that passes its constructor values to SubButtonView and adds a settable Side.
 */
using UnityDI;
using UnityEngine;

public class SpellSubButtonView: SubButtonView
{
	public int Side { get; set; }

	public SpellSubButtonView(int id, Sprite image, float rechargeProgress, int count)
		: base(id, image, rechargeProgress, count)
	{
	}
}

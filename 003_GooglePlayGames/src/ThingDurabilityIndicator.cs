/*
 * Shows a thing's durability as text and as a bar, and hides the whole object when either the
 * current or the maximum value is unknown.
 */
using UnityEngine;
using UnityEngine.UI;

public class ThingDurabilityIndicator : MonoBehaviour
{
	[SerializeField] protected Text DurabilityLabelText;
	[SerializeField] protected ThreeStateBarIndicator DurabilityIndicator;
	[SerializeField] protected Text DurabilityValueText;

	public void SetThingDurability(int? currentWear, int? maxDurability)
	{
		if (currentWear != null && maxDurability != null)
		{
			DurabilityValueText.text = currentWear + " / " + maxDurability;
			DurabilityLabelText.text = ResourceStrings.GetString("things.durability") + ":";
			// The bar fill is clamped to the maximum: a wear of 120 with a max of 100 draws as
			// 100, while the text still reads 120 / 100.
			DurabilityIndicator.SetProgress(maxDurability.GetValueOrDefault(),
				currentWear.GetValueOrDefault() <= maxDurability.GetValueOrDefault() ? currentWear.GetValueOrDefault() : maxDurability.GetValueOrDefault());
			Unity3DHelper.SetActive(gameObject, true);
		}
		else
			Unity3DHelper.SetActive(gameObject, false);
	}
}

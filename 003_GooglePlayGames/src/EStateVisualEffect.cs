/// <summary>
/// Starts at 1, so a zero value matches neither visual effect.
/// </summary>
public enum EStateVisualEffect
{
	// Âèçóŕëüíŕ˙ ÷ŕńňčöŕ ýôôĺęňŕ ďŕđŕëčçŕ
	EFFECT_PARALYSIS = 1,
	//Âčçóŕëüíŕ˙ ÷ŕńňčöŕ ýôôĺęňŕ îăëóřĺíč˙
	EFFECT_STUN = 2
}

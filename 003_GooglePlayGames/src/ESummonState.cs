/// <summary>
/// Three modes numbered 1 to 3; 0 is not a valid value.
/// </summary>
public enum ESummonState
{
	// Çŕęëčíŕíčĺ âńĺăäŕ îňęëţ÷ĺíî
	DISABLE = 1,
	// Çŕęëčíŕíčĺ âńĺăäŕ âęëţ÷ĺíî
	ENABLE = 2,
	// Çŕęëčíŕíčĺ: ďđĺäëîćčňü ńîńňŕâŕ˙ ńâîłěó ęëŕíó
	PRESENT_REQUEST = 3
}

/// <summary>
/// All values are negative and consecutive from -100 to -107; the next free value in the run is
/// -108.
/// </summary>
public enum EThingContextWindow
{
	/** Îęíî îç ďîëîćčňü â ęîđőĺăîé */
	WINDOW_PUT_THINGS_IN_BOX = -100,
	/** Îęíî îç ďîëîćčňü â ęŕçíó */
	WINDOW_PUT_THINGS_IN_CLAN_TREASURY = -101,
	/** Îęíî îç ďîëîćčňü â ęŕçíó */
	WINDOW_PUT_CRISTALLS_IN_CLAN_TREASURY = -102,
	/** Îęíî îç âűńňŕâčňü íŕ đűíîę */
	WINDOW_PUT_ON_MARKET = -103,
	/** Îęíî îç ŕćăîĺěĺíčĺ */
	WINDOW_INVENTORY = -104,
	/** Îęíî îç ďî óěîë÷ŕíčţ */
	DEFAULT_WINDOW_BY_LOCATION = -105,
	/** Îęíî îç áĺç äĺéńňâč˙ */
	WINDOW_WITHOUT_ACTION = -106,
	/** Îęíî îç Markets */
	WINDOW_UNITY3D_MARKET_SELLER_OFFERS = -107,
}

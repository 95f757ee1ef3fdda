/// <summary>
/// Every member except NONE is a distinct power of two, so actions combine into one int mask, e.g.
/// BUY | SELL = 24.
/// </summary>
public enum EThingActionType
{
	/// <summary>
	/// Zero is the empty mask, with no action bit set.
	/// </summary>
	NONE = 0,			// Íĺň äĺéńňâč˙ íŕä âĺůüţ
	DRESS = 1,			// Íŕäĺňü / Óďîňđĺáčňü âů˙ňü
	DRESS_ADDITIONAL_SLOT = 2,// Íŕäĺňü â äîď.ńëîň / Óďîňđĺáčňü âů˙ňü â çŕďŕńíîé ńëîň
	TAKE_OFF = 4,			// Ńí˙ňü ń ńĺáˇ íŕäĺňîĺ
	BUY = 8,			// Ęóďčňü
	SELL = 16,			// Ďđîäŕňü
	USE = 32,			// Čńďîëüçîâŕňü
	REMOVE_FROM_SALE = 64,		// Óäŕëčňü ďđĺäěĺň ń ďđîäŕćč
	CRAFT = 128,			// Ńńęđŕôňčňü
	PASS_IN_TREASURY = 256,		// Ďĺđĺäŕňü ęóäŕ-ňî
	RETURN_IN_TREASURY = 512,	// Âĺđíóňü ęóäŕ-ňî
	LEARN_MAGIC = 1024,		// Âűó÷čňü
	SHOW_MARKET_PROPOSAL_LIST = 2048,// Ďîęŕçŕňü ńďčńîę ďđĺäëîćĺíčé íŕ đűíęĺ
	PUT_ON_MARKET = 4096,		// Âűńňŕâčňü íŕ đűíîę
	REPAIR_INVENTORY = 8192,		// Ďî÷číčňü ęîíęđĺňíűé ďđĺäěĺň ó ęóçíĺöŕ
	GET_FROM_BOX = 16384,		// Âçÿňü
	/// <summary>
	/// The highest bit in use is 32768; the next free bit is 65536.
	/// </summary>
	PUT_TO_BOX = 32768		// Ďîëîćčňü
}

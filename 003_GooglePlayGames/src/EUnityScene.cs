/// <summary>
/// Scenes run 0 to 11 with no gaps; Boot is 0, so an unset field reads as Boot.
/// </summary>
public enum EUnityScene {
	Boot = 0,							// Óíčâĺđńŕëüíűé çŕăđóçî÷íűé đîóňčíă (çŕăđóçęŕ ëîăîňčďîâ č ñ.ď.)
	Launch = 1,							// Çŕăđóçî÷íűé đîóňčíă äë˙ ďĺđĺőîäŕ ěĺćäó ëţáűěĺ ëîęŕöč˙ěč.
	StaticLocation = 2,					// Îáű÷íŕ˙ ëîęŕöč˙ ńěĺćíűěč ńňĺíŕěč č ďîëîě. Âíóňđč řňŕňí˙ĺ ěîćíî őîäčňü äîáđîâîëüíî č ň.ď.
	ChaoticAnnounceLocation = 3,		// Đó÷ĺé5.1 - âűáîđ ńňîđîíű â ŕíîíńĺ Őŕîňč÷ĺńęîé ÁčňâŕŐŕîńŕ
	ChaoticWait = 4,					// Đó÷ĺé5.2 - îć˙äŕíčĺ ďđčńîäčíĺíł'ňčń˙ äî Őŕîňł÷íîż Áłňâč ďđîňč'íčęŕ
	CombatLocation = 5,					// Đó÷ĺé3.1 - Áîé ňóě łäĺň
	CreateCharacter = 6,				// Đó÷ĺé1	- ń˙îçäŕíčĺ ďĺđńîíŕćŕ
	GlobalMapLocation = 7,				// Đó÷ĺé2.1 - Ęŕëčíčíăđŕóí ěŕďŕ, ňŕě ňűęŕĺř ďĺđń ŕíč ďŕěń
	/// <summary>
	/// FatalError is 8, placed among the other scenes rather than last.
	/// </summary>
	FatalError = 8,						// çŕăëóőłę íŕ îćčäŕíí˙ ďîďŕíĺíďëů
	QuestAnnounceLocation = 9,			// Đó÷ĺé8.2 - âűáîđ ńňîđîíű â ŕíîíńĺ Ďîäçĺěĺëüĺ
	QuestCombatWait = 10,				// Đó÷ĺé8.3 - îć˙äŕíčĺ ďđčńîäčíĺíł'ňčń˙ ę ňîđăłâëł đŕáł
	TeamAnnounceLocation = 11			// Đó÷ĺé8.5 - âűáîđ ńňîđîíű â ŕíîíńĺ Ęîěŕíäíűĺ áîč
}

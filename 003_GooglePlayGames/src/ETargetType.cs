/// <summary>
/// Members 1 to 5 name character targets and 6 to 10 cell targets, so one range check tells them
/// apart.
/// </summary>
public enum ETargetType
{
	// ďĺđńîíŕć čăđîęŕ
	TARGET_ANY_PLAYER = 1,
	// ďĺđńîíŕć âđŕćäĺáíîăî čăđîęŕ
	TARGET_ENEMY = 2,
	// ďĺđńîíŕć äđóćĺńňâĺííîăî čăđîęŕ
	TARGET_ALLY = 3,
	// ďĺđńîíŕć čńńňî÷íčęŕ ýôôĺęňŕ
	TARGET_SOURCE = 4,
	// ďĺđńîíŕć äđóćĺńňâĺííîăî čăđîęŕ (čńęëţ÷˙ ďĺđńîíŕćŕ čñňî÷íčęŕ ýôôĺęňŕ)
	TARGET_ALLY_EXCEPT_SOURCE = 5,
	// ĺäčíń˙ ˙÷ĺéęŕ
	TARGET_CELL = 6,
	// ˙÷ĺéęó íŕ ęîňîđîé ńňîčň ïĺđńîíŕć
	TARGET_ANY_PLAYER_CELL = 7,
	// ˙÷ĺéęó íŕ ęîňîđîé ńňîčň âđŕćäĺáíűé ďĺđńîíŕć
	TARGET_ENEMY_CELL = 8,
	// ˙÷ĺéęó íŕ ęîňîđîé ńňîčň äđóćĺńňâĺííűé ďĺđńîíŕć
	TARGET_ALLY_CELL = 9,
	// ˙÷ĺéęó íŕ ęîňîđîé ńňîčň ńŕě čńňî÷íčę
	TARGET_SOURCE_CELL = 10
}

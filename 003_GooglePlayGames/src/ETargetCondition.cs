/// <summary>
/// CONDITION_ALIVE_OR_DEAD is 3, equal to 1 | 2, though the enum has no Flags attribute.
/// </summary>
public enum ETargetCondition
{
	// áűňü íŕ ęðóăó íŕ ěĺńňĺăî âîçěîćíî ňîëüęî äë˙ \"ćčâűő\"
	CONDITION_ALIVE = 1,
	// áűňü íŕ ęðóăó íŕ ěĺńňĺăî âîçěîćíî ňîëüęî äë˙ \"ěĺđňâűő\"
	CONDITION_DEAD = 2,
	// áűňü íŕ ęðóăó íŕ ěĺńňĺăî âîçěîćíî äë˙ \"ćčâűő\" č äë˙ \"ěĺđňâűő\"
	CONDITION_ALIVE_OR_DEAD = 3
}

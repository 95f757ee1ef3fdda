/// <summary>
/// Tab numbers differ from EThingSubType: RECIPE_ALCHEMY_TAB is 15 but RECIPE_ALCHEMY is 19, so map
/// by name, not by cast.
/// </summary>
public enum EThingTabType
{
	EQUIPMENT_TAB = 1,					// Âęëŕäęŕ íŕäĺňîăî
	NON_COMBAT_USED_TAB = 2,			// Âęëŕäęŕ áî˙ ęîěáŕňĺ
	COMBAT_USED_TAB = 3,				// Âęëŕäęŕ áî˙ â ęîěáŕňĺ
	TRAVEL_TAB = 4,						// Âęëŕäęŕ ďóňĺřĺńňâčé
	RECIPE_TAB = 5,						// Âęëŕäęŕ đĺöĺďňîâ
	COMPONENTS_TAB = 6,					// Âęëŕäęŕ ęîěďĺíńŕňîđîâ
	WEAPON_TAB = 7,						// Âęëŕäęŕ îđóćčé
	ARMOR_TAB = 8,						// Âęëŕäęŕ ďîńî÷íűő
	HELMET_TAB = 9,						// Âęëŕäęŕ řëĺěîâ
	HANDS_ARMOR_TAB = 10,				// Âęëŕäęŕ íŕđóěíűő
	LEGS_ARMOR_TAB = 11,				// Âęëŕäęŕ ńďîňđóěíűő
	BELT_TAB = 12,						// Âęëŕäęŕ ďîˇńîâ
	AMULETS_TAB = 13,					// Âęëŕäęŕ îęęďëüňîâ
	RELIQUIAE_TAB = 14,					// Âęëŕäęŕ đĺëčęâłé'
	RECIPE_ALCHEMY_TAB = 15,			// Âęëŕäęŕ đĺöĺďňîâ ŕëőłěłż'
	RECIPE_TANNER_TAB = 16,				// Âęëŕäęŕ đĺöĺďňîâ ęîćĺâĺíłé'
	RECIPE_BLACKSMITH_TAB = 17,			// Âęëŕäęŕ đĺöĺďňîâ ęîâŕëüńňâŕ
	/// <summary>
	/// ALL is 18, not the highest value; tabs 19 to 23 follow it.
	/// </summary>
	ALL = 18,							// Âęëŕäęŕ âńĺő
	WHITE_SPELLS_TAB = 19,				// Âęëŕäęŕ ńďĺëëîâ ń˙ŕéňŕ ěŕăłż
	BLACK_SPELLS_TAB = 20,				// Âęëŕäęŕ ńďĺëëîâ ÷î đöěěłż
	ASTRAL_SPELLS_TAB = 21,				// Âęëŕäęŕ ńďĺëëîâ łńňđŕëüíîż ěŕăłż'
	MARKET_SELLER_OFFERS_TAB = 22,		// Âęëŕäęŕ ďđĺäëîćĺíč˙ âëŕäĺëüöŕ Ňîđăîâîé ďëîůŕäęč
	CRISTALLS_TAB = 23,					// Âęëŕäęŕ Ęđčńňŕëëîâ
	INVISIBLE_TAB_LIST = 0
}

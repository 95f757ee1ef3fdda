/*
 * State of the player's session: info, settings, combat data, spellbook, NPC faces, global
 * enchantments, indicators and cash. It also holds an NPC info store read by id, an optional NPC
 * id to open on location load, login, levelup and in-combat flags, and combat prepare and cleanup
 * calls.
 */
using Transport.Messages.Responses.Quest;


public interface IUserDataState {
	GeneralUserInfo UserInfo { get; set; }
	UserSettings UserSettings { get; set; }
	ICombatData CombatData { get; }
	Spellbook Spellbook { get; }
	void PrepareToNewCombat();
	void CleanupCombat();
	ListWrapper<NpcFaceMessageWrapper> NpcFaces { get; }
	ListWrapper<IEnchantmentData> GlobalEnchantments { get; }
	UserIndicators Indicators { get; }
	UserCash Cash { get; }
	int CurrentLocationId { get; set; }
	bool LoggedIn { get; set; }
	bool Levelup { get; set; }

	NpcInfoResponseMessage GetNpcInfo(int id);
	void AddNpcInfo(NpcInfoResponseMessage info);
	int? NpcIdForOpenOnLocationLoad { get; set; }
	bool InCombat { get; }
}

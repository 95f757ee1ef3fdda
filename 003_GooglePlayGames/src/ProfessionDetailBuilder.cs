/*
 * Builds the detail view for one profession from the model: one row per level from the current
 * level (or 1) up to the maximum, plus the action buttons. Loot professions and craft professions
 * each form a three-member group in which only one member may be learned. Learning is blocked
 * while another member of the group has a level above 0, and an upgrade also needs the progress
 * value to reach the indicator's Value3. Scout, Robber and MasterOfSurvival only get Learn or
 * Upgrade. Adventurer gets an empty view, and other abilities get null.
 */
using Transport.Messages.Common.List;
using Transport.Messages.Responses.User.Professions;
using UnityEngine;

public class ProfessionDetailBuilder {
	private readonly UserMenuProfessionsModel _professions;

	public ProfessionDetailBuilder(UserMenuProfessionsModel professions) {
		_professions = professions;
	}

	private static readonly EAbility[] LootExclusiveProfessions = new EAbility[]{ EAbility.Demonology, EAbility.Inquisition, EAbility.Hunter };

	private static readonly EAbility[] CraftExclusiveProfessions = new EAbility[] { EAbility.Alchemy, EAbility.Tanning, EAbility.Blacksmith };

	/// <summary>
	/// Returns the first other member of the group whose level is above 0, or null if there is
	/// none. For example, building Alchemy while Tanning is at level 2 returns Tanning.
	/// </summary>
	private EAbility? PresentExclusiveAbility(EAbility currentAbility, EAbility[] exclusiveProfessions) {
		foreach (EAbility testedAbility in exclusiveProfessions) {
			if (testedAbility != currentAbility) {
				UserProfessionListResponseMessageItem maybeExclusiveProfession = _professions.GetProfessionInfo(testedAbility);
				if (maybeExclusiveProfession.CurrentLevel > 0) {
					return testedAbility;
				}
			}
		}
		return null;
	}

	/// <summary>
	/// Returns null when the model has no entry for the ability or the ability matches no case.
	/// </summary>
	public ProfessionDetailViewDTO Build(EAbility ability) {
		UserProfessionListResponseMessageItem item = _professions.GetProfessionInfo(ability);
		if (item != null) {
			switch (ability) {
				case EAbility.Demonology:
				case EAbility.Inquisition:
				case EAbility.Hunter: {
					return HandleLootCraftProfessions(ability, item, LootExclusiveProfessions);
				}
				case EAbility.Alchemy:
				case EAbility.Tanning:
				case EAbility.Blacksmith: {
					return HandleLootCraftProfessions(ability, item, CraftExclusiveProfessions);
				}
				case EAbility.Scout: 
				case EAbility.Robber:
					return HandleTallsOnlyProfession(ability, item, false);
				case EAbility.MasterOfSurvival:
					return HandleTallsOnlyProfession(ability, item, true);
				case EAbility.Adventurer:
					return new ProfessionDetailViewDTO(ability);
			}
		}
		return null;
	}
	
	/// <summary>
	/// Only MasterOfSurvival uses Roman numerals. At maximum level no button is added.
	/// </summary>
	private static ProfessionDetailViewDTO HandleTallsOnlyProfession(EAbility ability, UserProfessionListResponseMessageItem item, bool roman) {
		ProfessionDetailViewDTO result = HandleLootProfession(ability, item, roman);
		if (item.CurrentLevel > 0) {
			if (item.CurrentLevel < item.MaxLevel) {
				result.AddButton(EProfessionDetailViewButton.Upgrade);
			}
		} else {
			result.AddButton(EProfessionDetailViewButton.Learn);
		}
		return result;
	}

	/// <summary>
	/// A learned profession always gets Dissmiss, plus Upgrade or UpgradeDisable below maximum
	/// level. An unlearned one gets Learn, or LearnDisable with an explanation when another group
	/// member is learned.
	/// </summary>
	private ProfessionDetailViewDTO HandleLootCraftProfessions(EAbility ability, UserProfessionListResponseMessageItem item, EAbility[] exclusiveProfessions) {
		ProfessionDetailViewDTO result = HandleLootProfession(ability, item, true);
		EAbility? presentExclusiveAbility = PresentExclusiveAbility(ability, exclusiveProfessions);
		if (presentExclusiveAbility == null) {
			if (item.CurrentLevel > 0) {
				if (item.CurrentLevel < item.MaxLevel) {
					ThreeIntMessage indicator = UserMenuProfessionsModel.GetCurrentIndicatorForItem(item);
					// Upgrade needs a non-null indicator and value with CurrentValue at least
					// Value3.
					if (indicator != null && item.CurrentValue != null && item.CurrentValue >= indicator.Value3) {
						result.AddButton(EProfessionDetailViewButton.Upgrade);						
					} else {
						result.AddButton(EProfessionDetailViewButton.UpgradeDisable);
						// The number in the message is Value3 - Value2, not the remaining gap. For
						// example, Value2 100, Value3 250 and CurrentValue 180 shows 150. A null
						// indicator shows 0.
						result.DisableButtonDescription = ResourceStrings.GetString(
							"messages.usermenu.professions.disable_button_descriptions.upgrade_disabled_by_small_profession_value", 
							ResourceStrings.GetProfessionName(ability), 
							indicator != null ? indicator.Value3 - indicator.Value2 : 0);
					}
				}
				result.AddButton(EProfessionDetailViewButton.Dissmiss);
			} else {
				result.AddButton(EProfessionDetailViewButton.Learn);
			}
		} else {
			result.AddButton(EProfessionDetailViewButton.LearnDisable);
			result.DisableButtonDescription = ResourceStrings.GetString(
				"messages.usermenu.professions.disable_button_descriptions.learn_disabled_by_present_exclusive_profession", 
				ResourceStrings.GetProfessionName(ability), 
				ResourceStrings.GetProfessionName((EAbility) presentExclusiveAbility));
		}
		return result;
	}

	private static ProfessionDetailViewDTO HandleLootProfession(EAbility profession, UserProfessionListResponseMessageItem item, bool roman) {
		ProfessionDetailViewDTO result = new ProfessionDetailViewDTO(profession);
		// Example: at CurrentLevel 0 and MaxLevel 3, rows 1 to 3 are all marked disabled. At
		// CurrentLevel 2, only rows 2 and 3 appear, and only row 3 is disabled (2 < 3).
		int start = item.CurrentLevel <= 0 ? 1 : item.CurrentLevel;
		int to = item.MaxLevel;
		for (int i = start; i <= to; i++) {
			result.AddItem(i, ResourceStrings.GetProfessionName(profession) + " " + (roman ? StringUtils.GetRomanNumber(i) : i.ToString()),
				ResourceStrings.GetString("professions.id" + (int) profession + ".level" + i), item.CurrentLevel < i);
		}
		return result;
	}
}

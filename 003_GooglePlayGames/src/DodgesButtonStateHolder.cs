/*
 * Holds the dodge buttons of a battle screen and adds one hunting toggle in front of the buttons
 * the base holder keeps. The two toggle buttons are static, built once with fixed ids and shared
 * by every holder. Each holder keeps its own HantingEnabled flag, which picks the toggle that is
 * shown. Listing, lookup by id and counting all account for that one extra button.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

/// <summary>
/// Холдер кнопок уклона
/// </summary>
public class DodgesButtonStateHolder: QuickButtonStateHolder
{

	public const int HantingOnButtonId = 99999;
	public const int HantingOffButtonId = 99998;

	/// <summary>
	/// Кнопка для включения хантинга
	/// </summary>
	private static readonly QuickButton HantingOnButton;
	/// <summary>
	/// Кнопка для выключения хантинга
	/// </summary>
	private static readonly QuickButton HantingOffButton;

	/// <summary>
	/// Runs once before first use. Each button's Id is set in its initializer before
	/// FillCommonButtonProps copies it into the icon atlas id.
	/// </summary>
	static DodgesButtonStateHolder ()
	{
		HantingOnButton = new QuickButton {
			Id = HantingOnButtonId,
			// Кнопка включения режима хантинга
			Name = ResourceStrings.GetString ("combat.gui.combatbutton.hanting_on.name"),
			Description = ResourceStrings.GetString ("combat.gui.combatbutton.hanting_on.description"),
			Target = ETargetType.TARGET_ENEMY
		};
		FillCommonButtonProps (HantingOnButton);
		HantingOffButton = new QuickButton {
			Id = HantingOffButtonId,
			// Кнопка выключения режима хантинга
			Name = ResourceStrings.GetString ("combat.gui.combatbutton.hanting_off.name"),
			Description = ResourceStrings.GetString ("combat.gui.combatbutton.hanting_off.description"),
			Target = ETargetType.TARGET_SOURCE
		};
		FillCommonButtonProps (HantingOffButton);
	}

	public DodgesButtonStateHolder ()
	{
		HantingEnabled = false;
	}

	private static void FillCommonButtonProps (QuickButton quickButton)
	{
		quickButton.CanActivate = true;
		quickButton.Count = 0;
		quickButton.Phase = 3;
		quickButton.DisableCause = null;
		quickButton.Enabled = true;
		quickButton.ExpowerCost = 0;
		quickButton.ParameterizedDescription = false;
		quickButton.QuickButtonType = EQuickButtonType.DODGE;
		quickButton.Recharge = 0;
		quickButton.StaminaCost = 0;
		quickButton.TargetCondition = ETargetCondition.CONDITION_ALIVE;
		quickButton.Unity3DCombatIconAtlasId = quickButton.Id;
	}

	/// <summary>
	/// Copies the base list so that inserting never changes it, then puts the toggle first: the
	/// "off" button while hunting is on, the "on" button otherwise.
	/// </summary>
	public override IList<QuickButton> GetButtonsByRoundType ([NotNull] RoundType roundType)
	{
		IList<QuickButton> res = new List<QuickButton> (base.GetButtonsByRoundType (roundType));
		res.Insert (0, HantingEnabled ? HantingOffButton : HantingOnButton);
		return res;
	}

	/// <summary>
	/// The two fixed toggle ids are resolved here, before the base holder is asked.
	/// </summary>
	public override QuickButton GetButton (int id)
	{
		switch (id) {
		case HantingOnButtonId:
			return HantingOnButton;
		case HantingOffButtonId:
			return HantingOffButton;
		default:
			return base.GetButton (id);
		}
	}

	/// <summary>
	/// Always one more than the base count, for the toggle that GetButtonsByRoundType adds.
	/// </summary>
	public override int GetButtonCount ()
	{
		return base.GetButtonCount () + 1;
	}

	public bool HantingEnabled { get; set; }
}

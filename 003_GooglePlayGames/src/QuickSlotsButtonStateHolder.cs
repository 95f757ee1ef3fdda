/*
 * Holds the quick-slot buttons and, depending on the summon state, adds one summon button in front
 * of them. The two summon buttons are static, share one icon atlas id and use negative ids.
 * GetButton resolves those ids before asking the base holder. The state starts as DISABLE, in
 * which no extra button is listed or counted, and SetSummonState changes it only for users of
 * level 12 or higher.
 */
using System.Collections.Generic;
using JetBrains.Annotations;

public class QuickSlotsButtonStateHolder:QuickButtonStateHolder
{

	public const int SummonEnabledButtonId = -1;
	public const int SummonRequestPresentButtonId = -2;

	private static readonly QuickButton SummonEnabledButton;
	private static readonly QuickButton SummonRequestPresentButton;

	static QuickSlotsButtonStateHolder ()
	{
		SummonEnabledButton = new QuickButton {
			Id = SummonEnabledButtonId,
			Name = ResourceStrings.GetString ("combat.gui.combatbutton.summon.summon_enabled.name")
		};
		FillCommonButtonProps (SummonEnabledButton);
		SummonRequestPresentButton = new QuickButton {
			Id = SummonRequestPresentButtonId,
			// Заявка на саммон в игре
			Name = ResourceStrings.GetString ("combat.gui.combatbutton.summon.summon_requested.name"),
			Description = ResourceStrings.GetString ("combat.gui.combatbutton.summon.summon_requested.description")
		};
		FillCommonButtonProps (SummonRequestPresentButton);
	}

	/// <summary>
	/// <see cref="ESummonState"/>
	/// </summary>
	private ESummonState _summonState = ESummonState.DISABLE;

	public QuickSlotsButtonStateHolder ()
	{

	}

	private static void FillCommonButtonProps (QuickButton quickButton)
	{
		quickButton.Unity3DCombatIconAtlasId = 20000;
		quickButton.CanActivate = true;
		quickButton.Count = 0;
		quickButton.Phase = 3;
		quickButton.DisableCause = null;
		quickButton.Enabled = true;
		quickButton.ExpowerCost = 0;
		quickButton.ParameterizedDescription = false;
		quickButton.QuickButtonType = EQuickButtonType.QUICK_SLOT;
		quickButton.Recharge = 0;
		quickButton.StaminaCost = 0;
		quickButton.Target = ETargetType.TARGET_SOURCE;
		quickButton.TargetCondition = ETargetCondition.CONDITION_ALIVE;
	}

	/// <summary>
	/// Works on a copy, so the base list is never changed. ENABLE puts the summon-enabled button
	/// first, and PRESENT_REQUEST puts the request button first.
	/// </summary>
	public override IList<QuickButton> GetButtonsByRoundType ([NotNull] RoundType roundType)
	{
		IList<QuickButton> list = base.GetButtonsByRoundType (roundType);
		IList<QuickButton> res = new List<QuickButton> (list);
		switch (_summonState) {
		case ESummonState.DISABLE:
			break;
		case ESummonState.ENABLE:
			res.Insert (0, SummonEnabledButton);
			break;
		case ESummonState.PRESENT_REQUEST:
			res.Insert (0, SummonRequestPresentButton);
			break;
		}
		return res;
	}

	public override QuickButton GetButton (int id)
	{
		switch (id) {
		case SummonEnabledButtonId:
			return SummonEnabledButton;
		case SummonRequestPresentButtonId:
			return SummonRequestPresentButton;
		default:
			return base.GetButton (id);
		}
	}

	/// <summary>
	/// Matches GetButtonsByRoundType: one extra button for any state other than DISABLE.
	/// </summary>
	public override int GetButtonCount ()
	{
		int result = base.GetButtonCount ();
		if (_summonState != ESummonState.DISABLE) {
			result++;
		}
		return result;
	}

	public void SetSummonState (IUserData user, ESummonState state)
	{
		// For a lower level the call does nothing and the previous state stays.
		if (user.UserInfo.Level >= 12) {
			_summonState = state;
		}
	}
}

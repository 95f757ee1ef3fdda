/*
 * Holds one battle button's display data and costs and tracks its cooldown. Activate starts the
 * recharge, and UpdateRechargeCounter advances it by one step per call. Two buttons are equal when
 * their Ids match, so sets and lookups treat buttons with the same id as one.
 */
using JetBrains.Annotations;

public class QuickButton : IQuickButton
{
	private int _recharge = -1;
	private int _turn = -1;

	public QuickButton ()
	{
	}

	public EQuickButtonType QuickButtonType { get; set; }

	public int Id {
		get;
		set;
	}

	public string Name {
		get;
		set;
	}

	public int Phase {
		get;
		set;
	}

	public ETargetType Target {
		get;
		set;
	}

	public ETargetCondition TargetCondition {
		get;
		set;
	}

	public int StaminaCost {
		get;
		set;
	}

	public int ExpowerCost {
		get;
		set;
	}

	public int Count {
		get;
		set;
	}

	public int Recharge {
		get {
			return _recharge;
		}
		set {
			_recharge = value;
		}
	}

	public bool CanActivate {
		get;
		set;
	}

	public int Turn {
		get {
			return _turn;
		}
		set {
			_turn = value;
		}
	}

	public string Description {
		get;
		set;
	}

	public bool ParameterizedDescription {
		get;
		set;
	}

	public bool Enabled {
		get;
		set;
	}

	public string DisableCause {
		get;
		set;
	}

	public object AdditionalParamsForUse { get; set; }

	public int Unity3DCombatIconAtlasId { get; set; }

	[ContractAnnotation ("null => false")]
	public override bool Equals (object @object)
	{
		QuickButton quickButton = @object as QuickButton;
		return quickButton != null && Id == quickButton.Id;
	}

	public override int GetHashCode ()
	{
		return Id.GetHashCode ();
	}

	public int ManaCost {
		get {
			return 0;
		}
	}

	/// <summary>
	/// Активировать кнопку
	/// </summary>
	public void Activate ()
	{
		// A zero or negative Recharge leaves the button usable. Count only drops while it is above
		// zero, so it never goes negative.
		if (Recharge > 0) {
			CanActivate = false;
			Turn = 0;
		}
		if (Count > 0) {
			Count -= 1;
		}
	}

	/// <summary>
	/// Example with Recharge 2: Activate sets Turn to 0 and locks the button; the first call makes
	/// Turn 1, and the second makes Turn 2, which unlocks the button and puts Turn back to 0.
	/// </summary>
	public void UpdateRechargeCounter ()
	{
		if (!CanActivate) {
			++Turn;
			if (Turn >= Recharge) {
				Turn = 0;
				CanActivate = true;
			}
		}
	}
}

/*
 * Contract for a quick button exposing identity, costs, recharge, targeting and availability as
 * read-only properties, with Activate and UpdateRechargeCounter left to implementers.
 */
using Transport.Messages.Responses.Things;

public interface IQuickButton {

	int Id { get; }

	string Name { get; }

	int Phase { get; }

	ETargetType Target { get; }

	ETargetCondition TargetCondition { get; }

	int ManaCost { get; }

	int StaminaCost { get; }

	int ExpowerCost { get; }

	int Count { get; }

	int Recharge { get; }

	bool CanActivate { get; }

	int Turn { get; }

	string Description { get; }

	bool ParameterizedDescription { get; }

	bool Enabled { get; }

	string DisableCause { get; }

	/// <summary>
	/// This and AdditionalParamsForUse are the only settable members of the contract.
	/// </summary>
	EQuickButtonType QuickButtonType { get; set; }

	void Activate();
	void UpdateRechargeCounter();
	object AdditionalParamsForUse { get; set; }

	/// <summary>
	/// Пока только для магии
	/// </summary>
	int Unity3DCombatIconAtlasId {
		get;
	}

}

/// <summary>
/// Read-only balances: three float currencies and three integer counts.
/// </summary>
public interface ICash
{
	float Talls { get; }

	float Gold { get; }

	float Warrior { get; }

	int Relicts { get; }

	int Trophy { get; }

	int ArtCrystals { get; }
}

/// <summary>
/// Менеджер кнопок на экране битвы
/// </summary>
public class ButtonManager
{
	private int _lastRefreshedRound = -1;
	private bool _firstNewRound = true;

	/// <summary>
	/// Кнопки уклона (различных типов удара)
	/// </summary>
	private readonly DodgesButtonStateHolder _dodges = new DodgesButtonStateHolder ();
	/// <summary>
	/// Кнопки приёмов и умений
	/// </summary>
	private readonly QuickButtonStateHolder _activeAbilities = new QuickButtonStateHolder ();
	/// <summary>
	/// Кнопки быстрых слотов надетых предметов
	/// </summary>
	private readonly QuickSlotsButtonStateHolder _quickSlots = new QuickSlotsButtonStateHolder ();

	/// <summary>
	/// The first call only arms the manager and recharges nothing. Later, buttons recharge only on
	/// walk rounds and at most once per round number, so a repeated round message does not recharge
	/// twice.
	/// </summary>
	public void StartNewRound (int roundNum, RoundType roundType)
	{
		if (!_firstNewRound) {
			if (roundType == RoundType.WALK_ROUND) {
				if (roundNum != _lastRefreshedRound) {
					_dodges.Recharge ();
					_activeAbilities.Recharge ();
					_quickSlots.Recharge ();
					_lastRefreshedRound = roundNum;
				}
			}
		} else {
			_firstNewRound = false;
		}
	}

	public DodgesButtonStateHolder Dodges {
		get {
			return _dodges;
		}
	}

	public QuickButtonStateHolder Skills {
		get {
			return _activeAbilities;
		}
	}

	public QuickSlotsButtonStateHolder QuickSlots {
		get {
			return _quickSlots;
		}
	}
}

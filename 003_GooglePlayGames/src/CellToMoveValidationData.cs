/// <summary>
/// Информация о результате валидации клетки для перемещения
/// </summary>
public class CellToMoveValidationData
{
	/// <summary>
	/// A cell counts as valid until a check clears this flag.
	/// </summary>
	private bool _valid = true;

	public CellToMoveValidationData ()
	{
	}

	/// <summary>
	/// Клетка, которую пытаемся передать
	/// </summary>
	public OffsetCoord Cell { get; set; }

	/// <summary>
	/// Валидна ли клетка, переданная для перемещения
	/// </summary>
	public bool Valid
	{
		get
		{
			return _valid;
		}
		set
		{
			_valid = value;
		}
	}
}

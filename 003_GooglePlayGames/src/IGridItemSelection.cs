 
/// <summary>
/// Grid item that can switch its selected state on or off.
/// </summary>
public interface IGridItemSelection {
	void SetSelection(bool selected);
}

 

/// <summary>
/// Grid item client that redraws itself when UpdateView is called.
/// </summary>
public interface IGridItemRendererUpdaterClient
{
	void UpdateView();
}

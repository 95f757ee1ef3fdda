/// <summary>
/// Controller contract with a single OnDestroy cleanup hook.
/// </summary>
public interface IController {
	void OnDestroy();
}

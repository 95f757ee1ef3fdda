/// <summary>
/// Returns a controller by type; T must implement IController.
/// </summary>
public interface IControllerContainer {
	T GetController<T>() where T : IController;
}

/// <summary>
/// Base Interface for all game services.
/// </summary>
public interface IService
{
    /// <summary>
    /// Declared on the interface so owners can tear services down uniformly.
    /// </summary>
    void OnDestroy();
}

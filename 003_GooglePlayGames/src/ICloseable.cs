/// <summary>
/// Interface for all closeable panels.
/// </summary>
public interface ICloseable {
    /// <summary>
    /// Closes this instance.
    /// </summary>
    void Close();
}

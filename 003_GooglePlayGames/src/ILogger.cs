using UnityEngine;


/// <summary>
/// Интерфейс логгера, например для ведения лога в файл или в консоль Unity.
/// </summary>
public interface ILogger
{
	/// <summary>
	/// Takes the values Unity's log callback supplies, in a different order.
	/// </summary>
	void Log(LogType type, string message, string stacktrace);
}

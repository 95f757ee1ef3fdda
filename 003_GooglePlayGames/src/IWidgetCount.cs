/// <summary>
/// Exposes a widget count.
/// </summary>
public interface IWidgetCount {
	int Count { get; }
}

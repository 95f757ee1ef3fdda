/// <summary>
/// A button view identified by an integer Id.
/// </summary>
public interface IButtonView
{
	int Id { get; }
}

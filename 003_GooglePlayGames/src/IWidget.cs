/// <summary>
/// Widget initialised with typed data; the non-generic IWidget below is its empty base.
/// </summary>
public interface IWidget<T> : IWidget, IButtonView {
   void Initialize(T data);
}

public interface IWidget {
}

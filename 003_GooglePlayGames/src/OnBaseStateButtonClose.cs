/// <summary>
/// Called with the BaseStateButton being closed.
/// </summary>
public delegate void OnBaseStateButtonClose(BaseStateButton btn);

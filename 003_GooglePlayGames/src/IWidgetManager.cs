public partial interface IWidgetManager<TWidgetType> where TWidgetType : IWidget
{
	/// <summary>
	/// Creates a new widget of the managed type.
	/// </summary>
	TWidgetType Construct();
}

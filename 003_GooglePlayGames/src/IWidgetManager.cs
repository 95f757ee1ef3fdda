/// <summary>
/// The constraint is the non-generic IWidget, so any widget type fits.
/// </summary>
public interface IWidgetManager<WidgetType> where WidgetType : IWidget
{
	WidgetType Construct();
}

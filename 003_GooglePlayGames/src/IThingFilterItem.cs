using Transport.Messages.Responses.Character.Wear;
using Transport.Messages.Responses.Things;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;
using Transport.Messages.Responses.Things.Thinginfo.Recipeinfo;

public interface IThingFilterItem {
	/// <summary>
	/// Level and PreferableClassMask are nullable; CanUse is always set.
	/// </summary>
	int? Level { get; }
	int? PreferableClassMask { get; }
	int CanUse { get; }
}

/*
 * Filter fields: nullable level, nullable class mask, and CanUse.
 */
using Transport.Messages.Responses.Things;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

public interface IThingFilterItem {
	int? Level { get; }
	int? PreferableClassMask { get; }
	int CanUse { get; }
}

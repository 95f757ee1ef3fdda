/*
 * Summary of a thing: id, subtype, rarity, image name, and a nullable level and maximum
 * durability.
 */
using System;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;


public interface IGeneralThingInfoDescription {
	int ThingId { get; }
	EThingSubType ThingSubType { get; }
	EThingRarity Rarity { get; }
	String Image { get; }
	int? Level { get; }
	int? MaxDurability { get; }
}

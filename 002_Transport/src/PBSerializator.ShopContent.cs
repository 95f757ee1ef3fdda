/*
 * Converts shop-related response objects to and from the protobuf wire format by hand, using
 * protobuf-net's low-level ProtoReader and ProtoWriter. Each Write method emits fields in
 * ascending tag order, always writing plain scalars and writing nullable scalars or nested
 * messages only when they are non-null. Each Read method loops over field headers until the
 * current message ends, creates the target object on first use, and skips tags it does not
 * recognise. Nested messages are framed by StartSubItem and EndSubItem and handed to the Read or
 * Write overload for their static type. Repeated fields are written as one header per element and
 * read back by looping on TryReadFieldHeader.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Transport.Messages.Common.Descriptions.Effects;
using Transport.Messages.Common.List;
using Transport.Messages.Common.User;
using Transport.Messages.Responses.Things.Shop;
using Transport.Messages.Responses.Things.Thinginfo.Contextinfo;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;

namespace PBSerializator;
// ReSharper disable All
#pragma warning disable
public sealed partial class PBSerializator : ProtoBuf.Meta.TypeModel {
/// <summary>
/// Builds a ShopMagicContentResponseMessage from the reader's current message. Field 2 is read as a
/// zigzag varint, while field 1 is a plain varint, so a writer has to use the matching wire type
/// for each one.
/// </summary>
private static global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage Read(global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage instance, ProtoReader source)
{
    int num;
    // ReadFieldHeader returns 0 once the current message or sub-item is exhausted, and that ends
    // the loop.
    while ((num = source.ReadFieldHeader()) > 0)
    {
        int field;
        switch (num)
        {
            case 1:
                // The object is created only when the first field arrives, and NoteObject
                // registers it with the reader before any of its fields are assigned.
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage(), source);
                instance.TabNumber = source.ReadInt32();
                break;
            case 2:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage(), source);
                // The SignedVariant hint makes the reader decode this field with zigzag. For
                // example, a wire value of 1 becomes -1 and a wire value of 2 becomes 1, so a
                // sender that writes a plain varint here would see its value scrambled.
                source.Hint(WireType.SignedVariant);
                instance.WindowId = source.ReadInt32();
                break;
            case 3:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage(), source);
                // The current list is kept in two variables so that after the loop a reference
                // comparison shows whether a new list had to be created.
                List<global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem> items = instance.Items;
                List<global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem> list = items;
                // If the instance already holds a list, the decoded elements are appended to it
                // rather than replacing it.
                if (items == null) items = new List<global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem>();
                // The tag is remembered so that consecutive entries with the same tag are consumed
                // in one pass through the do/while loop.
                field = source.FieldNumber;
                do {
                SubItemToken ShopMagicContentResponseItem_t;
                    // StartSubItem reads the element's length prefix and limits the reader to that
                    // many bytes, so the nested Read stops at the element's end instead of
                    // consuming the parent's fields.
                    ShopMagicContentResponseItem_t = ProtoReader.StartSubItem(source);
                    // Passing null makes the nested Read create a fresh item for each element, so
                    // elements never share state.
                    items.Add(Read((ShopMagicContentResponseItem)null, source));
                    ProtoReader.EndSubItem(ShopMagicContentResponseItem_t, source);
                } while (source.TryReadFieldHeader(field));
                // The list is written back only when a new one was created, because an existing
                // list has already been filled in place.
                if (!((object)list == items)) instance.Items = items;
                break;
            default:
                // Unknown tags are skipped rather than rejected, so messages that carry extra
                // fields still decode.
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage(), source);
                source.SkipField();
                break;
        }
    }
    // An empty message with no fields still produces a non-null instance whose members hold their
    // constructor defaults.
    if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage(), source);
    return instance;
}
/// <summary>
/// The type check throws for any subclass, because this writer only knows the exact fields of
/// ShopMagicContentResponseItem. Non-nullable ints are written even when they are zero, so the
/// reader always receives tags 1–3 and 5–7.
/// </summary>
private static void Write(ShopMagicContentResponseItem instance, ProtoWriter dest) {
int num;
	if (instance.GetType() != typeof(ShopMagicContentResponseItem)) TypeModel.ThrowUnexpectedSubtype(typeof(ShopMagicContentResponseItem), instance.GetType());
	num = instance.SpellId;
	// Variant here is not zigzag, so a negative value is encoded as a 10-byte varint. Only the
	// Read side of this tag has to agree, with no Hint.
	ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
	ProtoWriter.WriteInt32(num, dest);
	num = instance.ManaCost;
	ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
	ProtoWriter.WriteInt32(num, dest);
	num = instance.CanUse;
	ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
	ProtoWriter.WriteInt32(num, dest);
// A null Price omits tag 4 entirely. The reader then leaves Price at whatever the constructor gave
// it.
if(instance.Price != null){
		// WireType.String marks a length-delimited field, which is how nested messages are framed.
		ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
global::Transport.Messages.Common.User.UserCashMessage UserCashMessage_nav = instance.Price;
      // The token returned by StartSubItem must be passed to EndSubItem, which fills in the nested
      // message's length after its fields have been written.
      SubItemToken UserCashMessage_token = ProtoWriter.StartSubItem(UserCashMessage_nav, dest);  
		 Write(UserCashMessage_nav, dest);
ProtoWriter.EndSubItem(UserCashMessage_token, dest);
	}
	num = instance.Rarity;
	ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
	ProtoWriter.WriteInt32(num, dest);
	num = instance.Phase;
	ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
	ProtoWriter.WriteInt32(num, dest);
	num = instance.Side;
	ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
	ProtoWriter.WriteInt32(num, dest);
if(instance.ActionEffect != null){
		ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
global::Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage ActionEffectDescriptionMessage_nav = instance.ActionEffect;
      SubItemToken ActionEffectDescriptionMessage_token = ProtoWriter.StartSubItem(ActionEffectDescriptionMessage_nav, dest);  
		 Write(ActionEffectDescriptionMessage_nav, dest);
ProtoWriter.EndSubItem(ActionEffectDescriptionMessage_token, dest);
	}
	// Nullable ints are written only when they have a value, so on the wire a missing tag is how
	// null is represented.
	if(instance.RequiredClass != null) {
		num = (int)instance.RequiredClass;
		ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
		ProtoWriter.WriteInt32(num, dest);
	}
	if(instance.RequiredMinClassLevel != null) {
		num = (int)instance.RequiredMinClassLevel;
		ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
		ProtoWriter.WriteInt32(num, dest);
	}
}
/// <summary>
/// Mirrors the Write for ShopMagicContentResponseItem above, tag for tag. Nullable fields become
/// HasValue only when their tag is present.
/// </summary>
private static global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem Read(global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem instance, ProtoReader source)
{
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
        switch (num)
        {
            case 1:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem(), source);
                instance.SpellId = source.ReadInt32();
                break;
            case 2:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem(), source);
                instance.ManaCost = source.ReadInt32();
                break;
            case 3:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem(), source);
                instance.CanUse = source.ReadInt32();
                break;
            case 4:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem(), source);
                global::Transport.Messages.Common.User.UserCashMessage UserCashMessage_o;
                SubItemToken UserCashMessage_t;
                // The existing Price is passed into the nested Read, so if tag 4 appears more than
                // once, the later occurrences merge into the same object.
                UserCashMessage_o = instance.Price;
                UserCashMessage_t = ProtoReader.StartSubItem(source);
                UserCashMessage_o = Read(UserCashMessage_o, source);
                ProtoReader.EndSubItem(UserCashMessage_t, source);
                // Price is replaced only when the nested Read yields an object, so a null result
                // leaves the previous value in place.
                if (UserCashMessage_o != null) instance.Price = UserCashMessage_o;
                break;
            case 5:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem(), source);
                instance.Rarity = source.ReadInt32();
                break;
            case 6:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem(), source);
                instance.Phase = source.ReadInt32();
                break;
            case 7:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem(), source);
                instance.Side = source.ReadInt32();
                break;
            case 8:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem(), source);
                global::Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage ActionEffectDescriptionMessage_o;
                SubItemToken ActionEffectDescriptionMessage_t;
                // Follows the same merge-into-existing pattern as Price, here for the action
                // effect in tag 8.
                ActionEffectDescriptionMessage_o = instance.ActionEffect;
                ActionEffectDescriptionMessage_t = ProtoReader.StartSubItem(source);
                ActionEffectDescriptionMessage_o = Read(ActionEffectDescriptionMessage_o, source);
                ProtoReader.EndSubItem(ActionEffectDescriptionMessage_t, source);
                if (ActionEffectDescriptionMessage_o != null) instance.ActionEffect = ActionEffectDescriptionMessage_o;
                break;
            case 9:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem(), source);
                // A tag that appears sets RequiredClass to the decoded value, even when that value
                // is 0. A tag that is absent leaves it untouched.
                instance.RequiredClass = new int?(source.ReadInt32());
                break;
            case 10:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem(), source);
                instance.RequiredMinClassLevel = new int?(source.ReadInt32());
                break;
            default:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem(), source);
                source.SkipField();
                break;
        }
    }
    if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem(), source);
    return instance;
}
/// <summary>
/// WindowId uses SignedVariant here, matching the Hint in the corresponding Read. NeedFilterPanel
/// is always written, even when false.
/// </summary>
private static void Write(ShopTabContentResponseMessage instance, ProtoWriter dest) {
int num;
	if (instance.GetType() != typeof(ShopTabContentResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(ShopTabContentResponseMessage), instance.GetType());
	num = instance.WindowId;
	ProtoWriter.WriteFieldHeader(1, WireType.SignedVariant, dest);
	ProtoWriter.WriteInt32(num, dest);
	// TabId is optional on the wire, so null is represented by leaving out tag 2.
	if(instance.TabId != null) {
		num = (int)instance.TabId;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteInt32(num, dest);
	}
	bool flag = instance.NeedFilterPanel;
	ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
	ProtoWriter.WriteBoolean(flag, dest);
// Both a null Items list and an empty one produce no tag-4 entries, so the reader cannot tell the
// two apart.
if(instance.Items != null){
foreach (ShopItemMessage item in instance.Items) {
		// Each element gets its own tag-4 header and length prefix, which is the unpacked
		// repeated-message layout the reader's do/while loop expects.
		ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
global::Transport.Messages.Responses.Things.Shop.ShopItemMessage ShopItemMessage_nav = item;
      SubItemToken ShopItemMessage_token = ProtoWriter.StartSubItem(ShopItemMessage_nav, dest);  
		 Write(ShopItemMessage_nav, dest);
ProtoWriter.EndSubItem(ShopItemMessage_token, dest);
	}
}
}
/// <summary>
/// Decodes a ShopTabContentResponseMessage using the same loop and lazy construction as the other
/// Read methods. Its field numbers match the Write for this type.
/// </summary>
private static global::Transport.Messages.Responses.Things.Shop.ShopTabContentResponseMessage Read(global::Transport.Messages.Responses.Things.Shop.ShopTabContentResponseMessage instance, ProtoReader source)
{
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
        int field;
        switch (num)
        {
            case 1:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopTabContentResponseMessage(), source);
                // This zigzag hint pairs with the SignedVariant header that Write uses for
                // WindowId.
                source.Hint(WireType.SignedVariant);
                instance.WindowId = source.ReadInt32();
                break;
            case 2:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopTabContentResponseMessage(), source);
                instance.TabId = new int?(source.ReadInt32());
                break;
            case 3:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopTabContentResponseMessage(), source);
                // A bool travels as a varint, so 0 reads as false and any other value reads as
                // true.
                instance.NeedFilterPanel = source.ReadBoolean();
                break;
            case 4:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopTabContentResponseMessage(), source);
                List<global::Transport.Messages.Responses.Things.Shop.ShopItemMessage> items = instance.Items;
                List<global::Transport.Messages.Responses.Things.Shop.ShopItemMessage> list = items;
                // A new list is created only when the instance has none. Otherwise the elements
                // are appended to the existing list.
                if (items == null) items = new List<global::Transport.Messages.Responses.Things.Shop.ShopItemMessage>();
                field = source.FieldNumber;
                do {
                SubItemToken ShopItemMessage_t;
                    ShopItemMessage_t = ProtoReader.StartSubItem(source);
                    // Each ShopItemMessage element is decoded into a new object by the Read
                    // overload for that type.
                    items.Add(Read((ShopItemMessage)null, source));
                    ProtoReader.EndSubItem(ShopItemMessage_t, source);
                } while (source.TryReadFieldHeader(field));
                // Reference inequality here means a new list was created above, so it is attached
                // to the instance.
                if (!((object)list == items)) instance.Items = items;
                break;
            default:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopTabContentResponseMessage(), source);
                source.SkipField();
                break;
        }
    }
    if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopTabContentResponseMessage(), source);
    return instance;
}
/// <summary>
/// Writes a ShopItemMessage. The nested ThingInfo comes first as tag 1, CanUse is always written,
/// and the other fields are written only when non-null.
/// </summary>
private static void Write(ShopItemMessage instance, ProtoWriter dest) {
int num;
	if (instance.GetType() != typeof(ShopItemMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(ShopItemMessage), instance.GetType());
if(instance.ThingInfo != null){
		ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
global::Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage GeneralThingInfoMessage_nav = instance.ThingInfo;
      SubItemToken GeneralThingInfoMessage_token = ProtoWriter.StartSubItem(GeneralThingInfoMessage_nav, dest);  
		 Write(GeneralThingInfoMessage_nav, dest);
ProtoWriter.EndSubItem(GeneralThingInfoMessage_token, dest);
	}
	// CanUse is a non-nullable int, so tag 2 is present even when its value is 0.
	num = instance.CanUse;
	ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
	ProtoWriter.WriteInt32(num, dest);
if(instance.Price != null){
		ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
global::Transport.Messages.Common.User.UserCashMessage UserCashMessage_nav = instance.Price;
      SubItemToken UserCashMessage_token = ProtoWriter.StartSubItem(UserCashMessage_nav, dest);  
		 Write(UserCashMessage_nav, dest);
ProtoWriter.EndSubItem(UserCashMessage_token, dest);
	}
	// Quantity, ShopItemId and NotificationIcon are all optional varints, and each one is written
	// only when it has a value.
	if(instance.Quantity != null) {
		num = (int)instance.Quantity;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
		ProtoWriter.WriteInt32(num, dest);
	}
	if(instance.ShopItemId != null) {
		num = (int)instance.ShopItemId;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
		ProtoWriter.WriteInt32(num, dest);
	}
	if(instance.NotificationIcon != null) {
		num = (int)instance.NotificationIcon;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
		ProtoWriter.WriteInt32(num, dest);
	}
}
/// <summary>
/// Decodes a ShopItemMessage, merging tag 1 into any existing ThingInfo and tag 3 into any existing
/// Price.
/// </summary>
private static global::Transport.Messages.Responses.Things.Shop.ShopItemMessage Read(global::Transport.Messages.Responses.Things.Shop.ShopItemMessage instance, ProtoReader source)
{
    int num;
    while ((num = source.ReadFieldHeader()) > 0)
    {
        switch (num)
        {
            case 1:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopItemMessage(), source);
                global::Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage GeneralThingInfoMessage_o;
                SubItemToken GeneralThingInfoMessage_t;
                // The current ThingInfo is handed to the nested Read so that repeated tag-1
                // entries merge into one object instead of replacing it.
                GeneralThingInfoMessage_o = instance.ThingInfo;
                GeneralThingInfoMessage_t = ProtoReader.StartSubItem(source);
                GeneralThingInfoMessage_o = Read(GeneralThingInfoMessage_o, source);
                ProtoReader.EndSubItem(GeneralThingInfoMessage_t, source);
                // ThingInfo is only overwritten with a non-null result, which keeps the previous
                // object if the nested Read returns nothing.
                if (GeneralThingInfoMessage_o != null) instance.ThingInfo = GeneralThingInfoMessage_o;
                break;
            case 2:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopItemMessage(), source);
                instance.CanUse = source.ReadInt32();
                break;
            case 3:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopItemMessage(), source);
                global::Transport.Messages.Common.User.UserCashMessage UserCashMessage_o;
                SubItemToken UserCashMessage_t;
                UserCashMessage_o = instance.Price;
                UserCashMessage_t = ProtoReader.StartSubItem(source);
                UserCashMessage_o = Read(UserCashMessage_o, source);
                ProtoReader.EndSubItem(UserCashMessage_t, source);
                if (UserCashMessage_o != null) instance.Price = UserCashMessage_o;
                break;
            case 4:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopItemMessage(), source);
                // Wrapping the value in int? means that reading tag 4 sets Quantity to a value
                // even when the value is zero.
                instance.Quantity = new int?(source.ReadInt32());
                break;
            case 5:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopItemMessage(), source);
                instance.ShopItemId = new int?(source.ReadInt32());
                break;
            case 6:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopItemMessage(), source);
                // The same nullable pattern applies to NotificationIcon.
                instance.NotificationIcon = new int?(source.ReadInt32());
                break;
            default:
                if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopItemMessage(), source);
                // Unrecognised tags are skipped by wire type, so newer fields from a sender do not
                // break decoding.
                source.SkipField();
                break;
        }
    }
    if (instance == null) ProtoReader.NoteObject(instance = new global::Transport.Messages.Responses.Things.Shop.ShopItemMessage(), source);
    return instance;
}
/// <summary>
/// Writes a ContextInventoryThingHintResponseMessage. The three masks are always written as tags
/// 1–3. Tags 4–11 appear only when the corresponding value is non-null.
/// </summary>
private static  void Write(ContextInventoryThingHintResponseMessage instance, ProtoWriter dest) {
int num;
	if (instance.GetType() != typeof(ContextInventoryThingHintResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(ContextInventoryThingHintResponseMessage), instance.GetType());
	num = instance.InventoryId;
	ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
	ProtoWriter.WriteInt32(num, dest);
	// CanUseMask and ActionMask go out as plain varints, so negative masks cost 10 bytes each on
	// the wire.
	num = instance.CanUseMask;
	ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
	ProtoWriter.WriteInt32(num, dest);
	num = instance.ActionMask;
	ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
	ProtoWriter.WriteInt32(num, dest);
	if(instance.Wear != null) {
		num = (int)instance.Wear;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
		ProtoWriter.WriteInt32(num, dest);
	}
	if(instance.Bound != null) {
		// Bound is written only when it has a value. Because false is then written explicitly, the
		// reader can tell false apart from absent.
		bool flag = (bool)instance.Bound;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
		ProtoWriter.WriteBoolean(flag, dest);
	}
	if(instance.ClanThing != null) {
		bool flag = (bool)instance.ClanThing;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
		ProtoWriter.WriteBoolean(flag, dest);
	}
	if(instance.RemoveTime != null) {
		// RemoveTime is the only 64-bit field in this writer. It uses WriteInt64, so values beyond
		// the int range survive intact.
		long num2 = (long)instance.RemoveTime;
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
		ProtoWriter.WriteInt64(num2, dest);
	}
	if(instance.PrescriptionResultThingCanUse != null) {
		num = (int)instance.PrescriptionResultThingCanUse;
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
		ProtoWriter.WriteInt32(num, dest);
	}
	// ParamDeltas is a nested message framed as tag 9 and is omitted when null.
	if(instance.ParamDeltas != null){
		ProtoWriter.WriteFieldHeader(9, WireType.String, dest);
global::Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage GeneralThingInfoParamsMessage_nav = instance.ParamDeltas;
      SubItemToken GeneralThingInfoParamsMessage_token = ProtoWriter.StartSubItem(GeneralThingInfoParamsMessage_nav, dest);  
		 Write(GeneralThingInfoParamsMessage_nav, dest);
ProtoWriter.EndSubItem(GeneralThingInfoParamsMessage_token, dest);
	}
	// SellPrice reuses the UserCashMessage writer that the shop items also call, under tag 10.
	if(instance.SellPrice != null){
		ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
global::Transport.Messages.Common.User.UserCashMessage UserCashMessage_nav = instance.SellPrice;
      SubItemToken UserCashMessage_token = ProtoWriter.StartSubItem(UserCashMessage_nav, dest);  
		 Write(UserCashMessage_nav, dest);
ProtoWriter.EndSubItem(UserCashMessage_token, dest);
	}
if(instance.ComponentsCount != null){
// Each pair in ComponentsCount becomes its own tag-11 entry, and a null or empty list writes
// nothing.
foreach (TwoIntMessage item in instance.ComponentsCount) {
		ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
global::Transport.Messages.Common.List.TwoIntMessage TwoIntMessage_nav = item;
      SubItemToken TwoIntMessage_token = ProtoWriter.StartSubItem(TwoIntMessage_nav, dest);  
		 Write(TwoIntMessage_nav, dest);
ProtoWriter.EndSubItem(TwoIntMessage_token, dest);
	}
}
}
}
#pragma warning restore

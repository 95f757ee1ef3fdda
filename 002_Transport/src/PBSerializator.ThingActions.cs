/*
 * Hand-written protobuf-net readers and writers for several response messages, added to the
 * partial TypeModel class. Each Write overload checks the object's exact type, then writes fields
 * in ascending field-number order, each as a field header followed by its value. Each Read
 * overload loops over incoming field headers and dispatches on the field number. It creates the
 * target object lazily and registers it with the reader, and skips unknown numbers. Nested
 * messages are framed by StartSubItem/EndSubItem token pairs, and their bodies go to the Read or
 * Write overload chosen by the static type of the element, so writer and reader must agree on
 * every field number and wire type.
 */
namespace PBSerializator
{
	using Messages = global::Transport.Messages;
	using System;
	using System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;
	public sealed partial class PBSerializator : ProtoBuf.Meta.TypeModel
	{
		/// <summary>
		/// Fills a SystemPriceResponseMessage from the reader. If obj is non-null, fields found on
		/// the wire overwrite it and absent fields keep their current values; if obj is null, a new
		/// instance is built. Fields 2 to 4 are read as single-precision floats and the rest as
		/// 32-bit integers.
		/// </summary>
		private static Messages.Responses.System.SystemPriceResponseMessage Read(Messages.Responses.System.SystemPriceResponseMessage obj, ProtoReader source)
		{
			int fieldNumber, i32;
			// ReadFieldHeader returns 0 at the end of the current message or sub-item, which is
			// the only way this loop ends.
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch(fieldNumber)
				{
					case 1:
						// The instance is created on the first field that arrives, whatever its
						// number, and NoteObject registers it with the reader before any value is
						// stored. Every case repeats this so the order of fields on the wire does
						// not matter.
						if (obj==null) { object __newObj = obj = new Messages.Responses.System.SystemPriceResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						i32 = source.ReadInt32();
						obj.Key = i32;
						break;
					case 2:
						if (obj==null) { object __newObj = obj = new Messages.Responses.System.SystemPriceResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						obj.Talls = source.ReadSingle();
						break;
					case 3:
						if (obj==null) { object __newObj = obj = new Messages.Responses.System.SystemPriceResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						obj.Gold = source.ReadSingle();
						break;
					case 4:
						if (obj==null) { object __newObj = obj = new Messages.Responses.System.SystemPriceResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						obj.Warrior = source.ReadSingle();
						break;
					case 5:
						if (obj==null) { object __newObj = obj = new Messages.Responses.System.SystemPriceResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						obj.Relict = source.ReadInt32();
						break;
					case 6:
						if (obj==null) { object __newObj = obj = new Messages.Responses.System.SystemPriceResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						obj.Trophy = source.ReadInt32();
						break;
					case 7:
						if (obj==null) { object __newObj = obj = new Messages.Responses.System.SystemPriceResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						obj.Crystal = source.ReadInt32();
						break;
					// Unknown field numbers are consumed and discarded, so a payload carrying
					// extra fields still parses; their data is not kept on the object.
					default:
						if (obj==null) { object __newObj = obj = new Messages.Responses.System.SystemPriceResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						source.SkipField();
						break;
				}
			}
			// A message with no fields at all still yields a new, default-valued instance rather
			// than null.
			if (obj==null) { object __newObj = obj = new Messages.Responses.System.SystemPriceResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
			return obj;
		}
		/// <summary>
		/// Writes a ThingContextActionResponseMessage as fields 1 to 8. It is read back by the
		/// matching Read overload below, which must use the same numbers and wire types.
		/// </summary>
		private static void Write(Messages.Responses.Things.Actions.ThingContextActionResponseMessage obj, ProtoWriter dest)
		{
			// Only the exact type is accepted; a derived instance throws, because this layout
			// would drop any fields the subclass adds.
			if (object.ReferenceEquals(obj.GetType(), typeof(Messages.Responses.Things.Actions.ThingContextActionResponseMessage))) { /* Fine */ } else TypeModel.ThrowUnexpectedSubtype(typeof(Messages.Responses.Things.Actions.ThingContextActionResponseMessage), obj.GetType());
			int val;
			val = obj.Id;
			// Integer and boolean fields are written every time, zero and false included, so the
			// reader always assigns them.
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
			val = obj.ButtonId;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
			val = obj.WindowId;
			// WindowId uses zigzag encoding, so small negative numbers stay short: -1 becomes 1 on
			// the wire and takes one byte instead of ten. The reader must hint the same wire type
			// for field 3.
			ProtoWriter.WriteFieldHeader(3, WireType.SignedVariant, dest);
			ProtoWriter.WriteInt32(val, dest);
			val = obj.TabId;
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
			bool bVal = obj.Success;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(bVal, dest);
			// A null ErrorMessage is left out entirely; the reader then leaves the target's
			// ErrorMessage untouched.
			string sVal = obj.ErrorMessage;
			if (sVal != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.String, dest);
				ProtoWriter.WriteString(sVal, dest);
			}
			List<Messages.Responses.Things.Actions.ChangesInSlotsMessage> list;
			SubItemToken token;
			list = obj.ChangesInSlots;
			// Each list element becomes its own length-prefixed field 7, not a packed block. With
			// two slot changes, the stream holds two consecutive field-7 records. A null list
			// writes nothing.
			if (list != null)
			{
				foreach(Messages.Responses.Things.Actions.ChangesInSlotsMessage subObj in list)
				{
					ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
					// The token from StartSubItem must go back to EndSubItem after the element's
					// body is written, so the writer can close the length prefix for that element.
					token = ProtoWriter.StartSubItem(subObj, dest);
					Write(subObj, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
			// The tab changes follow the same per-element pattern as field 7, under field 8, and
			// reuse the same token variable.
			List<Messages.Responses.Things.Actions.ChangesInTabMessage> tabList;
			tabList = obj.ChangesInTab;
			if (tabList != null)
			{
				foreach(Messages.Responses.Things.Actions.ChangesInTabMessage tabObj in tabList)
				{
					ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
					token = ProtoWriter.StartSubItem(tabObj, dest);
					Write(tabObj, dest);
					ProtoWriter.EndSubItem(token, dest);
				}
			}
		}
		/// <summary>
		/// Builds or updates a ThingContextActionResponseMessage. The two list fields append into
		/// any list the target already holds instead of replacing it.
		/// </summary>
		private static Messages.Responses.Things.Actions.ThingContextActionResponseMessage Read(Messages.Responses.Things.Actions.ThingContextActionResponseMessage obj, ProtoReader source)
		{
			int fieldNumber, i32;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch(fieldNumber)
				{
					case 1:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ThingContextActionResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						i32 = source.ReadInt32();
						obj.Id = i32;
						break;
					case 2:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ThingContextActionResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						i32 = source.ReadInt32();
						obj.ButtonId = i32;
						break;
					case 3:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ThingContextActionResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						// Field 3 was written zigzag-encoded, and the hint makes ReadInt32 undo
						// that. Without it, a WindowId of -1, stored as 1, would come back as 1.
						source.Hint(WireType.SignedVariant);
						i32 = source.ReadInt32();
						obj.WindowId = i32;
						break;
					case 4:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ThingContextActionResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						i32 = source.ReadInt32();
						obj.TabId = i32;
						break;
					case 5:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ThingContextActionResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						bool bVal = source.ReadBoolean();
						obj.Success = bVal;
						break;
					case 6:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ThingContextActionResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						string s = source.ReadString();
						// A null from ReadString is not assigned, so the existing ErrorMessage
						// stays.
						if (s != null) obj.ErrorMessage = s;
						break;
					case 7:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ThingContextActionResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						{
							// The current list is reused if present. __val keeps the original
							// reference so the code can later tell whether a new list was created.
							List<Messages.Responses.Things.Actions.ChangesInSlotsMessage> __dest = obj.ChangesInSlots;
							List<Messages.Responses.Things.Actions.ChangesInSlotsMessage> __val = __dest;
							if (__dest==null) __dest = new List<Messages.Responses.Things.Actions.ChangesInSlotsMessage>();
							// The field number is captured so TryReadFieldHeader can keep taking
							// consecutive field-7 headers in this inner loop. It stops, without
							// consuming, at the first header with a different number.
							fieldNumber = source.FieldNumber;
							do {
								SubItemToken token = ProtoReader.StartSubItem(source);
								// Passing null makes the element reader create a new
								// ChangesInSlotsMessage for each entry rather than filling a
								// shared one.
								Messages.Responses.Things.Actions.ChangesInSlotsMessage newItem = Read((Messages.Responses.Things.Actions.ChangesInSlotsMessage)null, source);
								ProtoReader.EndSubItem(token, source);
								__dest.Add(newItem);
							} while (source.TryReadFieldHeader(fieldNumber));
							// The property is only assigned when a new list was created; an
							// existing list has already been appended to in place. A later,
							// non-adjacent run of field 7 enters this case again and appends to
							// the now-assigned list.
							__val = object.ReferenceEquals(__dest, __val) ? null : __dest;
							if (__val != null) obj.ChangesInSlots = __val;
						}
						break;
					case 8:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ThingContextActionResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						{
							// Same accumulate-and-assign pattern as field 7, for the tab changes
							// under field 8.
							List<Messages.Responses.Things.Actions.ChangesInTabMessage> __tabDest = obj.ChangesInTab;
							List<Messages.Responses.Things.Actions.ChangesInTabMessage> __tabVal = __tabDest;
							if (__tabDest==null) __tabDest = new List<Messages.Responses.Things.Actions.ChangesInTabMessage>();
							fieldNumber = source.FieldNumber;
							do {
								SubItemToken tabToken = ProtoReader.StartSubItem(source);
								Messages.Responses.Things.Actions.ChangesInTabMessage newTabItem = Read((Messages.Responses.Things.Actions.ChangesInTabMessage)null, source);
								ProtoReader.EndSubItem(tabToken, source);
								__tabDest.Add(newTabItem);
							} while (source.TryReadFieldHeader(fieldNumber));
							__tabVal = object.ReferenceEquals(__tabDest, __tabVal) ? null : __tabDest;
							if (__tabVal != null) obj.ChangesInTab = __tabVal;
						}
						break;
					default:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ThingContextActionResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
						source.SkipField();
						break;
				}
			}
			if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ThingContextActionResponseMessage(); ProtoReader.NoteObject(__newObj, source); };
			return obj;
		}
		/// <summary>
		/// Writes a ChangesInSlotsMessage. SlotId and IsDressed are always sent. The nullable
		/// integers and the strings are sent only when they hold a value, so a null InventoryId,
		/// for example, produces no bytes at all.
		/// </summary>
		private static void Write(Messages.Responses.Things.Actions.ChangesInSlotsMessage obj, ProtoWriter dest)
		{
			if (object.ReferenceEquals(obj.GetType(), typeof(Messages.Responses.Things.Actions.ChangesInSlotsMessage))) { /* Fine */ } else TypeModel.ThrowUnexpectedSubtype(typeof(Messages.Responses.Things.Actions.ChangesInSlotsMessage), obj.GetType());
			int val;
			val = obj.SlotId;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
			bool bVal = obj.IsDressed;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(bVal, dest);
			int? valI;
			valI = obj.InventoryId;
			if (valI != null)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
				// GetValueOrDefault is reached only after the null check, so it always returns the
				// real value here.
				ProtoWriter.WriteInt32(valI.GetValueOrDefault(), dest);
			}
			valI = obj.ThingId;
			if (valI != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
				ProtoWriter.WriteInt32(valI.GetValueOrDefault(), dest);
			}
			valI = obj.SubType;
			if (valI != null)
			{
				ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
				ProtoWriter.WriteInt32(valI.GetValueOrDefault(), dest);
			}
			valI = obj.Rarity;
			if (valI != null)
			{
				ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
				ProtoWriter.WriteInt32(valI.GetValueOrDefault(), dest);
			}
			string sVal = obj.Skin;
			if (sVal != null)
			{
				ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
				ProtoWriter.WriteString(sVal, dest);
			}
			sVal = obj.Image;
			if (sVal != null)
			{
				ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
				ProtoWriter.WriteString(sVal, dest);
			}
			valI = obj.Level;
			if (valI != null)
			{
				ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
				ProtoWriter.WriteInt32(valI.GetValueOrDefault(), dest);
			}
		}
		/// <summary>
		/// Reads a ChangesInSlotsMessage. Each nullable property receives a value only when its
		/// field is present on the wire; absent fields keep whatever the target already held, which
		/// is null for a new instance.
		/// </summary>
		private static Messages.Responses.Things.Actions.ChangesInSlotsMessage Read(Messages.Responses.Things.Actions.ChangesInSlotsMessage obj, ProtoReader source)
		{
			int fieldNumber, i32;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch(fieldNumber)
				{
					case 1:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInSlotsMessage(); ProtoReader.NoteObject(__newObj, source); };
						i32 = source.ReadInt32();
						obj.SlotId = i32;
						break;
					case 2:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInSlotsMessage(); ProtoReader.NoteObject(__newObj, source); };
						bool bVal = source.ReadBoolean();
						obj.IsDressed = bVal;
						break;
					case 3:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInSlotsMessage(); ProtoReader.NoteObject(__newObj, source); };
						obj.InventoryId = source.ReadInt32();
						break;
					case 4:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInSlotsMessage(); ProtoReader.NoteObject(__newObj, source); };
						obj.ThingId = source.ReadInt32();
						break;
					case 5:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInSlotsMessage(); ProtoReader.NoteObject(__newObj, source); };
						obj.SubType = source.ReadInt32();
						break;
					case 6:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInSlotsMessage(); ProtoReader.NoteObject(__newObj, source); };
						obj.Rarity = source.ReadInt32();
						break;
					case 7:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInSlotsMessage(); ProtoReader.NoteObject(__newObj, source); };
						string s = source.ReadString();
						if (s != null) obj.Skin = s;
						break;
					case 8:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInSlotsMessage(); ProtoReader.NoteObject(__newObj, source); };
						// The variable s is the one declared in case 7, since all switch sections
						// share one scope; it is assigned here before use.
						s = source.ReadString();
						if (s != null) obj.Image = s;
						break;
					case 9:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInSlotsMessage(); ProtoReader.NoteObject(__newObj, source); };
						obj.Level = source.ReadInt32();
						break;
					default:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInSlotsMessage(); ProtoReader.NoteObject(__newObj, source); };
						source.SkipField();
						break;
				}
			}
			if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInSlotsMessage(); ProtoReader.NoteObject(__newObj, source); };
			return obj;
		}
		/// <summary>
		/// Writes a ChangesInTabMessage. Every integer field is written, even when zero, and only
		/// Image is skipped when null.
		/// </summary>
		private static void Write(Messages.Responses.Things.Actions.ChangesInTabMessage obj, ProtoWriter dest)
		{
			if (object.ReferenceEquals(obj.GetType(), typeof(Messages.Responses.Things.Actions.ChangesInTabMessage))) { /* Fine */ } else TypeModel.ThrowUnexpectedSubtype(typeof(Messages.Responses.Things.Actions.ChangesInTabMessage), obj.GetType());
			int val;
			val = obj.Id;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
			val = obj.ThingId;
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
			val = obj.SubType;
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
			string sVal = obj.Image;
			if (sVal != null)
			{
				ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
				ProtoWriter.WriteString(sVal, dest);
			}
			val = obj.Rarity;
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
			val = obj.Quantity;
			ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
			val = obj.CanUseMask;
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
			val = obj.Level;
			ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
		}
		/// <summary>
		/// Reads a ChangesInTabMessage. All integer fields are plain varints, matching the writer
		/// above, so no wire-type hint is needed.
		/// </summary>
		private static Messages.Responses.Things.Actions.ChangesInTabMessage Read(Messages.Responses.Things.Actions.ChangesInTabMessage obj, ProtoReader source)
		{
			int fieldNumber, i32;
			while ((fieldNumber = source.ReadFieldHeader()) > 0)
			{
				switch(fieldNumber)
				{
					case 1:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInTabMessage(); ProtoReader.NoteObject(__newObj, source); };
						i32 = source.ReadInt32();
						obj.Id = i32;
						break;
					case 2:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInTabMessage(); ProtoReader.NoteObject(__newObj, source); };
						i32 = source.ReadInt32();
						obj.ThingId = i32;
						break;
					case 3:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInTabMessage(); ProtoReader.NoteObject(__newObj, source); };
						i32 = source.ReadInt32();
						obj.SubType = i32;
						break;
					case 4:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInTabMessage(); ProtoReader.NoteObject(__newObj, source); };
						string s = source.ReadString();
						if (s != null) obj.Image = s;
						break;
					case 5:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInTabMessage(); ProtoReader.NoteObject(__newObj, source); };
						i32 = source.ReadInt32();
						obj.Rarity = i32;
						break;
					case 6:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInTabMessage(); ProtoReader.NoteObject(__newObj, source); };
						i32 = source.ReadInt32();
						obj.Quantity = i32;
						break;
					case 7:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInTabMessage(); ProtoReader.NoteObject(__newObj, source); };
						i32 = source.ReadInt32();
						obj.CanUseMask = i32;
						break;
					case 8:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInTabMessage(); ProtoReader.NoteObject(__newObj, source); };
						i32 = source.ReadInt32();
						obj.Level = i32;
						break;
					default:
						if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInTabMessage(); ProtoReader.NoteObject(__newObj, source); };
						source.SkipField();
						break;
				}
			}
			if (obj==null) { object __newObj = obj = new Messages.Responses.Things.Actions.ChangesInTabMessage(); ProtoReader.NoteObject(__newObj, source); };
			return obj;
		}
		/// <summary>
		/// Writes a MarketPriceRestrictionMessage: MaxQuantity as field 1 and up to three
		/// UserCashMessage values as fields 2 to 4. Each price is encoded by the UserCashMessage
		/// Write overload inside its own length-prefixed sub-item.
		/// </summary>
		private static void Write(Messages.Responses.Things.Market.MarketPriceRestrictionMessage obj, ProtoWriter dest)
		{
			// The exact-type rule applies here too: a derived instance throws before anything is
			// written.
			if (object.ReferenceEquals(obj.GetType(), typeof(Messages.Responses.Things.Market.MarketPriceRestrictionMessage))) { /* Fine */ } else TypeModel.ThrowUnexpectedSubtype(typeof(Messages.Responses.Things.Market.MarketPriceRestrictionMessage), obj.GetType());
			int val;
			val = obj.MaxQuantity;
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
			ProtoWriter.WriteInt32(val, dest);
			{/*send MinPrice*/
				// Each price sits in its own block so the names subObj and token can be reused. A
				// null price is left out, and the other prices are still written.
				Messages.Common.User.UserCashMessage subObj = obj.MinPrice;
				if (subObj != null)
				{
					ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(subObj, dest);
					Write(subObj, dest);
					ProtoWriter.EndSubItem(token, dest);
				}}
			{/*send CurrentPrice*/
				Messages.Common.User.UserCashMessage subObj = obj.CurrentPrice;
				if (subObj != null)
				{
					ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(subObj, dest);
					Write(subObj, dest);
					ProtoWriter.EndSubItem(token, dest);
				}}
			{/*send MaxPrice*/
				Messages.Common.User.UserCashMessage subObj = obj.MaxPrice;
				if (subObj != null)
				{
					ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
					SubItemToken token = ProtoWriter.StartSubItem(subObj, dest);
					Write(subObj, dest);
					ProtoWriter.EndSubItem(token, dest);
				}}
		}
	}
}

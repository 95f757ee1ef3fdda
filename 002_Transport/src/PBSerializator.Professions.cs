/*
 * Converts several response messages to and from the protobuf wire format through static Read and
 * Write overloads on a protobuf-net TypeModel, each chosen by the static type of its first
 * parameter. Each Write checks the exact runtime type, then emits fields in ascending number,
 * leaving out null strings, empty nullables and null lists, and nests list elements as
 * length-prefixed sub-messages through the element's own Write. Each Read loops over field headers
 * until the current message ends, creates its target on first need, stores known fields by number,
 * skips unknown ones and fills lists by calling the element's Read between StartSubItem and
 * EndSubItem.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PBSerializator
{
    public sealed partial class PBSerializator : TypeModel
    {
        /// <summary>
        /// Fills an inventory wear item from the reader, merging into value when one is passed and
        /// creating a new item otherwise; it never returns null, since the check after the loop
        /// creates an item even for a message with no fields. Fields 1 to 5 and 8 are varint
        /// integers, 6 and 7 are strings. A later occurrence of a field number overwrites an
        /// earlier one, so a stream carrying field 3 twice, as 4 then 9, leaves SlotId at 9.
        /// </summary>
        private static Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem Read(Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem value, ProtoBuf.ProtoReader source)
        {
            int num;
            // ReadFieldHeader returns the field number of the next tag, or 0 at the end of the
            // stream or of the enclosing sub-message set by StartSubItem, so this loop stops
            // exactly at this message's boundary. The tag byte 0x18, for example, is (3 << 3) | 0,
            // field 3 with wire type varint, and lands in case 3.
            while ((num = source.ReadFieldHeader()) > 0)
            {
                int num2;
                switch (num)
                {
                    case 1:
                        {
                            // Every branch repeats this check so the item exists before its first
                            // property store, whatever field arrives first; a caller-supplied
                            // value is kept and only a null one is replaced, which is what lets a
                            // caller merge a second payload into an existing item.
                            if (((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem inventoryWearResponseMessageItem = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem();
                                // Hands the fresh item to the reader's object tracking right after
                                // construction, before any field is stored into it; every creation
                                // site in this file follows the same order.
                                ProtoBuf.ProtoReader.NoteObject((object)inventoryWearResponseMessageItem, source);
                                value = inventoryWearResponseMessageItem;
                            }
                            // ReadInt32 decodes the varint payload; a value such as 300 arrives as
                            // the two bytes 0xAC 0x02 and is stored as 300, while a negative int32
                            // occupies a ten-byte varint on the wire.
                            num2 = source.ReadInt32();
                            value.InventoryId = num2;
                            // continue goes straight back to the loop head for the next tag, so
                            // nothing after the switch runs per field.
                            continue;
                        }
                    case 2:
                        {
                            if (((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem inventoryWearResponseMessageItem2 = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)inventoryWearResponseMessageItem2, source);
                                value = inventoryWearResponseMessageItem2;
                            }
                            num2 = source.ReadInt32();
                            value.ThingId = num2;
                            continue;
                        }
                    case 3:
                        {
                            if (((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem inventoryWearResponseMessageItem3 = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)inventoryWearResponseMessageItem3, source);
                                value = inventoryWearResponseMessageItem3;
                            }
                            num2 = source.ReadInt32();
                            value.SlotId = num2;
                            continue;
                        }
                    case 4:
                        {
                            if (((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem inventoryWearResponseMessageItem4 = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)inventoryWearResponseMessageItem4, source);
                                value = inventoryWearResponseMessageItem4;
                            }
                            num2 = source.ReadInt32();
                            value.Subtype = num2;
                            continue;
                        }
                    case 5:
                        {
                            if (((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem inventoryWearResponseMessageItem5 = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)inventoryWearResponseMessageItem5, source);
                                value = inventoryWearResponseMessageItem5;
                            }
                            num2 = source.ReadInt32();
                            value.Rarity = num2;
                            continue;
                        }
                    case 6:
                        {
                            if (((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem inventoryWearResponseMessageItem6 = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)inventoryWearResponseMessageItem6, source);
                                value = inventoryWearResponseMessageItem6;
                            }
                            // The string is read whole according to its length prefix; the null
                            // guard means only a non-null result replaces Image, so a merge into
                            // an existing item keeps its old Image when no string is produced.
                            string text = source.ReadString();
                            if (text != null)
                            {
                                value.Image = text;
                            }
                            continue;
                        }
                    case 7:
                        {
                            if (((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem inventoryWearResponseMessageItem7 = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)inventoryWearResponseMessageItem7, source);
                                value = inventoryWearResponseMessageItem7;
                            }
                            string text2 = source.ReadString();
                            if (text2 != null)
                            {
                                value.Skin = text2;
                            }
                            continue;
                        }
                    case 8:
                        {
                            if (((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem inventoryWearResponseMessageItem8 = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)inventoryWearResponseMessageItem8, source);
                                value = inventoryWearResponseMessageItem8;
                            }
                            num2 = source.ReadInt32();
                            value.Level = num2;
                            continue;
                        }
                    // Field numbers without a case, for example a field 9, are consumed with
                    // SkipField according to their wire type so the loop stays aligned on the next
                    // tag; the item is still created here so that a message made only of such
                    // fields yields an object rather than null.
                    default:
                        {
                            if (((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem inventoryWearResponseMessageItem9 = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)inventoryWearResponseMessageItem9, source);
                                value = inventoryWearResponseMessageItem9;
                            }
                            source.SkipField();
                            continue;
                        }
                }
            }
            // Reached when the loop ends; if no header at all was read, as with a zero-length
            // sub-message, the item is created here with every property at its constructor
            // defaults, so callers adding it to a list never add null.
            if (((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)(object)value) == null)
            {
                Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem inventoryWearResponseMessageItem10 = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem();
                ProtoBuf.ProtoReader.NoteObject((object)inventoryWearResponseMessageItem10, source);
                value = inventoryWearResponseMessageItem10;
            }
            return (Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)(object)value;
        }

        /// <summary>
        /// Writes a craft result in field order: TryCount as field 1, SuccessCreatedCount as field
        /// 2, then each dialog item as a repeated field 3 sub-message. obj must be non-null,
        /// because GetType is called on it at once. Both counts are written even when zero, so a
        /// result with TryCount 0 still puts the bytes 0x08 0x00 on the wire.
        /// </summary>
        private static void Write(Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage obj, ProtoBuf.ProtoWriter dest)
        {
            // Only the exact class passes: an instance of a derived class fails this equality test
            // and ThrowUnexpectedSubtype, given both types, throws rather than letting only the
            // fields listed here be written.
            if (((object)obj).GetType() != (Type)(object)typeof(Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype((Type)(object)typeof(Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage), ((object)obj).GetType());
            }
            int num = ((Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage)(object)obj).TryCount;
            // The header packs field number and wire type into one varint, (1 << 3) | 0 = 8 here,
            // followed by the value from WriteInt32; renumbering a field means changing the
            // matching case in Read too, or the value ends up in SkipField on the reading side.
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num, dest);
            int num2 = ((Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage)(object)obj).SuccessCreatedCount;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
            List<Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage> dialogItems = ((Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage)(object)obj).DialogItems;
            // A null list writes nothing for field 3 and the method ends; the early return skips
            // nothing only because the list is the last field, so any field added after it must be
            // written before this check. A reader then sees no field 3 and leaves DialogItems as
            // its target already had it.
            if (dialogItems == null)
            {
                return;
            }
            List<Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage> list = dialogItems;
            // Each element is written as its own field 3 entry, in list order, the non-packed
            // repeated layout that Read consumes with its TryReadFieldHeader loop; an empty list
            // writes nothing, exactly like a null one.
            using (List<Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage current = enumerator.Current;
                    // Wire type String means length-delimited: the tag is (3 << 3) | 2 = 26, and
                    // the StartSubItem and EndSubItem pair around the nested Write lets the length
                    // prefix be set to the element's encoded size.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)current, dest);
                    // Overload resolution on the static type of current picks the dialog item's
                    // Write, which applies its own exact-type check; the token returned by
                    // StartSubItem must be passed back to EndSubItem so start and end pair up
                    // correctly for nested items.
                    Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads a craft result, merging into value when one is given. Fields 1 and 2 are the two
        /// counts, field 3 entries are dialog items gathered into DialogItems, and other fields are
        /// skipped. The result is never null: an empty message still produces a new object at the
        /// end.
        /// </summary>
        private static Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage Read(Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage value, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                int num2;
                switch (num)
                {
                    case 1:
                        {
                            if (((Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage craftResultDialogResponseMessage = new Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)craftResultDialogResponseMessage, source);
                                value = craftResultDialogResponseMessage;
                            }
                            num2 = source.ReadInt32();
                            value.TryCount = num2;
                            continue;
                        }
                    case 2:
                        {
                            if (((Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage craftResultDialogResponseMessage2 = new Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)craftResultDialogResponseMessage2, source);
                                value = craftResultDialogResponseMessage2;
                            }
                            num2 = source.ReadInt32();
                            value.SuccessCreatedCount = num2;
                            continue;
                        }
                    case 3:
                        {
                            if (((Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage craftResultDialogResponseMessage3 = new Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)craftResultDialogResponseMessage3, source);
                                value = craftResultDialogResponseMessage3;
                            }
                            // An existing DialogItems list is reused so merged reads append to it;
                            // list2 keeps the original reference so the step after the loop can
                            // tell whether a new list was created.
                            List<Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage> list = value.DialogItems;
                            List<Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage> list2 = list;
                            if (list == null)
                            {
                                list = new List<Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage>();
                            }
                            // The field number is captured before the loop so TryReadFieldHeader
                            // continues only while the next tag repeats the same number, 3 here.
                            num2 = source.FieldNumber;
                            // A do-while is needed because the first entry's header was already
                            // consumed by ReadFieldHeader. StartSubItem reads the length prefix
                            // and limits the reader to that many bytes, so the nested Read stops
                            // at the element's end; EndSubItem then restores the outer limit.
                            // TryReadFieldHeader consumes the next header only when it carries
                            // field 3, so a run of consecutive entries is read in one pass and any
                            // other tag is left for the outer loop.
                            do
                            {
                                List<Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage> list3 = list;
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Passing null makes each entry a separate new dialog item rather
                                // than a merge into a previous one.
                                Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage dialogDescriptionItemMessage = Read((Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage)(object)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                list3.Add(dialogDescriptionItemMessage);
                            }
                            while (source.TryReadFieldHeader(num2));
                            // If list2 still refers to the same object as list, the elements were
                            // appended in place to the existing DialogItems and nothing is
                            // reassigned; only a newly created list is stored. Example: with
                            // DialogItems null and three field 3 entries, a new list of three is
                            // assigned; with DialogItems already holding two, the same list grows
                            // to five. Field 3 entries separated by another field re-enter this
                            // case and append to the list stored on the first pass.
                            list2 = (((object)list2 == (object)list) ? null : list);
                            if (list2 != null)
                            {
                                value.DialogItems = list2;
                            }
                            continue;
                        }
                    default:
                        {
                            if (((Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage craftResultDialogResponseMessage4 = new Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)craftResultDialogResponseMessage4, source);
                                value = craftResultDialogResponseMessage4;
                            }
                            source.SkipField();
                            continue;
                        }
                }
            }
            if (((Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage)(object)value) == null)
            {
                Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage craftResultDialogResponseMessage5 = new Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage();
                ProtoBuf.ProtoReader.NoteObject((object)craftResultDialogResponseMessage5, source);
                value = craftResultDialogResponseMessage5;
            }
            return (Transport.Messages.Responses.User.Professions.CraftResultDialogResponseMessage)(object)value;
        }

        /// <summary>
        /// Writes a profession list as nothing but repeated field 1 sub-messages, one per item,
        /// each through the item's Write. An object with a null or empty Items list writes zero
        /// bytes, which Read turns back into a new object.
        /// </summary>
        private static void Write(Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != (Type)(object)typeof(Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype((Type)(object)typeof(Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage), ((object)obj).GetType());
            }
            List<Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem> items = ((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage)(object)obj).Items;
            // With no other fields in this message, returning here on null skips nothing else; obj
            // itself must be non-null for the GetType check above.
            if (items == null)
            {
                return;
            }
            List<Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem> list = items;
            using (List<Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem current = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)current, dest);
                    Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads a profession list: field 1 entries become UserProfessionListResponseMessageItem
        /// objects appended to Items, every other field is skipped, and the method never returns
        /// null.
        /// </summary>
        private static Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage Read(Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage value, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage userProfessionListResponseMessage = new Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)userProfessionListResponseMessage, source);
                                value = userProfessionListResponseMessage;
                            }
                            List<Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem> list = value.Items;
                            List<Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem> list2 = list;
                            if (list == null)
                            {
                                list = new List<Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem>();
                            }
                            // Same run-reading scheme as the craft result's dialog items: the
                            // captured number, here 1, limits the do-while to consecutive field 1
                            // tags, and the body runs at least once for the entry whose header the
                            // outer loop already read.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                List<Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem> list3 = list;
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem userProfessionListResponseMessageItem = Read((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                list3.Add(userProfessionListResponseMessageItem);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // Reassigns Items only when a new list was made; reading two entries
                            // into an object whose Items is null stores a new two-element list,
                            // while an existing list just grows in place and stays the same
                            // object.
                            list2 = (((object)list2 == (object)list) ? null : list);
                            if (list2 != null)
                            {
                                value.Items = list2;
                            }
                            continue;
                        }
                    default:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage userProfessionListResponseMessage2 = new Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)userProfessionListResponseMessage2, source);
                                value = userProfessionListResponseMessage2;
                            }
                            source.SkipField();
                            continue;
                        }
                }
            }
            if (((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage)(object)value) == null)
            {
                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage userProfessionListResponseMessage3 = new Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage();
                ProtoBuf.ProtoReader.NoteObject((object)userProfessionListResponseMessage3, source);
                value = userProfessionListResponseMessage3;
            }
            return (Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessage)(object)value;
        }

        /// <summary>
        /// Writes a profession entry: five varint integers as fields 1 to 5, the optional
        /// CurrentValue as field 6, then each LevelRanges element as a field 7 sub-message. The
        /// integers are written even when zero; fields 6 and 7 are left out when there is nothing
        /// to write.
        /// </summary>
        private static void Write(Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != (Type)(object)typeof(Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype((Type)(object)typeof(Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem), ((object)obj).GetType());
            }
            int num = ((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)obj).SelectorButton;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num, dest);
            int num2 = ((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)obj).ProfessionId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
            int num3 = ((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)obj).ProfessionGroup;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
            int num4 = ((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)obj).CurrentLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
            int num5 = ((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)obj).MaxLevel;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
            double? currentValue = ((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)obj).CurrentValue;
            // A null CurrentValue writes no field 6 at all, which keeps absence apart from 0.0; a
            // reader that sees no field 6 leaves its own CurrentValue untouched.
            if (currentValue.HasValue)
            {
                double value = currentValue.GetValueOrDefault();
                // Fixed64 writes the double as eight little-endian bytes after the tag (6 << 3) |
                // 1 = 49; ReadDouble on the reading side decodes the same eight bytes.
                ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Fixed64, dest);
                ProtoBuf.ProtoWriter.WriteDouble(value, dest);
            }
            List<Transport.Messages.Common.List.ThreeIntMessage> levelRanges = ((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)obj).LevelRanges;
            // Null LevelRanges ends the method; as the last field written this skips nothing, but
            // any field placed after field 7 would have to be written before this return.
            if (levelRanges == null)
            {
                return;
            }
            List<Transport.Messages.Common.List.ThreeIntMessage> list = levelRanges;
            using (List<Transport.Messages.Common.List.ThreeIntMessage>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Transport.Messages.Common.List.ThreeIntMessage current = enumerator.Current;
                    // Each range is a length-delimited field 7 entry with tag (7 << 3) | 2 = 58,
                    // written through the ThreeIntMessage overload of Write chosen by the
                    // element's static type.
                    ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)current, dest);
                    Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads a profession entry, merging into value when given: fields 1 to 5 are integers, 6 a
        /// double, 7 repeated level ranges, and anything else is skipped. It never returns null.
        /// </summary>
        private static Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem Read(Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem value, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                int num2;
                switch (num)
                {
                    // The default label sits first, but C# switch matching does not depend on
                    // label order: only field numbers other than 1 to 7, such as 8, reach it, and
                    // 0 never does because the loop condition ends on it.
                    default:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem userProfessionListResponseMessageItem = new Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)userProfessionListResponseMessageItem, source);
                                value = userProfessionListResponseMessageItem;
                            }
                            source.SkipField();
                            continue;
                        }
                    case 1:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem userProfessionListResponseMessageItem2 = new Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)userProfessionListResponseMessageItem2, source);
                                value = userProfessionListResponseMessageItem2;
                            }
                            num2 = source.ReadInt32();
                            value.SelectorButton = num2;
                            continue;
                        }
                    case 2:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem userProfessionListResponseMessageItem3 = new Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)userProfessionListResponseMessageItem3, source);
                                value = userProfessionListResponseMessageItem3;
                            }
                            num2 = source.ReadInt32();
                            value.ProfessionId = num2;
                            continue;
                        }
                    case 3:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem userProfessionListResponseMessageItem4 = new Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)userProfessionListResponseMessageItem4, source);
                                value = userProfessionListResponseMessageItem4;
                            }
                            num2 = source.ReadInt32();
                            value.ProfessionGroup = num2;
                            continue;
                        }
                    case 4:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem userProfessionListResponseMessageItem5 = new Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)userProfessionListResponseMessageItem5, source);
                                value = userProfessionListResponseMessageItem5;
                            }
                            num2 = source.ReadInt32();
                            value.CurrentLevel = num2;
                            continue;
                        }
                    case 5:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem userProfessionListResponseMessageItem6 = new Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)userProfessionListResponseMessageItem6, source);
                                value = userProfessionListResponseMessageItem6;
                            }
                            num2 = source.ReadInt32();
                            value.MaxLevel = num2;
                            continue;
                        }
                    case 6:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem userProfessionListResponseMessageItem7 = new Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)userProfessionListResponseMessageItem7, source);
                                value = userProfessionListResponseMessageItem7;
                            }
                            // Any field 6 occurrence gives CurrentValue a value, including 0.0, so
                            // after a read into a fresh object HasValue reports whether the sender
                            // wrote the field at all.
                            double? num3 = value.CurrentValue = source.ReadDouble();
                            continue;
                        }
                    case 7:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem userProfessionListResponseMessageItem8 = new Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem();
                                ProtoBuf.ProtoReader.NoteObject((object)userProfessionListResponseMessageItem8, source);
                                value = userProfessionListResponseMessageItem8;
                            }
                            // An existing LevelRanges is reused and appended to; a new list is
                            // created only when the property is null.
                            List<Transport.Messages.Common.List.ThreeIntMessage> list = value.LevelRanges;
                            List<Transport.Messages.Common.List.ThreeIntMessage> list2 = list;
                            if (list == null)
                            {
                                list = new List<Transport.Messages.Common.List.ThreeIntMessage>();
                            }
                            num2 = source.FieldNumber;
                            do
                            {
                                List<Transport.Messages.Common.List.ThreeIntMessage> list3 = list;
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                // Each range is read into a new ThreeIntMessage inside the
                                // sub-item bounds, so the nested read stops at that entry's length
                                // before the next field 7 header is tried.
                                Transport.Messages.Common.List.ThreeIntMessage threeIntMessage = Read((Transport.Messages.Common.List.ThreeIntMessage)(object)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                list3.Add(threeIntMessage);
                            }
                            while (source.TryReadFieldHeader(num2));
                            // The same reference test as the other lists: reassigning LevelRanges
                            // only for a new list keeps a caller's existing list object in place,
                            // so code holding that reference sees the appended ranges.
                            list2 = (((object)list2 == (object)list) ? null : list);
                            if (list2 != null)
                            {
                                value.LevelRanges = list2;
                            }
                            continue;
                        }
                }
            }
            if (((Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)value) == null)
            {
                Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem userProfessionListResponseMessageItem9 = new Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem();
                ProtoBuf.ProtoReader.NoteObject((object)userProfessionListResponseMessageItem9, source);
                value = userProfessionListResponseMessageItem9;
            }
            return (Transport.Messages.Responses.User.Professions.UserProfessionListResponseMessageItem)(object)value;
        }

        /// <summary>
        /// Writes a profession study result: AbilityId as field 1 and Success as field 2 are always
        /// written, Message as field 3 only when non-null, and NewLevel as field 4 only when it has
        /// a value.
        /// </summary>
        private static void Write(Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != (Type)(object)typeof(Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype((Type)(object)typeof(Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage), ((object)obj).GetType());
            }
            int num = ((Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage)(object)obj).AbilityId;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(num, dest);
            bool success = ((Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage)(object)obj).Success;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            // WriteBoolean emits the varint 1 for true and 0 for false, so a false Success still
            // takes two bytes, the tag 0x10 then 0x00.
            ProtoBuf.ProtoWriter.WriteBoolean(success, dest);
            string text = ((Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage)(object)obj).Message;
            // A null Message is left out rather than written, so the reader keeps whatever Message
            // its target already holds.
            if (text != null)
            {
                ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
                ProtoBuf.ProtoWriter.WriteString(text, dest);
            }
            int? newLevel = ((Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage)(object)obj).NewLevel;
            // Only a present NewLevel is written, so 0 and null stay distinct on the wire:
            // NewLevel 0 becomes tag 0x20 followed by 0x00, while null becomes nothing.
            if (newLevel.HasValue)
            {
                int value = newLevel.GetValueOrDefault();
                ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
                ProtoBuf.ProtoWriter.WriteInt32(value, dest);
            }
        }

        /// <summary>
        /// Reads a profession study result, merging into value when one is given; unknown fields
        /// are skipped and the method never returns null.
        /// </summary>
        private static Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage Read(Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage value, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage userStudyProfessionResponseMessage = new Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)userStudyProfessionResponseMessage, source);
                                value = userStudyProfessionResponseMessage;
                            }
                            int num2 = source.ReadInt32();
                            value.AbilityId = num2;
                            continue;
                        }
                    case 2:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage userStudyProfessionResponseMessage2 = new Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)userStudyProfessionResponseMessage2, source);
                                value = userStudyProfessionResponseMessage2;
                            }
                            // ReadBoolean decodes the varint written for field 2, where the writer
                            // emits 0 for false and 1 for true.
                            bool success = source.ReadBoolean();
                            value.Success = success;
                            continue;
                        }
                    case 3:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage userStudyProfessionResponseMessage3 = new Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)userStudyProfessionResponseMessage3, source);
                                value = userStudyProfessionResponseMessage3;
                            }
                            string text = source.ReadString();
                            // Only a non-null string replaces Message, in line with the writer,
                            // which leaves field 3 out when Message is null.
                            if (text != null)
                            {
                                value.Message = text;
                            }
                            continue;
                        }
                    case 4:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage userStudyProfessionResponseMessage4 = new Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)userStudyProfessionResponseMessage4, source);
                                value = userStudyProfessionResponseMessage4;
                            }
                            // The int read is lifted to int?, so any field 4 on the wire, even 0,
                            // leaves NewLevel with a value, while its absence leaves NewLevel as
                            // it was.
                            int? num3 = value.NewLevel = source.ReadInt32();
                            continue;
                        }
                    default:
                        {
                            if (((Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage userStudyProfessionResponseMessage5 = new Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)userStudyProfessionResponseMessage5, source);
                                value = userStudyProfessionResponseMessage5;
                            }
                            source.SkipField();
                            continue;
                        }
                }
            }
            // A zero-length message reaches here with value still null when the caller passed
            // null, and gets a new result object with constructor defaults.
            if (((Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage)(object)value) == null)
            {
                Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage userStudyProfessionResponseMessage6 = new Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage();
                ProtoBuf.ProtoReader.NoteObject((object)userStudyProfessionResponseMessage6, source);
                value = userStudyProfessionResponseMessage6;
            }
            return (Transport.Messages.Responses.User.Professions.UserStudyProfessionResponseMessage)(object)value;
        }

        /// <summary>
        /// Writes a spellbook as repeated field 1 sub-messages, one per entry in Spells, each
        /// through the spellbook item's Write; obj must be non-null and of exactly this class.
        /// </summary>
        private static void Write(Transport.Messages.Responses.User.SpellbookResponseMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != (Type)(object)typeof(Transport.Messages.Responses.User.SpellbookResponseMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype((Type)(object)typeof(Transport.Messages.Responses.User.SpellbookResponseMessage), ((object)obj).GetType());
            }
            List<Transport.Messages.Responses.User.SpellbookResponseItemMessage> spells = ((Transport.Messages.Responses.User.SpellbookResponseMessage)(object)obj).Spells;
            // Null Spells writes nothing, and, as with an empty list, the reader then sees a
            // message without field 1.
            if (spells == null)
            {
                return;
            }
            List<Transport.Messages.Responses.User.SpellbookResponseItemMessage> list = spells;
            using (List<Transport.Messages.Responses.User.SpellbookResponseItemMessage>.Enumerator enumerator = list.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    Transport.Messages.Responses.User.SpellbookResponseItemMessage current = enumerator.Current;
                    ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem((object)current, dest);
                    Write(current, dest);
                    ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                }
            }
        }

        /// <summary>
        /// Reads a spellbook: field 1 entries become SpellbookResponseItemMessage objects appended
        /// to Spells, other fields are skipped, and a new object is returned when value is null,
        /// even for zero bytes of input.
        /// </summary>
        private static Transport.Messages.Responses.User.SpellbookResponseMessage Read(Transport.Messages.Responses.User.SpellbookResponseMessage value, ProtoBuf.ProtoReader source)
        {
            int num;
            while ((num = source.ReadFieldHeader()) > 0)
            {
                switch (num)
                {
                    case 1:
                        {
                            if (((Transport.Messages.Responses.User.SpellbookResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.SpellbookResponseMessage spellbookResponseMessage = new Transport.Messages.Responses.User.SpellbookResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)spellbookResponseMessage, source);
                                value = spellbookResponseMessage;
                            }
                            List<Transport.Messages.Responses.User.SpellbookResponseItemMessage> list = value.Spells;
                            List<Transport.Messages.Responses.User.SpellbookResponseItemMessage> list2 = list;
                            if (list == null)
                            {
                                list = new List<Transport.Messages.Responses.User.SpellbookResponseItemMessage>();
                            }
                            // Captures 1 so the do-while consumes only consecutive field 1
                            // entries, each read through the Read overload for
                            // SpellbookResponseItemMessage between StartSubItem and EndSubItem.
                            int fieldNumber = source.FieldNumber;
                            do
                            {
                                List<Transport.Messages.Responses.User.SpellbookResponseItemMessage> list3 = list;
                                ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(source);
                                Transport.Messages.Responses.User.SpellbookResponseItemMessage spellbookResponseItemMessage = Read((Transport.Messages.Responses.User.SpellbookResponseItemMessage)(object)null, source);
                                ProtoBuf.ProtoReader.EndSubItem(token, source);
                                list3.Add(spellbookResponseItemMessage);
                            }
                            while (source.TryReadFieldHeader(fieldNumber));
                            // A new list is stored in Spells, while an existing one has already
                            // been appended to and stays assigned as it is. Example: Spells null
                            // and four entries read, so Spells becomes a new four-element list.
                            list2 = (((object)list2 == (object)list) ? null : list);
                            if (list2 != null)
                            {
                                value.Spells = list2;
                            }
                            continue;
                        }
                    default:
                        {
                            if (((Transport.Messages.Responses.User.SpellbookResponseMessage)(object)value) == null)
                            {
                                Transport.Messages.Responses.User.SpellbookResponseMessage spellbookResponseMessage2 = new Transport.Messages.Responses.User.SpellbookResponseMessage();
                                ProtoBuf.ProtoReader.NoteObject((object)spellbookResponseMessage2, source);
                                value = spellbookResponseMessage2;
                            }
                            source.SkipField();
                            continue;
                        }
                }
            }
            if (((Transport.Messages.Responses.User.SpellbookResponseMessage)(object)value) == null)
            {
                Transport.Messages.Responses.User.SpellbookResponseMessage spellbookResponseMessage3 = new Transport.Messages.Responses.User.SpellbookResponseMessage();
                ProtoBuf.ProtoReader.NoteObject((object)spellbookResponseMessage3, source);
                value = spellbookResponseMessage3;
            }
            return (Transport.Messages.Responses.User.SpellbookResponseMessage)(object)value;
        }

        /// <summary>
        /// Writes one spell entry as seven varint integers, fields 1 to 7 in order, each written
        /// even when zero; with no optional or nested fields here, the encoded size depends only on
        /// the seven values.
        /// </summary>
        private static void Write(Transport.Messages.Responses.User.SpellbookResponseItemMessage obj, ProtoBuf.ProtoWriter dest)
        {
            if (((object)obj).GetType() != (Type)(object)typeof(Transport.Messages.Responses.User.SpellbookResponseItemMessage))
            {
                ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype((Type)(object)typeof(Transport.Messages.Responses.User.SpellbookResponseItemMessage), ((object)obj).GetType());
            }
            // The wire carries only field numbers, not names, so Id through Probability must keep
            // the numbers 1 to 7 that the SpellbookResponseItemMessage Read overload expects.
            int id = ((Transport.Messages.Responses.User.SpellbookResponseItemMessage)(object)obj).Id;
            ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(id, dest);
            int side = ((Transport.Messages.Responses.User.SpellbookResponseItemMessage)(object)obj).Side;
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(side, dest);
            int phase = ((Transport.Messages.Responses.User.SpellbookResponseItemMessage)(object)obj).Phase;
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(phase, dest);
            int target = ((Transport.Messages.Responses.User.SpellbookResponseItemMessage)(object)obj).Target;
            ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(target, dest);
            int targetCondition = ((Transport.Messages.Responses.User.SpellbookResponseItemMessage)(object)obj).TargetCondition;
            ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(targetCondition, dest);
            int manaCost = ((Transport.Messages.Responses.User.SpellbookResponseItemMessage)(object)obj).ManaCost;
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(manaCost, dest);
            // Probability is written as a plain int32 varint like the others, so a value such as
            // 150 takes two bytes, 0x96 0x01, after the tag 0x38.
            int probability = ((Transport.Messages.Responses.User.SpellbookResponseItemMessage)(object)obj).Probability;
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, dest);
            ProtoBuf.ProtoWriter.WriteInt32(probability, dest);
        }
    }
}

/*
 * Converts enchantment, user-info and inventory-wear messages to and from the protobuf wire
 * format, driving protobuf-net's ProtoReader and ProtoWriter one field at a time inside a
 * TypeModel. Each Write overload first rejects derived types, then emits fields in ascending
 * number order, skipping null strings, null nullable ints and null lists. Each Read overload loops
 * over field headers until the reader reports none, creates its target object on demand and skips
 * unknown field numbers. Nested messages work by recursion: a list field wraps every element in
 * StartSubItem/EndSubItem and calls the Read or Write overload for the element type, so paired
 * overloads must keep the same field numbers and wire types.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using ProtoBuf;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
    /// <summary>
    /// Decodes an EnchantmentHintItem, merging into instance when one is passed. With null, the
    /// object is created at the first field seen, or at the end if the message is empty, so the
    /// result is never null. Fields 1, 2 and 3 map to Id, Actions and Times, and any other number
    /// is skipped, so input with extra fields still decodes.
    /// </summary>
    private static global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem Read(global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem instance, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
        // loop; positive values are field numbers to dispatch on.
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    // NoteObject registers the new object with the reader before its fields are
                    // filled; every case below repeats this pattern so that whichever field
                    // arrives first creates the object.
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem(); ProtoReader.NoteObject(instance, reader);}
                    instance.Id = reader.ReadInt32();
                    break;
                case 2:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem(); ProtoReader.NoteObject(instance, reader);}
                    // Repeated field: items are appended to any list the instance already holds,
                    // so merging into an existing object extends its Actions rather than replacing
                    // them.
                    var instance__included_Actions = instance.Actions;
                    var __Actions = instance__included_Actions;
                    if (__Actions == null) __Actions = new List<Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction>();
                    // The field number is captured so the loop below can keep consuming
                    // consecutive entries that carry this same number without going back through
                    // the switch.
                    var __Actions_fieldNumber = reader.FieldNumber;
                    do
                    {
                        // Each action is a length-delimited sub-message. The token limits reading
                        // to its bytes, so the nested Read stops at the item's end, and EndSubItem
                        // checks that they were consumed and restores the outer limit.
                        var ____Actions_includedItemTok = ProtoReader.StartSubItem(reader);
                        // Passing null makes the element Read build a fresh EnchantmentHintAction
                        // for every entry instead of overwriting a shared one.
                        var __Actions_item = Read((Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction)null, reader);
                        ProtoReader.EndSubItem(____Actions_includedItemTok, reader);
                        __Actions.Add(__Actions_item);
                    } while (reader.TryReadFieldHeader(__Actions_fieldNumber));
                    // The setter is called only when a new list was created here; if the instance
                    // already owned the list, it was filled in place and needs no reassignment.
                    instance__included_Actions = __Actions == instance__included_Actions ? null : __Actions;
                    if (instance__included_Actions != null) instance.Actions = instance__included_Actions;
                    break;
                case 3:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem(); ProtoReader.NoteObject(instance, reader);}
                    var __included_times = instance.Times;
                    var __times = __included_times;
                    if (__times == null) __times = new List<long>();
                    // Times accepts both encodings of a repeated int64. Unpacked gives each value
                    // its own varint header; packed, signalled by wire type String, holds all
                    // values in one length-prefixed block. Example: Times [5, 300] packed is tag
                    // 26, length 3, then bytes 5, 172, 2; unpacked it is 24, 5, 24, 172, 2.
                    if (reader.WireType != ProtoBuf.WireType.String)
                    {
                        // Unpacked path: read the value under the current header, then keep going
                        // while the next header repeats field 3.
                        var __times_fieldNumber = reader.FieldNumber;
                        do {
                            __times.Add(reader.ReadInt64());
                        } while (reader.TryReadFieldHeader(__times_fieldNumber));
                    }
                    else
                    {
                        var ____times_includedItemTok = ProtoReader.StartSubItem(reader);
                        // HasSubValue reports whether varint data remains inside the packed block.
                        // An empty block adds nothing, but Times is still set to an empty list if
                        // the list was newly created.
                        while (ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                        {
                            __times.Add(reader.ReadInt64());
                        }
                        ProtoReader.EndSubItem(____times_includedItemTok, reader);
                    }
                    // Same rule as for Actions: only a list created in this call is assigned back
                    // to the property.
                    __included_times = __times == __included_times ? null : __times;
                    if (__included_times != null) instance.Times = __included_times;
                    break;
                default:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem(); ProtoReader.NoteObject(instance, reader);}
                    // Unknown field numbers are skipped according to their wire type, so the
                    // remaining fields of the message still decode.
                    reader.SkipField();
                    break;
            }
        // An empty message never enters the switch, so the object is created here to guarantee a
        // non-null result.
        if (instance == null) {instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem(); ProtoReader.NoteObject(instance, reader);}
        return instance;
    }

    /// <summary>
    /// Encodes an EnchantmentHintAction as field 1 Id, field 2 Value and field 3 Percent, the
    /// layout its Read overload expects. Id and Percent are written even when zero or false, so
    /// they always cost a header byte and a value byte on the wire.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction instance, global::ProtoBuf.ProtoWriter writer)
    {
        // Only the exact type is accepted; for a subclass instance ThrowUnexpectedSubtype throws,
        // since this layout has no entries for subtypes.
        if (instance.GetType() != typeof(global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction), instance.GetType());

        int id = instance.Id;
        // WriteFieldHeader(1, Variant) emits tag byte 8, which is field number 1 shifted left
        // three bits with wire type 0.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(id, writer);
        // Value is nullable: when it holds no value, field 2 is left out entirely, and the reader
        // then does not touch Value at all.
        if (instance.Value != null)
        {
            var nullValue__included_Value = (int)(instance.Value);
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
            ProtoWriter.WriteInt32(nullValue__included_Value, writer);
        }
        bool percent = instance.Percent;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(percent, writer);
    }

    /// <summary>
    /// Decodes an EnchantmentHintAction. The EnchantmentHintItem reader calls it with null for each
    /// list entry, inside a sub-item whose end stops this loop.
    /// </summary>
    private static global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction Read(global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction instance, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction(); ProtoReader.NoteObject(instance, reader);}
                    instance.Id = reader.ReadInt32();
                    break;
                case 2:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction(); ProtoReader.NoteObject(instance, reader);}
                    // Any field 2 present on the wire, even with value 0, makes Value non-null.
                    // This matches the writer, which omits the field only when Value is null.
                    var instance__included_Value__included = reader.ReadInt32();
                    instance.Value = instance__included_Value__included;
                    break;
                case 3:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction(); ProtoReader.NoteObject(instance, reader);}
                    instance.Percent = reader.ReadBoolean();
                    break;
                default:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction(); ProtoReader.NoteObject(instance, reader);}
                    reader.SkipField();
                    break;
            }
        // An empty action message still yields an object whose fields keep their constructor
        // defaults.
        if (instance == null) {instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction(); ProtoReader.NoteObject(instance, reader);}
        return instance;
    }

    /// <summary>
    /// Encodes EnchantmentData as field 1 Id, field 2 Add and field 3 Frame, all varints written
    /// unconditionally. Example: Id 7, Add true and Frame 0 give the bytes 8, 7, 16, 1, 24, 0.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.User.Enchantments.EnchantmentData instance, global::ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Transport.Messages.Responses.User.Enchantments.EnchantmentData)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.User.Enchantments.EnchantmentData), instance.GetType());

        int id = instance.Id;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(id, writer);
        bool add = instance.Add;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(add, writer);
        int frame = instance.Frame;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(frame, writer);
    }

    /// <summary>
    /// Mirror of the writer above. Fields missing from the bytes keep whatever value the object
    /// already has, which for a fresh object is its default.
    /// </summary>
    private static global::Transport.Messages.Responses.User.Enchantments.EnchantmentData Read(global::Transport.Messages.Responses.User.Enchantments.EnchantmentData instance, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentData(); ProtoReader.NoteObject(instance, reader);}
                    instance.Id = reader.ReadInt32();
                    break;
                case 2:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentData(); ProtoReader.NoteObject(instance, reader);}
                    instance.Add = reader.ReadBoolean();
                    break;
                case 3:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentData(); ProtoReader.NoteObject(instance, reader);}
                    instance.Frame = reader.ReadInt32();
                    break;
                default:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentData(); ProtoReader.NoteObject(instance, reader);}
                    reader.SkipField();
                    break;
            }
        if (instance == null) {instance = new Transport.Messages.Responses.User.Enchantments.EnchantmentData(); ProtoReader.NoteObject(instance, reader);}
        return instance;
    }

    /// <summary>
    /// Writes each entry of Enchantments as its own field 1, each one a length-prefixed
    /// EnchantmentData. A null list and an empty list produce the same empty output, so the reader
    /// cannot tell them apart.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.User.Enchantments.RefreshEnchantmentsPanelResponseMessage instance, global::ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Transport.Messages.Responses.User.Enchantments.RefreshEnchantmentsPanelResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.User.Enchantments.RefreshEnchantmentsPanelResponseMessage), instance.GetType());

        // The list is read once into a local, so the null check and the loop work on the same
        // reference.
        var nullValue__included_Enchantments = instance.Enchantments;
              if(nullValue__included_Enchantments!=null){var fieldiex__included_Enchantments = nullValue__included_Enchantments;
        foreach(var fieldItem__included_Enchantments in fieldiex__included_Enchantments){
            // Wire type String marks the length-delimited encoding used for nested messages; for
            // field 1 the tag byte is 10.
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        // StartSubItem reserves room for the length prefix, and EndSubItem fills it in once the
        // nested Write has emitted the element's bytes.
        var token__included_Enchantments = ProtoWriter.StartSubItem(fieldItem__included_Enchantments, writer);
        Write(fieldItem__included_Enchantments, writer);
        ProtoWriter.EndSubItem(token__included_Enchantments, writer);
        }}
    }

    /// <summary>
    /// Collects every field 1 entry into Enchantments. Entries separated by other fields still land
    /// in the same list, because each new run starts again from instance.Enchantments, which the
    /// previous run has already set.
    /// </summary>
    private static global::Transport.Messages.Responses.User.Enchantments.RefreshEnchantmentsPanelResponseMessage Read(global::Transport.Messages.Responses.User.Enchantments.RefreshEnchantmentsPanelResponseMessage instance, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.RefreshEnchantmentsPanelResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    var instance__included_Enchantments = instance.Enchantments;
                    var __Enchantments = instance__included_Enchantments;
                    if (__Enchantments == null) __Enchantments = new List<Transport.Messages.Responses.User.Enchantments.EnchantmentData>();
                    // The number is kept so that back-to-back entries of field 1 are read in one
                    // pass through this case.
                    var __Enchantments_fieldNumber = reader.FieldNumber;
                    do
                    {
                        var ____Enchantments_includedItemTok = ProtoReader.StartSubItem(reader);
                        var __Enchantments_item = Read((Transport.Messages.Responses.User.Enchantments.EnchantmentData)null, reader);
                        ProtoReader.EndSubItem(____Enchantments_includedItemTok, reader);
                        __Enchantments.Add(__Enchantments_item);
                    } while (reader.TryReadFieldHeader(__Enchantments_fieldNumber));
                    instance__included_Enchantments = __Enchantments == instance__included_Enchantments ? null : __Enchantments;
                    if (instance__included_Enchantments != null) instance.Enchantments = instance__included_Enchantments;
                    break;
                default:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Enchantments.RefreshEnchantmentsPanelResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    reader.SkipField();
                    break;
            }
        if (instance == null) {instance = new Transport.Messages.Responses.User.Enchantments.RefreshEnchantmentsPanelResponseMessage(); ProtoReader.NoteObject(instance, reader);}
        return instance;
    }

    /// <summary>
    /// Encodes user info as eleven fields. The ints UserId, Level, Race, Gender, ClassId and Rank
    /// are written unconditionally. The strings Login, Avatar and ClanIcon and the nullable
    /// ClanIconCode are written only when non-null. Slots is written as repeated field 11 of nested
    /// InventorySlotMessage entries.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage instance, global::ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage), instance.GetType());

        int userId = instance.UserId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(userId, writer);
        var nullValue__included_Login = instance.Login;
              // A null Login is omitted rather than written as an empty string, so on reading
              // Login is left as the target object holds it.
              if(nullValue__included_Login!=null){var nonNullValue__included_Login = (string)(nullValue__included_Login);
            ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
            ProtoWriter.WriteString(nonNullValue__included_Login, writer);}
        int level = instance.Level;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(level, writer);
        var nullValue__included_Avatar = instance.Avatar;
              if(nullValue__included_Avatar!=null){var nonNullValue__included_Avatar = (string)(nullValue__included_Avatar);
            ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
            ProtoWriter.WriteString(nonNullValue__included_Avatar, writer);}
        int race = instance.Race;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(race, writer);
        int gender = instance.Gender;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(gender, writer);
        int classId = instance.ClassId;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(classId, writer);
        int rank = instance.Rank;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(rank, writer);
        var nullValue__included_ClanIcon = instance.ClanIcon;
              if(nullValue__included_ClanIcon!=null){var nonNullValue__included_ClanIcon = (string)(nullValue__included_ClanIcon);
            ProtoWriter.WriteFieldHeader(9, WireType.String, writer);
            ProtoWriter.WriteString(nonNullValue__included_ClanIcon, writer);}
        // A null ClanIconCode is left out. Any value, including 0, is written, so the reader then
        // sets the property explicitly.
        if (instance.ClanIconCode != null)
        {
            var nullValue__included_ClanIconCode = (int)(instance.ClanIconCode);
            ProtoWriter.WriteFieldHeader(10, WireType.Variant, writer);
            ProtoWriter.WriteInt32(nullValue__included_ClanIconCode, writer);
        }
        var nullValue__included_Slots = instance.Slots;
              if(nullValue__included_Slots!=null){var fieldiex__included_Slots = nullValue__included_Slots;
        foreach(var fieldItem__included_Slots in fieldiex__included_Slots){
            // Field 11 with wire type String gives tag byte 90: 11 shifted left three bits is 88,
            // plus 2.
            ProtoWriter.WriteFieldHeader(11, WireType.String, writer);
        var token__included_Slots = ProtoWriter.StartSubItem(fieldItem__included_Slots, writer);
        // Each slot is passed to the InventorySlotMessage overload of Write inside its own
        // length-prefixed sub-item.
        Write(fieldItem__included_Slots, writer);
        ProtoWriter.EndSubItem(token__included_Slots, writer);
        }}
    }

    /// <summary>
    /// Decodes user info using the writer's field numbers. Strings are assigned only when
    /// ReadString returns non-null. Slots entries are appended to any existing list through the
    /// InventorySlotMessage overload of Read.
    /// </summary>
    private static global::Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage Read(global::Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage instance, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    instance.UserId = reader.ReadInt32();
                    break;
                case 2:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    var instance__included_Login__included = reader.ReadString();
                    if (instance__included_Login__included != null) instance.Login = instance__included_Login__included;
                    break;
                case 3:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    instance.Level = reader.ReadInt32();
                    break;
                case 4:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    var instance__included_Avatar__included = reader.ReadString();
                    if (instance__included_Avatar__included != null) instance.Avatar = instance__included_Avatar__included;
                    break;
                case 5:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    instance.Race = reader.ReadInt32();
                    break;
                case 6:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    instance.Gender = reader.ReadInt32();
                    break;
                case 7:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    instance.ClassId = reader.ReadInt32();
                    break;
                case 8:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    instance.Rank = reader.ReadInt32();
                    break;
                case 9:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    var instance__included_ClanIcon__included = reader.ReadString();
                    if (instance__included_ClanIcon__included != null) instance.ClanIcon = instance__included_ClanIcon__included;
                    break;
                case 10:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    // Any field 10 on the wire sets ClanIconCode, even when its value is 0, so a
                    // present-but-zero code stays distinct from an absent one.
                    var instance__included_ClanIconCode__included = reader.ReadInt32();
                    instance.ClanIconCode = instance__included_ClanIconCode__included;
                    break;
                case 11:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    var instance__included_Slots = instance.Slots;
                    var __Slots = instance__included_Slots;
                    // Merging into an instance that already has Slots appends the decoded entries
                    // after the existing ones.
                    if (__Slots == null) __Slots = new List<Transport.Messages.Common.User.Wear.InventorySlotMessage>();
                    var __Slots_fieldNumber = reader.FieldNumber;
                    do
                    {
                        var ____Slots_includedItemTok = ProtoReader.StartSubItem(reader);
                        var __Slots_item = Read((Transport.Messages.Common.User.Wear.InventorySlotMessage)null, reader);
                        ProtoReader.EndSubItem(____Slots_includedItemTok, reader);
                        __Slots.Add(__Slots_item);
                    } while (reader.TryReadFieldHeader(__Slots_fieldNumber));
                    instance__included_Slots = __Slots == instance__included_Slots ? null : __Slots;
                    if (instance__included_Slots != null) instance.Slots = instance__included_Slots;
                    break;
                default:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    reader.SkipField();
                    break;
            }
        // An empty user-info message still returns a new object rather than null.
        if (instance == null) {instance = new Transport.Messages.Responses.User.Info.Unity3DUserInfoResponseMessage(); ProtoReader.NoteObject(instance, reader);}
        return instance;
    }

    /// <summary>
    /// Writes the Items list as repeated field 1 before UserId as field 2, keeping ascending field
    /// order. UserId is written even when it is 0.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessage instance, global::ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessage), instance.GetType());

        var nullValue__included_Items = instance.Items;
              if(nullValue__included_Items!=null){var fieldiex__included_Items = nullValue__included_Items;
        foreach(var fieldItem__included_Items in fieldiex__included_Items){
            ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
        var token__included_Items = ProtoWriter.StartSubItem(fieldItem__included_Items, writer);
        Write(fieldItem__included_Items, writer);
        ProtoWriter.EndSubItem(token__included_Items, writer);
        }}
        // UserId comes after every Items entry, but the reader dispatches on field number, so it
        // also accepts UserId before or between the items.
        int userId = instance.UserId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(userId, writer);
    }

    /// <summary>
    /// Decodes Items and UserId in whatever order they arrive, since the loop dispatches on field
    /// number rather than on position.
    /// </summary>
    private static global::Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessage Read(global::Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessage instance, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
            switch (field)
            {
                case 1:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    var instance__included_Items = instance.Items;
                    var __Items = instance__included_Items;
                    if (__Items == null) __Items = new List<Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem>();
                    var __Items_fieldNumber = reader.FieldNumber;
                    do
                    {
                        var ____Items_includedItemTok = ProtoReader.StartSubItem(reader);
                        // Each item is decoded by the InventoryWearResponseMessageItem overload of
                        // Read, starting from a fresh object.
                        var __Items_item = Read((Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)null, reader);
                        ProtoReader.EndSubItem(____Items_includedItemTok, reader);
                        __Items.Add(__Items_item);
                    } while (reader.TryReadFieldHeader(__Items_fieldNumber));
                    instance__included_Items = __Items == instance__included_Items ? null : __Items;
                    if (instance__included_Items != null) instance.Items = instance__included_Items;
                    break;
                case 2:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    instance.UserId = reader.ReadInt32();
                    break;
                default:
                    if(instance==null){instance = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessage(); ProtoReader.NoteObject(instance, reader);}
                    reader.SkipField();
                    break;
            }
        // With no fields at all, the result is a new message with no Items assigned and UserId at
        // its default.
        if (instance == null) {instance = new Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessage(); ProtoReader.NoteObject(instance, reader);}
        return instance;
    }

    /// <summary>
    /// Encodes one worn item. InventoryId, ThingId, SlotId, Subtype, Rarity and Level are
    /// unconditional varint fields 1 to 5 and 8; Image and Skin are strings 6 and 7, written only
    /// when non-null. Example: InventoryId 12, ThingId 3, the other ints 0 and both strings null
    /// give tags 8, 16, 24, 32, 40 and 64, each followed by one value byte, twelve bytes in total.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem instance, global::ProtoBuf.ProtoWriter writer)
    {
        if (instance.GetType() != typeof(global::Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.User.Inventory.InventoryWearResponseMessageItem), instance.GetType());

        int inventoryId = instance.InventoryId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
        ProtoWriter.WriteInt32(inventoryId, writer);
        int thingId = instance.ThingId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
        ProtoWriter.WriteInt32(thingId, writer);
        int slotId = instance.SlotId;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
        ProtoWriter.WriteInt32(slotId, writer);
        int subtype = instance.Subtype;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
        ProtoWriter.WriteInt32(subtype, writer);
        int rarity = instance.Rarity;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(rarity, writer);
        // A null Image writes nothing rather than an empty string, so the field is absent from the
        // wire.
        var nullValue__included_Image = instance.Image;
              if(nullValue__included_Image!=null){var nonNullValue__included_Image = (string)(nullValue__included_Image);
            ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
            ProtoWriter.WriteString(nonNullValue__included_Image, writer);}
        var nullValue__included_Skin = instance.Skin;
              if(nullValue__included_Skin!=null){var nonNullValue__included_Skin = (string)(nullValue__included_Skin);
            ProtoWriter.WriteFieldHeader(7, WireType.String, writer);
            ProtoWriter.WriteString(nonNullValue__included_Skin, writer);}
        // Level is field 8, after the two string fields, so field numbers still rise in the order
        // they are written.
        int level = instance.Level;
        ProtoWriter.WriteFieldHeader(8, WireType.Variant, writer);
        ProtoWriter.WriteInt32(level, writer);
    }
}

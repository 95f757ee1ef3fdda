/*
 * Converts several response messages to and from the protobuf wire format: a daily task and its
 * thing reward, daily-chest item lists, the consecutive-logon day with visible thing ids, and a
 * quick-button hint. It forms part of a partial TypeModel whose other parts hold the remaining
 * overloads it calls. Each Write first rejects any subclass instance, then emits field headers and
 * values in field-number order. Each Read loops over incoming headers, creates its message lazily
 * on the first field, and merges into any instance passed in. Nested messages and list elements go
 * to the matching overload between StartSubItem and EndSubItem, which must always be called in
 * pairs.
 */
namespace PBSerializator;
public sealed partial class PBSerializator : ProtoBuf.Meta.TypeModel {
    /// <summary>
    /// Reads a daily task from the reader's current scope and merges into message when one is
    /// passed: fields on the wire overwrite its members and absent fields keep their values. The
    /// loop ends when ReadFieldHeader returns 0 at the end of the scope. For example, input holding
    /// only field 2 = 4 gives a new task with Counter 4, and every other member keeps its
    /// constructor default.
    /// </summary>
    private static Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage Read(Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage message, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    // The instance is created on the first field seen, so an instance passed in by
                    // the caller is reused rather than replaced. NoteObject registers the new
                    // instance with the reader before any member is assigned, and every case
                    // repeats this step because any field may come first.
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.TaskId = reader.ReadInt32();
                    break;
                case 2:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.Counter = reader.ReadInt32();
                    break;
                case 3:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.MaxCounter = reader.ReadInt32();
                    break;
                case 4:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // A field-4 entry sets NewTask whether its value is true or false, so a
                    // repeated entry replaces the earlier one.
                    message.NewTask = reader.ReadBoolean();
                    break;
                case 5: {
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // The current reward is passed to the nested Read, so a second field-5 entry
                    // merges into the same reward instead of replacing it. StartSubItem limits the
                    // reader to the length-prefixed payload, and EndSubItem must follow to restore
                    // the outer scope.
                    Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage existing = message.ThingReward;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage thingReward = Read(existing, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    // The ThingRewardMessage Read below always returns an instance, so this
                    // attaches a newly created reward when the task had none before.
                    if (thingReward != null) {
                        message.ThingReward = thingReward;
                    }
                    break;
                }
                case 6: {
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // This follows the same merge-in-place pattern as field 5, passing the current
                    // CurrencyReward to the TwoIntMessage overload of Read.
                    Transport.Messages.Common.List.TwoIntMessage existing = message.CurrencyReward;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Transport.Messages.Common.List.TwoIntMessage currencyReward = Read(existing, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if (currencyReward != null) {
                        message.CurrencyReward = currencyReward;
                    }
                    break;
                }
                // Unmapped field numbers are skipped according to their wire type, so they are
                // ignored instead of failing the parse. The message is still created, so input
                // holding only unknown fields gives a non-null result.
                default:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // This is reached when the scope held no fields at all, as with a zero-length payload. An
        // empty task is returned instead of null.
        if (message == null) {
            message = new Transport.Messages.Responses.Gui.Dailytasks.DailyTaskMessage();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Only this exact type's fields are known here, so an instance of a derived type goes to
    /// ThrowUnexpectedSubtype. ThingId is always written, even when it is 0, while Image and
    /// Quantity are written only when set. For example, ThingId 12, Image null and Quantity 3 give
    /// field 1 = 12 and field 3 = 3, with no field 2.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage message, ProtoBuf.ProtoWriter writer) {
        if (message.GetType() != typeof(Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage), message.GetType());
        }
        int thingId = message.ThingId;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(thingId, writer);
        // A null Image writes no field 2, and the Read below then leaves Image untouched.
        string image = message.Image;
        if (image != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
            ProtoBuf.ProtoWriter.WriteString(image, writer);
        }
        // Quantity is nullable, so absence survives a round trip: no field 3 is written, and Read
        // does not assign Quantity when field 3 is missing.
        int? quantity = message.Quantity;
        if (quantity.HasValue) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(quantity.GetValueOrDefault(), writer);
        }
    }
    /// <summary>
    /// Reads a thing reward by reversing the Write above: field 1 goes to ThingId, 2 to Image and 3
    /// to Quantity, and any other field is skipped. It merges into message when the
    /// DailyTaskMessage reader passes an existing reward.
    /// </summary>
    private static Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage Read(Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage message, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.ThingId = reader.ReadInt32();
                    break;
                case 2: {
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // A null result leaves any existing Image in place instead of clearing it.
                    string image = reader.ReadString();
                    if (image != null) {
                        message.Image = image;
                    }
                    break;
                }
                case 3:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // The int is stored into the nullable Quantity, so any field-3 entry,
                    // including 0, makes Quantity have a value.
                    message.Quantity = reader.ReadInt32();
                    break;
                default:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // An empty payload still yields a reward object, which is why the DailyTaskMessage reader
        // always receives a non-null result.
        if (message == null) {
            message = new Transport.Messages.Responses.Gui.Dailytasks.ThingRewardMessage();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Writes both item lists as repeated length-delimited sub-messages. Each element gets its own
    /// header, 1 for PreviewItems and 2 for CurrentChestItems, followed by its length-prefixed
    /// body. A null list and an empty list both write nothing. For example, two preview items and
    /// one chest item emit the headers 1, 1, 2 in that order.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage message, ProtoBuf.ProtoWriter writer) {
        if (message.GetType() != typeof(Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage), message.GetType());
        }
        System.Collections.Generic.List<Transport.Messages.Common.List.TwoIntMessage> previewItems = message.PreviewItems;
        if (previewItems != null) {
            // Elements go out in list order, and the Read below appends them in the order they
            // arrive.
            foreach (Transport.Messages.Common.List.TwoIntMessage item in previewItems) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                // StartSubItem opens the length-prefixed body for this item and EndSubItem closes
                // it. The pair must stay balanced around the nested Write, or every later field
                // would land inside this item.
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
        System.Collections.Generic.List<Transport.Messages.Common.List.TwoIntMessage> currentChestItems = message.CurrentChestItems;
        if (currentChestItems != null) {
            foreach (Transport.Messages.Common.List.TwoIntMessage item in currentChestItems) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
                ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                Write(item, writer);
                ProtoBuf.ProtoWriter.EndSubItem(token, writer);
            }
        }
    }
    /// <summary>
    /// Reads both item lists. Each list is filled from a run of consecutive entries with the same
    /// field number, and unknown fields are skipped.
    /// </summary>
    private static Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage Read(Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage message, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1: {
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // Items are appended to the list already on the message, so reading into a
                    // populated instance adds to it instead of replacing it. A new list is made
                    // only when the member is null. A field-1 entry that reappears after another
                    // field comes back into this case and appends to the same list.
                    System.Collections.Generic.List<Transport.Messages.Common.List.TwoIntMessage> existing = message.PreviewItems;
                    System.Collections.Generic.List<Transport.Messages.Common.List.TwoIntMessage> items = existing ?? new System.Collections.Generic.List<Transport.Messages.Common.List.TwoIntMessage>();
                    // The field number is saved so that TryReadFieldHeader takes the next header
                    // only when it repeats this field. A run 1, 1, 1, 2 adds three items here and
                    // leaves the 2 for the outer loop.
                    int fieldNumber = reader.FieldNumber;
                    do {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        // Each element is read into a fresh instance by passing null, because list
                        // elements are appended and never merged.
                        Transport.Messages.Common.List.TwoIntMessage item = Read((Transport.Messages.Common.List.TwoIntMessage)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        items.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    // The list is assigned back only when it was created here, since an existing
                    // list has already been filled in place.
                    if (items != existing) {
                        message.PreviewItems = items;
                    }
                    break;
                }
                case 2: {
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // This case handles CurrentChestItems with the same append, run-reading and
                    // assign-back rules as field 1.
                    System.Collections.Generic.List<Transport.Messages.Common.List.TwoIntMessage> existing = message.CurrentChestItems;
                    System.Collections.Generic.List<Transport.Messages.Common.List.TwoIntMessage> items = existing ?? new System.Collections.Generic.List<Transport.Messages.Common.List.TwoIntMessage>();
                    int fieldNumber = reader.FieldNumber;
                    do {
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        Transport.Messages.Common.List.TwoIntMessage item = Read((Transport.Messages.Common.List.TwoIntMessage)null, reader);
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        items.Add(item);
                    } while (reader.TryReadFieldHeader(fieldNumber));
                    if (items != existing) {
                        message.CurrentChestItems = items;
                    }
                    break;
                }
                default:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (message == null) {
            message = new Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Day is always written, even when it is 0. VisibleThingIds is written unpacked, with one
    /// field-2 header and one varint per id. For Day 3 and ids [7, 9] the output is field 1 = 3,
    /// field 2 = 7, field 2 = 9. A null or empty list writes no field 2.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Gui.Logon.Chests.LogonContinuosDayResponseMessage message, ProtoBuf.ProtoWriter writer) {
        if (message.GetType() != typeof(Transport.Messages.Responses.Gui.Logon.Chests.LogonContinuosDayResponseMessage)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Gui.Logon.Chests.LogonContinuosDayResponseMessage), message.GetType());
        }
        int day = message.Day;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(day, writer);
        System.Collections.Generic.List<int> visibleThingIds = message.VisibleThingIds;
        if (visibleThingIds != null) {
            foreach (int thingId in visibleThingIds) {
                ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
                ProtoBuf.ProtoWriter.WriteInt32(thingId, writer);
            }
        }
    }
    /// <summary>
    /// Reads the logon day and its visible thing ids, merging into message when one is passed. The
    /// ids are appended to any list already present.
    /// </summary>
    private static Transport.Messages.Responses.Gui.Logon.Chests.LogonContinuosDayResponseMessage Read(Transport.Messages.Responses.Gui.Logon.Chests.LogonContinuosDayResponseMessage message, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Logon.Chests.LogonContinuosDayResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.Day = reader.ReadInt32();
                    break;
                case 2: {
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Logon.Chests.LogonContinuosDayResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // The ids are appended to the existing list when there is one, as with the
                    // chest lists above.
                    System.Collections.Generic.List<int> existing = message.VisibleThingIds;
                    System.Collections.Generic.List<int> thingIds = existing ?? new System.Collections.Generic.List<int>();
                    // Both encodings of a repeated int are accepted. The Variant wire type means
                    // one header per value, which is the form the Write above emits. The String
                    // wire type means a packed block of varints under a single header.
                    if (reader.WireType != ProtoBuf.WireType.String) {
                        // In unpacked form the saved field number lets TryReadFieldHeader take in
                        // the whole run of consecutive field-2 values in one pass.
                        int fieldNumber = reader.FieldNumber;
                        do {
                            thingIds.Add(reader.ReadInt32());
                        } while (reader.TryReadFieldHeader(fieldNumber));
                    } else {
                        // In packed form, HasSubValue reports whether another varint remains in
                        // the length-limited scope, so a block holding ids 7 and 9 adds both and
                        // stops at the block's end. EndSubItem then restores the outer scope, and
                        // an empty block adds nothing.
                        ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                        while (ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader)) {
                            thingIds.Add(reader.ReadInt32());
                        }
                        ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    }
                    // The list is assigned only when it was created in this case.
                    if (thingIds != existing) {
                        message.VisibleThingIds = thingIds;
                    }
                    break;
                }
                default:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Gui.Logon.Chests.LogonContinuosDayResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        if (message == null) {
            message = new Transport.Messages.Responses.Gui.Logon.Chests.LogonContinuosDayResponseMessage();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
    /// <summary>
    /// Fields 1 to 5 are plain ints written every time, field 6 is a nested effect description
    /// written only when it is non-null, and fields 7 to 17 are optional and written only when they
    /// have a value. The Read below maps the same numbers back, so a number changed here must be
    /// changed there too. For example, a hint with only Manacost 20 set among the optional ints
    /// emits fields 1 to 5 and field 11.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage message, ProtoBuf.ProtoWriter writer) {
        if (message.GetType() != typeof(Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage)) {
            ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage), message.GetType());
        }
        int hintType = message.HintType;
        ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(hintType, writer);
        int id = message.Id;
        ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(id, writer);
        int phase = message.Phase;
        ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(phase, writer);
        int canUseMask = message.CanUseMask;
        ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(canUseMask, writer);
        int actionsMask = message.ActionsMask;
        ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
        ProtoBuf.ProtoWriter.WriteInt32(actionsMask, writer);
        Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage actionEffect = message.ActionEffectMessage;
        if (actionEffect != null) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, writer);
            // The effect description is written by its own overload inside a length-prefixed body,
            // and the StartSubItem and EndSubItem calls must stay paired around it.
            ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(actionEffect, writer);
            Write(actionEffect, writer);
            ProtoBuf.ProtoWriter.EndSubItem(token, writer);
        }
        // One nullable variable is reused for each optional int, and each is tested on its own. A
        // null SubId therefore does not stop Side or any later field from being written.
        int? value = message.SubId;
        if (value.HasValue) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(value.GetValueOrDefault(), writer);
        }
        value = message.Side;
        if (value.HasValue) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(value.GetValueOrDefault(), writer);
        }
        value = message.AddRank;
        if (value.HasValue) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(value.GetValueOrDefault(), writer);
        }
        value = message.Probability;
        if (value.HasValue) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(value.GetValueOrDefault(), writer);
        }
        value = message.Manacost;
        if (value.HasValue) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(value.GetValueOrDefault(), writer);
        }
        value = message.Staminacost;
        if (value.HasValue) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(value.GetValueOrDefault(), writer);
        }
        value = message.Expowercost;
        if (value.HasValue) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(value.GetValueOrDefault(), writer);
        }
        value = message.Recharge;
        if (value.HasValue) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(value.GetValueOrDefault(), writer);
        }
        // Field 15 is the only optional bool, so it needs its own nullable variable and
        // WriteBoolean.
        bool? canCastByMovementPoints = message.CanCastByMovementPoints;
        if (canCastByMovementPoints.HasValue) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteBoolean(canCastByMovementPoints.GetValueOrDefault(), writer);
        }
        value = message.RequiredClass;
        if (value.HasValue) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(16, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(value.GetValueOrDefault(), writer);
        }
        value = message.RequiredMinClassLevel;
        if (value.HasValue) {
            ProtoBuf.ProtoWriter.WriteFieldHeader(17, ProtoBuf.WireType.Variant, writer);
            ProtoBuf.ProtoWriter.WriteInt32(value.GetValueOrDefault(), writer);
        }
    }
    /// <summary>
    /// Reads a quick-button hint by field number and merges into message when one is passed. The
    /// optional members are assigned only when their field appears, so on a new instance they keep
    /// their constructor defaults.
    /// </summary>
    private static Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage Read(Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage message, ProtoBuf.ProtoReader reader) {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0) {
            switch (field) {
                case 1:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.HintType = reader.ReadInt32();
                    break;
                case 2:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.Id = reader.ReadInt32();
                    break;
                case 3:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.Phase = reader.ReadInt32();
                    break;
                case 4:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.CanUseMask = reader.ReadInt32();
                    break;
                case 5:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.ActionsMask = reader.ReadInt32();
                    break;
                case 6: {
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // The existing effect description is passed to its Read overload so that
                    // repeated field-6 entries merge into one object. A non-null result is then
                    // stored back on the hint.
                    Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage existing = message.ActionEffectMessage;
                    ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
                    Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage actionEffect = Read(existing, reader);
                    ProtoBuf.ProtoReader.EndSubItem(token, reader);
                    if (actionEffect != null) {
                        message.ActionEffectMessage = actionEffect;
                    }
                    break;
                }
                case 7:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.SubId = reader.ReadInt32();
                    break;
                case 8:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.Side = reader.ReadInt32();
                    break;
                case 9:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.AddRank = reader.ReadInt32();
                    break;
                case 10:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.Probability = reader.ReadInt32();
                    break;
                case 11:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.Manacost = reader.ReadInt32();
                    break;
                case 12:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.Staminacost = reader.ReadInt32();
                    break;
                case 13:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.Expowercost = reader.ReadInt32();
                    break;
                case 14:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.Recharge = reader.ReadInt32();
                    break;
                case 15:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    // CanCastByMovementPoints becomes non-null as soon as field 15 appears, even
                    // when its value is false.
                    message.CanCastByMovementPoints = reader.ReadBoolean();
                    break;
                case 16:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.RequiredClass = reader.ReadInt32();
                    break;
                case 17:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    message.RequiredMinClassLevel = reader.ReadInt32();
                    break;
                // Unmapped field numbers are skipped by wire type, so they do not end the loop.
                default:
                    if (message == null) {
                        message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
                        ProtoBuf.ProtoReader.NoteObject(message, reader);
                    }
                    reader.SkipField();
                    break;
            }
        }
        // When no fields were present, an empty hint is returned instead of null.
        if (message == null) {
            message = new Transport.Messages.Responses.Hints.ContextQuickButtonHintResponseMessage();
            ProtoBuf.ProtoReader.NoteObject(message, reader);
        }
        return message;
    }
}

/*
 * Converts a fixed set of message types to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader. Each message type has a static Write overload and,
 * for most types here, a matching Read overload. The overloads give every property a fixed field
 * number and wire type. Write emits fields in ascending number order and skips null references and
 * empty nullables, so an absent value produces no bytes. Read loops over field headers, creates
 * the object when it first needs it, skips unknown fields and returns a non-null instance whenever
 * it was given null. Nested item lists go through StartSubItem/EndSubItem pairs that call the
 * item's own overload recursively, so the reader and writer must agree on the same field numbers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Transport.Messages.Common;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
    /// <summary>
    /// Static, so one map from Type to int is shared by every instance of this model.
    /// </summary>
    private static readonly Dictionary<Type, int> knownTypes = new Dictionary<Type, int>();

    /// <summary>
    /// Rejects any runtime type other than exactly BooleanStringIntegerMessage before writing,
    /// because only the base type's three fields would be written.
    /// </summary>
    private static void Write(Transport.Messages.Common.BooleanStringIntegerMessage obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(Transport.Messages.Common.BooleanStringIntegerMessage)) ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.BooleanStringIntegerMessage), obj.GetType());
        { bool val__Success = obj.Success;
          // Success is written on every call, even when false, so field 1 always appears in the
          // output.
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
          ProtoWriter.WriteBoolean(val__Success, dest);
        }
        { string val__Message = obj.Message;
          // A null Message omits field 2 entirely; the reader then leaves Message at whatever
          // value the object already had.
          if (val__Message != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val__Message, dest);
          }
        }
        { Nullable<int> val__Value = obj.Value;
          // Only a present value is written: Value = 5 yields a field-3 varint header followed by
          // 5, while null writes nothing, so a reader can tell "absent" from 0.
          if (val__Value != null) {
            int nullableValue__Value = val__Value.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(nullableValue__Value, dest);
          }
        }
    }
    /// <summary>
    /// obj is either null or an existing instance to merge into; fields found in the stream
    /// overwrite its properties and fields not found leave them unchanged.
    /// </summary>
    private static Transport.Messages.Common.BooleanStringIntegerMessage Read(Transport.Messages.Common.BooleanStringIntegerMessage obj, ProtoReader source) {
        int fieldNumber;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop.
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    // Every branch creates and registers the instance before it assigns anything,
                    // so the first field seen allocates the object whatever its number.
                    if (obj == null) { var tmp = new Transport.Messages.Common.BooleanStringIntegerMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { bool val__Success = source.ReadBoolean();
                      obj.Success = val__Success;
                    }
                    break;
                case 2:
                    if (obj == null) { var tmp = new Transport.Messages.Common.BooleanStringIntegerMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { string val__Message = source.ReadString();
                      // The guard means a null result can never replace a Message that is already
                      // set.
                      if (val__Message != null) { obj.Message = val__Message; }
                    }
                    break;
                case 3:
                    if (obj == null) { var tmp = new Transport.Messages.Common.BooleanStringIntegerMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { Nullable<int> val__Value = new Nullable<int>(source.ReadInt32());
                      obj.Value = val__Value;
                    }
                    break;
                default:
                    if (obj == null) { var tmp = new Transport.Messages.Common.BooleanStringIntegerMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    // SkipField consumes the unknown field according to its wire type, so the next
                    // header is read from the right position and older readers tolerate newer
                    // fields.
                    source.SkipField();
                    break;
            }
        }
        // An empty stream, with no headers at all, still yields a new instance, so a null obj
        // never comes back as null.
        if (obj == null) { var tmp = new Transport.Messages.Common.BooleanStringIntegerMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
        return obj;
    }

    /// <summary>
    /// Uses the same field numbers and wire types as BooleanStringIntegerMessage for Success and
    /// Message, so that message's bytes read correctly here: field 3 simply falls into the default
    /// branch and is skipped.
    /// </summary>
    private static void Write(Transport.Messages.Common.BooleanStringMessage obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(Transport.Messages.Common.BooleanStringMessage)) ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.BooleanStringMessage), obj.GetType());
        { bool val__Success = obj.Success;
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
          ProtoWriter.WriteBoolean(val__Success, dest);
        }
        { string val__Message = obj.Message;
          if (val__Message != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val__Message, dest);
          }
        }
    }
    /// <summary>
    /// Follows the same loop as the other readers: lazy creation, assignment per known field, and
    /// skipping for any other field number.
    /// </summary>
    private static Transport.Messages.Common.BooleanStringMessage Read(Transport.Messages.Common.BooleanStringMessage obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) { var tmp = new Transport.Messages.Common.BooleanStringMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { bool val__Success = source.ReadBoolean();
                      obj.Success = val__Success;
                    }
                    break;
                case 2:
                    if (obj == null) { var tmp = new Transport.Messages.Common.BooleanStringMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { string val__Message = source.ReadString();
                      if (val__Message != null) { obj.Message = val__Message; }
                    }
                    break;
                default:
                    if (obj == null) { var tmp = new Transport.Messages.Common.BooleanStringMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { var tmp = new Transport.Messages.Common.BooleanStringMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
        return obj;
    }

    /// <summary>
    /// Id, ItemType and Value are written every time; Image and the five nullable ints (fields 5 to
    /// 9) are written only when they are set.
    /// </summary>
    private static void Write(Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage)) ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage), obj.GetType());
        { int val__Id = obj.Id;
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
          // Int32 values go out as plain varints, so a negative Id is sign-extended and takes ten
          // bytes on the wire.
          ProtoWriter.WriteInt32(val__Id, dest);
        }
        { int val__ItemType = obj.ItemType;
          ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
          ProtoWriter.WriteInt32(val__ItemType, dest);
        }
        { double val__Value = obj.Value;
          // A double is always eight bytes under Fixed64, whatever its value, and ReadDouble on
          // the reading side expects the same wire type.
          ProtoWriter.WriteFieldHeader(3, WireType.Fixed64, dest);
          ProtoWriter.WriteDouble(val__Value, dest);
        }
        { string val__Image = obj.Image;
          if (val__Image != null) {
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            ProtoWriter.WriteString(val__Image, dest);
          }
        }
        { Nullable<int> val__Frame = obj.Frame;
          // Frame, Thingsubtype, Thinglevel, InventoryId and SlotId all follow this rule: if no
          // value is set, the field number is missing from the output.
          if (val__Frame != null) {
            int nullableValue__Frame = val__Frame.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteInt32(nullableValue__Frame, dest);
          }
        }
        { Nullable<int> val__Thingsubtype = obj.Thingsubtype;
          if (val__Thingsubtype != null) {
            int nullableValue__Thingsubtype = val__Thingsubtype.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteInt32(nullableValue__Thingsubtype, dest);
          }
        }
        { Nullable<int> val__Thinglevel = obj.Thinglevel;
          if (val__Thinglevel != null) {
            int nullableValue__Thinglevel = val__Thinglevel.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(nullableValue__Thinglevel, dest);
          }
        }
        { Nullable<int> val__InventoryId = obj.InventoryId;
          if (val__InventoryId != null) {
            int nullableValue__InventoryId = val__InventoryId.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(nullableValue__InventoryId, dest);
          }
        }
        { Nullable<int> val__SlotId = obj.SlotId;
          if (val__SlotId != null) {
            int nullableValue__SlotId = val__SlotId.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
            ProtoWriter.WriteInt32(nullableValue__SlotId, dest);
          }
        }
    }
    /// <summary>
    /// Mirrors the writer's numbering: fields 1 to 3 assign plain values, field 4 assigns a
    /// non-null string, and fields 5 to 9 set nullable ints.
    /// </summary>
    private static Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage Read(Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { int val__Id = source.ReadInt32();
                      obj.Id = val__Id;
                    }
                    break;
                case 2:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { int val__ItemType = source.ReadInt32();
                      obj.ItemType = val__ItemType;
                    }
                    break;
                case 3:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { double val__Value = source.ReadDouble();
                      obj.Value = val__Value;
                    }
                    break;
                case 4:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { string val__Image = source.ReadString();
                      if (val__Image != null) { obj.Image = val__Image; }
                    }
                    break;
                case 5:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { Nullable<int> val__Frame = new Nullable<int>(source.ReadInt32());
                      obj.Frame = val__Frame;
                    }
                    break;
                case 6:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { Nullable<int> val__Thingsubtype = new Nullable<int>(source.ReadInt32());
                      obj.Thingsubtype = val__Thingsubtype;
                    }
                    break;
                case 7:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { Nullable<int> val__Thinglevel = new Nullable<int>(source.ReadInt32());
                      obj.Thinglevel = val__Thinglevel;
                    }
                    break;
                case 8:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { Nullable<int> val__InventoryId = new Nullable<int>(source.ReadInt32());
                      obj.InventoryId = val__InventoryId;
                    }
                    break;
                case 9:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { Nullable<int> val__SlotId = new Nullable<int>(source.ReadInt32());
                      obj.SlotId = val__SlotId;
                    }
                    break;
                default:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
        return obj;
    }

    /// <summary>
    /// Duration is optional as field 1; ActionEffectItems (field 2) and TextItems (field 3) are
    /// repeated fields that give each element its own header.
    /// </summary>
    private static void Write(Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage)) ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage), obj.GetType());
        { Nullable<int> val__Duration = obj.Duration;
          if (val__Duration != null) {
            int nullableValue__Duration = val__Duration.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(nullableValue__Duration, dest);
          }
        }
        { List<Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem> repeated__ActionEffectItems = obj.ActionEffectItems;
          // A null list and an empty list both produce no field-2 entries, so a reader cannot tell
          // them apart and leaves the property as it was.
          if (repeated__ActionEffectItems != null)
          {
        List<Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem> list = repeated__ActionEffectItems;
        // Each item is length-delimited: StartSubItem opens a nested message and returns a token,
        // the item's own Write fills it, and EndSubItem with that same token closes it, so these
        // calls must stay paired and in this order.
        foreach (Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem subValue in list)
              { ProtoWriter.WriteFieldHeader(2, WireType.String, dest); SubItemToken token = ProtoWriter.StartSubItem(subValue, dest); Write(subValue, dest); ProtoWriter.EndSubItem(token, dest); }
          }
        }
        { List<string> repeated__TextItems = obj.TextItems;
          if (repeated__TextItems != null)
          {
        List<string> list = repeated__TextItems;
        // Strings are not packed: a list of ["a","b"] becomes two separate field-3 entries, each
        // with its own header and length prefix.
        foreach (string subValue in list)
              { ProtoWriter.WriteFieldHeader(3, WireType.String, dest); ProtoWriter.WriteString(subValue, dest); }
          }
        }
    }
    /// <summary>
    /// Repeated fields append to any list the object already holds, so reading into an existing
    /// instance merges entries rather than replacing them.
    /// </summary>
    private static Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage Read(Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { Nullable<int> val__Duration = new Nullable<int>(source.ReadInt32());
                      obj.Duration = val__Duration;
                    }
                    break;
                case 2:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
        {
        // The existing list is kept both in knownValue and in oldKnownValue; comparing them after
        // the loop shows whether a new list had to be created.
        List<Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem> knownValue = obj.ActionEffectItems;
        List<Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem> oldKnownValue = knownValue;
        if (knownValue == null) { knownValue = new List<Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem>(); }
        // FieldNumber is the header just consumed (2 here), and the loop below uses it to keep
        // taking consecutive entries with the same number.
        int nestedNumber = source.FieldNumber;
        // The first item's header has already been read, so do-while reads before it checks;
        // TryReadFieldHeader consumes the next header only if it is also 2. For headers 2, 2, 3,
        // two items are appended and field 3 is left for the outer switch. Each item is read with
        // a null obj, so every element is a fresh instance.
        do { List<Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem> list = knownValue; SubItemToken token = ProtoReader.StartSubItem(source); Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem subValue = Read((Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem) null, source); ProtoReader.EndSubItem(token, source); list.Add(subValue); } while (source.TryReadFieldHeader(nestedNumber));
        // If the existing list was filled in place, the reference is cleared so the property
        // setter is skipped; only a newly created list is assigned. A later, non-adjacent field-2
        // run then finds this list on obj and appends to it.
        knownValue = ((object) oldKnownValue == (object) knownValue ? null : knownValue);
        if (knownValue != null) { obj.ActionEffectItems = knownValue; }
        }
                    break;
                case 3:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
        {
        List<string> knownValue = obj.TextItems;
        List<string> oldKnownValue = knownValue;
        if (knownValue == null) { knownValue = new List<string>(); }
        int nestedNumber = source.FieldNumber;
        // Uses the same consecutive-header loop as the items list, with each entry read as a plain
        // string instead of a sub-message.
        do { knownValue.Add(source.ReadString()); } while (source.TryReadFieldHeader(nestedNumber));
        knownValue = ((object) oldKnownValue == (object) knownValue ? null : knownValue);
        if (knownValue != null) { obj.TextItems = knownValue; }
        }
                    break;
                default:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
        return obj;
    }

    /// <summary>
    /// All three ints are written on every call, so zero values still appear as fields 1, 2 and 3.
    /// </summary>
    private static void Write(Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem)) ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem), obj.GetType());
        { int val__EffectType = obj.EffectType;
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
          ProtoWriter.WriteInt32(val__EffectType, dest);
        }
        { int val__MinEffect = obj.MinEffect;
          ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
          ProtoWriter.WriteInt32(val__MinEffect, dest);
        }
        { int val__MaxEffect = obj.MaxEffect;
          ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
          ProtoWriter.WriteInt32(val__MaxEffect, dest);
        }
    }
    /// <summary>
    /// The parent calls this with a null obj inside a sub-item; an item with no fields still
    /// returns a new instance because of the fallback after the loop, so the parent list never
    /// receives null.
    /// </summary>
    private static Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem Read(Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { int val__EffectType = source.ReadInt32();
                      obj.EffectType = val__EffectType;
                    }
                    break;
                case 2:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { int val__MinEffect = source.ReadInt32();
                      obj.MinEffect = val__MinEffect;
                    }
                    break;
                case 3:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { int val__MaxEffect = source.ReadInt32();
                      obj.MaxEffect = val__MaxEffect;
                    }
                    break;
                default:
                    if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { var tmp = new Transport.Messages.Common.Descriptions.Effects.ActionEffectDescriptionMessageItem(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
        return obj;
    }

    /// <summary>
    /// Writes no fields; only the exact-type check runs, so the message body on the wire is empty.
    /// </summary>
    private static void Write(Transport.Messages.Common.EmptyMessage obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(Transport.Messages.Common.EmptyMessage)) ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.EmptyMessage), obj.GetType());
    }
    /// <summary>
    /// Every field is unknown to this type, so the loop only skips fields until the end marker and
    /// then returns the instance.
    /// </summary>
    private static Transport.Messages.Common.EmptyMessage Read(Transport.Messages.Common.EmptyMessage obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                default:
                    if (obj == null) { var tmp = new Transport.Messages.Common.EmptyMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { var tmp = new Transport.Messages.Common.EmptyMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
        return obj;
    }

    /// <summary>
    /// Value is written even when it is 0, so field 1 is always present; Message is omitted when it
    /// is null.
    /// </summary>
    private static void Write(Transport.Messages.Common.IntegerStringMessage obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(Transport.Messages.Common.IntegerStringMessage)) ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.IntegerStringMessage), obj.GetType());
        { int val__Value = obj.Value;
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
          ProtoWriter.WriteInt32(val__Value, dest);
        }
        { string val__Message = obj.Message;
          if (val__Message != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(val__Message, dest);
          }
        }
    }
    /// <summary>
    /// Uses the same loop as the other readers: field 1 sets Value, field 2 sets Message when
    /// non-null, and any other number is skipped.
    /// </summary>
    private static Transport.Messages.Common.IntegerStringMessage Read(Transport.Messages.Common.IntegerStringMessage obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) { var tmp = new Transport.Messages.Common.IntegerStringMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { int val__Value = source.ReadInt32();
                      obj.Value = val__Value;
                    }
                    break;
                case 2:
                    if (obj == null) { var tmp = new Transport.Messages.Common.IntegerStringMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { string val__Message = source.ReadString();
                      if (val__Message != null) { obj.Message = val__Message; }
                    }
                    break;
                default:
                    if (obj == null) { var tmp = new Transport.Messages.Common.IntegerStringMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { var tmp = new Transport.Messages.Common.IntegerStringMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
        return obj;
    }

    /// <summary>
    /// Key is always written; each element of Value gets its own field-2 varint, unpacked. For
    /// example, Key = 7 and Value = [1, 2] produce field 1 = 7, field 2 = 1 and field 2 = 2.
    /// </summary>
    private static void Write(Transport.Messages.Common.List.KeyListIntMessage obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(Transport.Messages.Common.List.KeyListIntMessage)) ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.List.KeyListIntMessage), obj.GetType());
        { int val__Key = obj.Key;
          ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
          ProtoWriter.WriteInt32(val__Key, dest);
        }
        { List<int> repeated__Value = obj.Value;
          if (repeated__Value != null)
          {
        List<int> list = repeated__Value;
        foreach (int subValue in list)
              { ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest); ProtoWriter.WriteInt32(subValue, dest); }
          }
        }
    }
    /// <summary>
    /// Field 2 appends to any list the object already holds, in both wire layouts handled below.
    /// </summary>
    private static Transport.Messages.Common.List.KeyListIntMessage Read(Transport.Messages.Common.List.KeyListIntMessage obj, ProtoReader source) {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0) {
            switch (fieldNumber) {
                case 1:
                    if (obj == null) { var tmp = new Transport.Messages.Common.List.KeyListIntMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    { int val__Key = source.ReadInt32();
                      obj.Key = val__Key;
                    }
                    break;
                case 2:
                    if (obj == null) { var tmp = new Transport.Messages.Common.List.KeyListIntMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
        {
        List<int> knownValue = obj.Value;
        List<int> oldKnownValue = knownValue;
        if (knownValue == null) { knownValue = new List<int>(); }
        // Both repeated encodings are accepted. A varint wire type means one unpacked element per
        // header, read over consecutive field-2 headers. A String wire type means a single packed,
        // length-delimited block.
        if (source.WireType != WireType.String) { int nestedNumber = source.FieldNumber; do { knownValue.Add(source.ReadInt32()); } while (source.TryReadFieldHeader(nestedNumber)); }
        else { SubItemToken nestedToken = ProtoReader.StartSubItem(source);
        // Inside a packed block, HasSubValue stays true while bytes remain, and each ReadInt32
        // consumes one varint. A two-byte block holding 1 and 2 appends two elements and then
        // closes the sub-item.
        while ((ProtoReader.HasSubValue(WireType.Variant, source))) { knownValue.Add(source.ReadInt32()); } ProtoReader.EndSubItem(nestedToken, source); }
        // Uses the same reference check as the other list fields: an existing list was filled in
        // place, and only a newly created list is assigned to Value.
        knownValue = ((object) oldKnownValue == (object) knownValue ? null : knownValue);
        if (knownValue != null) { obj.Value = knownValue; }
        }
                    break;
                default:
                    if (obj == null) { var tmp = new Transport.Messages.Common.List.KeyListIntMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
                    source.SkipField();
                    break;
            }
        }
        if (obj == null) { var tmp = new Transport.Messages.Common.List.KeyListIntMessage(); ProtoReader.NoteObject(tmp, source); obj = tmp; }
        return obj;
    }

    /// <summary>
    /// Value goes out as field 1, with one unpacked varint per element; a null or empty list writes
    /// nothing at all.
    /// </summary>
    private static void Write(Transport.Messages.Common.List.ListIntMessage obj, ProtoWriter dest) {
        if (obj.GetType() != typeof(Transport.Messages.Common.List.ListIntMessage)) ThrowUnexpectedSubtype(typeof(Transport.Messages.Common.List.ListIntMessage), obj.GetType());
        { List<int> repeated__Value = obj.Value;
          if (repeated__Value != null)
          {
        List<int> list = repeated__Value;
        foreach (int subValue in list)
              { ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest); ProtoWriter.WriteInt32(subValue, dest); }
          }
        }
    }
}

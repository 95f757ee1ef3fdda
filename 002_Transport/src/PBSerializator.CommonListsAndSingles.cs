/*
 * Static Write and Read overloads hand-encode a set of small message types in the protobuf wire
 * format through protobuf-net's ProtoWriter and ProtoReader. Each Write first rejects any object
 * whose runtime type is not exactly the declared one, then emits field headers and values in
 * field-number order. Each Read loops over field headers until ReadFieldHeader returns zero,
 * switches on the field number, and skips unknown fields. When no object is passed in, Read
 * creates one the first time it needs it and registers it with NoteObject; otherwise it merges
 * into the object it was given. List messages nest: each element is framed by StartSubItem and
 * EndSubItem around a call to the element's own Write or Read. Every Read returns a non-null
 * object, even for empty input.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;
using Transport.Messages.Common;
using Transport.Messages.Common.List;
using Transport.Messages.Common.Single;
using Transport.Messages.Common.User;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
    /// <summary>
    /// Reads field 1 into obj.Value and appends to any list already present instead of replacing
    /// it, so merging two payloads concatenates their values. Both repeated encodings are accepted:
    /// one header per value, or a single length-delimited packed block.
    /// </summary>
    private static ListIntMessage Read(ListIntMessage obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        // ReadFieldHeader returns zero at the end of the message or of the enclosing sub-item,
        // which ends the loop.
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        // A null obj means the caller wants a new instance, and it is created only
                        // when the first field arrives. NoteObject registers it with the reader
                        // before any member is set.
                        if ((object)obj == null)
                        {
                            ListIntMessage created = new ListIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Collections.Generic.List<int> list = obj.Value;
                        // original keeps the list reference found on obj, so the code can tell
                        // afterwards whether a new list had to be created.
                        global::System.Collections.Generic.List<int> original = list;
                        if (list == null)
                        {
                            list = new global::System.Collections.Generic.List<int>();
                        }
                        // Any wire type other than String is taken as unpacked: each int has its
                        // own header.
                        if (reader.WireType != ProtoBuf.WireType.String)
                        {
                            int fieldNumber = reader.FieldNumber;
                            // The first header was already consumed by the outer loop, so the
                            // do-while reads one value before checking for more.
                            // TryReadFieldHeader consumes the next header only when it carries the
                            // same field number. For example, with headers 1, 1, 2 it reads two
                            // ints and leaves header 2 for the outer loop.
                            do
                            {
                                list.Add(reader.ReadInt32());
                            } while (reader.TryReadFieldHeader(fieldNumber));
                        }
                        else
                        {
                            // Packed form: all ints sit inside one length-delimited block.
                            // HasSubValue returns false once the block's declared length is used
                            // up, and EndSubItem then returns the reader to the outer message.
                            ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            while (global::ProtoBuf.ProtoReader.HasSubValue(ProtoBuf.WireType.Variant, reader))
                            {
                                list.Add(reader.ReadInt32());
                            }
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                        }
                        // The setter runs only when a new list was created. For example, if
                        // obj.Value was null, original is null and list is new, so they differ and
                        // the new list is assigned. If an existing list was appended to in place,
                        // original becomes null and the setter is not called.
                        original = object.ReferenceEquals((object)original, (object)list) ? null : list;
                        if (original != null)
                        {
                            obj.Value = original;
                        }
                        break;
                    }
                default:
                    {
                        // An unknown field still forces creation, so a payload that carries only
                        // unrecognised fields yields an instance rather than null.
                        if ((object)obj == null)
                        {
                            ListIntMessage created = new ListIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // SkipField uses the current wire type to step over the unknown value,
                        // which keeps later headers aligned.
                        reader.SkipField();
                        break;
                    }
            }
        }
        // This covers empty input. With no headers the loop never runs, and a fresh, registered
        // instance is returned with Value left null.
        if ((object)obj == null)
        {
            ListIntMessage created = new ListIntMessage();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// The exact-type check makes ThrowUnexpectedSubtype reject derived classes, because only the
    /// three declared members would be written. All three ints are written as varints under fields
    /// 1, 2 and 3 in every case, zeros included, so the output always has three headers.
    /// </summary>
    private static void Write(ThreeIntMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(((object)obj).GetType(), typeof(ThreeIntMessage)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ThreeIntMessage), ((object)obj).GetType());
        }
        int value1 = obj.Value1;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(value1, writer);
        int value2 = obj.Value2;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(value2, writer);
        int value3 = obj.Value3;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(value3, writer);
    }

    /// <summary>
    /// Fields may arrive in any order. A repeated field number overwrites the earlier value, and a
    /// field that never appears keeps the value obj already had, or the default of a newly created
    /// instance.
    /// </summary>
    private static ThreeIntMessage Read(ThreeIntMessage obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            int value;
            switch (field)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            ThreeIntMessage created = new ThreeIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // The shared local value is reused by every case, and it is assigned just
                        // before each store.
                        value = reader.ReadInt32();
                        obj.Value1 = value;
                        break;
                    }
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            ThreeIntMessage created = new ThreeIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        value = reader.ReadInt32();
                        obj.Value2 = value;
                        break;
                    }
                case 3:
                    {
                        if ((object)obj == null)
                        {
                            ThreeIntMessage created = new ThreeIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        value = reader.ReadInt32();
                        obj.Value3 = value;
                        break;
                    }
                default:
                    {
                        if ((object)obj == null)
                        {
                            ThreeIntMessage created = new ThreeIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj == null)
        {
            ThreeIntMessage created = new ThreeIntMessage();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// A null Item list writes nothing, and an empty list also writes nothing, so on the wire both
    /// read back the same way. Each element becomes its own field-1 entry, which is the unpacked
    /// repeated form that the matching Read expects.
    /// </summary>
    private static void Write(ThreeIntMessageList obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(((object)obj).GetType(), typeof(ThreeIntMessageList)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(ThreeIntMessageList), ((object)obj).GetType());
        }
        global::System.Collections.Generic.List<ThreeIntMessage> list = obj.Item;
        if (list != null)
        {
            // The List enumerator is a struct, and the try/finally disposes it even when a nested
            // Write throws.
            global::System.Collections.Generic.List<ThreeIntMessage>.Enumerator enumerator = list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ThreeIntMessage item = enumerator.Current;
                    // The order matters: header with wire type String, then StartSubItem, then the
                    // element's body, then EndSubItem. EndSubItem closes the length-delimited
                    // frame that StartSubItem opened, and leaving it out would corrupt every byte
                    // that follows.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
    }

    /// <summary>
    /// Elements are appended to any existing Item list, in wire order. Only field 1 is recognised.
    /// </summary>
    private static ThreeIntMessageList Read(ThreeIntMessageList obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            ThreeIntMessageList created = new ThreeIntMessageList();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Collections.Generic.List<ThreeIntMessage> list = obj.Item;
                        global::System.Collections.Generic.List<ThreeIntMessage> original = list;
                        if (list == null)
                        {
                            list = new global::System.Collections.Generic.List<ThreeIntMessage>();
                        }
                        // The same run-of-headers loop as in the int-list reader. Consecutive
                        // field-1 entries are read in one pass, and a different field number goes
                        // back to the outer switch.
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<ThreeIntMessage> target = list;
                            ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // Passing null makes the element reader create a fresh ThreeIntMessage
                            // for each entry instead of merging into an element already in the
                            // list. StartSubItem limits it to that element's bytes, so its loop
                            // stops at the element's end.
                            ThreeIntMessage item = Read((ThreeIntMessage)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            target.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        // As in the int-list reader, Item is assigned only when a new list was
                        // created. An existing list is left in place because it was extended
                        // directly.
                        original = object.ReferenceEquals((object)original, (object)list) ? null : list;
                        if (original != null)
                        {
                            obj.Item = original;
                        }
                        break;
                    }
                default:
                    {
                        if ((object)obj == null)
                        {
                            ThreeIntMessageList created = new ThreeIntMessageList();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj == null)
        {
            ThreeIntMessageList created = new ThreeIntMessageList();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// The same scheme as the three-int writer, but only fields 1 and 2 are written. Both are
    /// varints and both are always present, even when zero.
    /// </summary>
    private static void Write(TwoIntMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(((object)obj).GetType(), typeof(TwoIntMessage)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TwoIntMessage), ((object)obj).GetType());
        }
        int value1 = obj.Value1;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(value1, writer);
        int value2 = obj.Value2;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(value2, writer);
    }

    /// <summary>
    /// Later duplicates overwrite earlier ones, and missing fields keep obj's current values.
    /// </summary>
    private static TwoIntMessage Read(TwoIntMessage obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            int value;
            switch (field)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            TwoIntMessage created = new TwoIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        value = reader.ReadInt32();
                        obj.Value1 = value;
                        break;
                    }
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            TwoIntMessage created = new TwoIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        value = reader.ReadInt32();
                        obj.Value2 = value;
                        break;
                    }
                default:
                    {
                        if ((object)obj == null)
                        {
                            TwoIntMessage created = new TwoIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj == null)
        {
            TwoIntMessage created = new TwoIntMessage();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// The same element framing as the three-int list writer. A null or empty Item writes no bytes.
    /// </summary>
    private static void Write(TwoIntMessageList obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(((object)obj).GetType(), typeof(TwoIntMessageList)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TwoIntMessageList), ((object)obj).GetType());
        }
        global::System.Collections.Generic.List<TwoIntMessage> list = obj.Item;
        if (list != null)
        {
            global::System.Collections.Generic.List<TwoIntMessage>.Enumerator enumerator = list.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    TwoIntMessage item = enumerator.Current;
                    // Header, StartSubItem, element Write, EndSubItem: this order produces the
                    // length prefix that the reader's StartSubItem relies on.
                    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
                    ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, writer);
                    Write(item, writer);
                    global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
                }
            }
            finally
            {
                enumerator.Dispose();
            }
        }
    }

    /// <summary>
    /// Appends each element, read fresh through the TwoIntMessage reader, to Item, creating the
    /// list only if it was null.
    /// </summary>
    private static TwoIntMessageList Read(TwoIntMessageList obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            TwoIntMessageList created = new TwoIntMessageList();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        global::System.Collections.Generic.List<TwoIntMessage> list = obj.Item;
                        global::System.Collections.Generic.List<TwoIntMessage> original = list;
                        if (list == null)
                        {
                            list = new global::System.Collections.Generic.List<TwoIntMessage>();
                        }
                        int fieldNumber = reader.FieldNumber;
                        do
                        {
                            global::System.Collections.Generic.List<TwoIntMessage> target = list;
                            ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
                            // The null argument guarantees a new TwoIntMessage per wire entry, so
                            // list entries are never merged.
                            TwoIntMessage item = Read((TwoIntMessage)null, reader);
                            global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
                            target.Add(item);
                        } while (reader.TryReadFieldHeader(fieldNumber));
                        original = object.ReferenceEquals((object)original, (object)list) ? null : list;
                        if (original != null)
                        {
                            obj.Item = original;
                        }
                        break;
                    }
                default:
                    {
                        if ((object)obj == null)
                        {
                            TwoIntMessageList created = new TwoIntMessageList();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj == null)
        {
            TwoIntMessageList created = new TwoIntMessageList();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// The field is written only when Value has a value, so null and 0 stay distinguishable on the
    /// wire. Null produces zero bytes, while 0 produces a header followed by a one-byte varint.
    /// </summary>
    private static void Write(OptionalIntMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(((object)obj).GetType(), typeof(OptionalIntMessage)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(OptionalIntMessage), ((object)obj).GetType());
        }
        int? optional = obj.Value;
        if (optional.HasValue)
        {
            int value = optional.GetValueOrDefault();
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
        }
    }

    /// <summary>
    /// Any occurrence of field 1 sets Value, so a present zero reads back as 0 and not null. If the
    /// field is absent, Value keeps whatever obj already held, which is null for a new instance.
    /// </summary>
    private static OptionalIntMessage Read(OptionalIntMessage obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            OptionalIntMessage created = new OptionalIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int? value = new int?(reader.ReadInt32());
                        obj.Value = value;
                        break;
                    }
                default:
                    {
                        if ((object)obj == null)
                        {
                            OptionalIntMessage created = new OptionalIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj == null)
        {
            OptionalIntMessage created = new OptionalIntMessage();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// The bool is always written as a varint, so false still costs a header and one byte.
    /// </summary>
    private static void Write(SingleBoolMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(((object)obj).GetType(), typeof(SingleBoolMessage)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SingleBoolMessage), ((object)obj).GetType());
        }
        bool value = obj.Value;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteBoolean(value, writer);
    }

    /// <summary>
    /// A missing field 1 leaves Value at its current setting, which is false for a new instance.
    /// </summary>
    private static SingleBoolMessage Read(SingleBoolMessage obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            SingleBoolMessage created = new SingleBoolMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        bool value = reader.ReadBoolean();
                        obj.Value = value;
                        break;
                    }
                default:
                    {
                        if ((object)obj == null)
                        {
                            SingleBoolMessage created = new SingleBoolMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj == null)
        {
            SingleBoolMessage created = new SingleBoolMessage();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// WriteInt32 with a plain Variant header encodes negative ints sign-extended to 64 bits, so
    /// any negative value takes ten bytes. The zigzag variant below avoids that cost.
    /// </summary>
    private static void Write(SingleIntMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(((object)obj).GetType(), typeof(SingleIntMessage)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SingleIntMessage), ((object)obj).GetType());
        }
        int value = obj.Value;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
    }

    /// <summary>
    /// A repeated field 1 keeps the last value read, and an absent one leaves Value unchanged.
    /// </summary>
    private static SingleIntMessage Read(SingleIntMessage obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            SingleIntMessage created = new SingleIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        int value = reader.ReadInt32();
                        obj.Value = value;
                        break;
                    }
                default:
                    {
                        if ((object)obj == null)
                        {
                            SingleIntMessage created = new SingleIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj == null)
        {
            SingleIntMessage created = new SingleIntMessage();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// The long is always written as a 64-bit varint, zero included.
    /// </summary>
    private static void Write(SingleLongMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(((object)obj).GetType(), typeof(SingleLongMessage)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SingleLongMessage), ((object)obj).GetType());
        }
        long value = obj.Value;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt64(value, writer);
    }

    /// <summary>
    /// Same merge rules as the int reader, but it uses ReadInt64 so the full 64-bit range survives.
    /// </summary>
    private static SingleLongMessage Read(SingleLongMessage obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            SingleLongMessage created = new SingleLongMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        long value = reader.ReadInt64();
                        obj.Value = value;
                        break;
                    }
                default:
                    {
                        if ((object)obj == null)
                        {
                            SingleLongMessage created = new SingleLongMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj == null)
        {
            SingleLongMessage created = new SingleLongMessage();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// SignedVariant selects zigzag encoding, which maps 0, -1, 1, -2 to 0, 1, 2, 3. For example,
    /// -3 is stored as 5 in one byte instead of ten.
    /// </summary>
    private static void Write(SingleSignIntMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(((object)obj).GetType(), typeof(SingleSignIntMessage)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(SingleSignIntMessage), ((object)obj).GetType());
        }
        int value = obj.Value;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.SignedVariant, writer);
        global::ProtoBuf.ProtoWriter.WriteInt32(value, writer);
    }

    private static SingleSignIntMessage Read(SingleSignIntMessage obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            SingleSignIntMessage created = new SingleSignIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // The header on the wire says only Variant. Hint switches the reader to
                        // zigzag decoding for this value, and without it the -3 above would read
                        // back as the raw 5.
                        reader.Hint(ProtoBuf.WireType.SignedVariant);
                        int value = reader.ReadInt32();
                        obj.Value = value;
                        break;
                    }
                default:
                    {
                        if ((object)obj == null)
                        {
                            SingleSignIntMessage created = new SingleSignIntMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj == null)
        {
            SingleSignIntMessage created = new SingleSignIntMessage();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// A null Value is omitted. An empty string is still written, as a header followed by a zero
    /// length.
    /// </summary>
    private static void Write(TextMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(((object)obj).GetType(), typeof(TextMessage)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(TextMessage), ((object)obj).GetType());
        }
        string value = obj.Value;
        if (value != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
            global::ProtoBuf.ProtoWriter.WriteString(value, writer);
        }
    }

    /// <summary>
    /// Only field 1 is recognised. An absent field leaves Value unchanged, which means null for a
    /// new instance.
    /// </summary>
    private static TextMessage Read(TextMessage obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            TextMessage created = new TextMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // The value is assigned only when the result is not null, so an existing
                        // Value is replaced only by a string actually read.
                        string value = reader.ReadString();
                        if (value != null)
                        {
                            obj.Value = value;
                        }
                        break;
                    }
                default:
                    {
                        if ((object)obj == null)
                        {
                            TextMessage created = new TextMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj == null)
        {
            TextMessage created = new TextMessage();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }

    /// <summary>
    /// Each nullable member is written only when it has a value, so an all-null object produces no
    /// bytes. The float members go out as Fixed32, four little-endian IEEE 754 bytes, and the int
    /// members go out as varints. floatValue and intValue are reused across members, and each is
    /// reloaded before its check.
    /// </summary>
    private static void Write(UserCashMessage obj, global::ProtoBuf.ProtoWriter writer)
    {
        if (object.ReferenceEquals(((object)obj).GetType(), typeof(UserCashMessage)) == false)
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UserCashMessage), ((object)obj).GetType());
        }
        float? floatValue = obj.Talls;
        if (floatValue.HasValue)
        {
            float talls = floatValue.GetValueOrDefault();
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(talls, writer);
        }
        floatValue = obj.Gold;
        if (floatValue.HasValue)
        {
            float gold = floatValue.GetValueOrDefault();
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(gold, writer);
        }
        int? intValue = obj.ArtCrystals;
        if (intValue.HasValue)
        {
            int artCrystals = intValue.GetValueOrDefault();
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(artCrystals, writer);
        }
        floatValue = obj.Warrior;
        if (floatValue.HasValue)
        {
            float warrior = floatValue.GetValueOrDefault();
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Fixed32, writer);
            global::ProtoBuf.ProtoWriter.WriteSingle(warrior, writer);
        }
        intValue = obj.Trophy;
        if (intValue.HasValue)
        {
            int trophy = intValue.GetValueOrDefault();
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(trophy, writer);
        }
        intValue = obj.Relicts;
        if (intValue.HasValue)
        {
            int relicts = intValue.GetValueOrDefault();
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
            global::ProtoBuf.ProtoWriter.WriteInt32(relicts, writer);
        }
    }

    /// <summary>
    /// Field numbers map as follows: 1 is Talls, 2 Gold, 3 ArtCrystals, 4 Warrior, 5 Trophy and 6
    /// Relicts. Only fields present on the wire are set, so on a passed-in obj the others keep
    /// their previous values, and a present zero becomes a non-null 0.
    /// </summary>
    private static UserCashMessage Read(UserCashMessage obj, global::ProtoBuf.ProtoReader reader)
    {
        int field;
        while ((field = reader.ReadFieldHeader()) > 0)
        {
            switch (field)
            {
                case 1:
                    {
                        if ((object)obj == null)
                        {
                            UserCashMessage created = new UserCashMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        // ReadSingle reads the four-byte fixed value written by WriteSingle.
                        // Wrapping it in float? marks the field as present.
                        obj.Talls = new float?(reader.ReadSingle());
                        break;
                    }
                case 2:
                    {
                        if ((object)obj == null)
                        {
                            UserCashMessage created = new UserCashMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.Gold = new float?(reader.ReadSingle());
                        break;
                    }
                case 3:
                    {
                        if ((object)obj == null)
                        {
                            UserCashMessage created = new UserCashMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.ArtCrystals = new int?(reader.ReadInt32());
                        break;
                    }
                case 4:
                    {
                        if ((object)obj == null)
                        {
                            UserCashMessage created = new UserCashMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.Warrior = new float?(reader.ReadSingle());
                        break;
                    }
                case 5:
                    {
                        if ((object)obj == null)
                        {
                            UserCashMessage created = new UserCashMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.Trophy = new int?(reader.ReadInt32());
                        break;
                    }
                case 6:
                    {
                        if ((object)obj == null)
                        {
                            UserCashMessage created = new UserCashMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        obj.Relicts = new int?(reader.ReadInt32());
                        break;
                    }
                default:
                    {
                        if ((object)obj == null)
                        {
                            UserCashMessage created = new UserCashMessage();
                            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
                            obj = created;
                        }
                        reader.SkipField();
                        break;
                    }
            }
        }
        if ((object)obj == null)
        {
            UserCashMessage created = new UserCashMessage();
            global::ProtoBuf.ProtoReader.NoteObject(created, reader);
            obj = created;
        }
        return obj;
    }
}

/*
 * Converts map and payment response messages to and from the protobuf wire format by hand-written
 * field handling on a TypeModel. Each Write overload first rejects runtime subtypes, then emits
 * the message's fields in ascending field-number order. A nested message is wrapped between
 * StartSubItem and EndSubItem, and the overload for that nested type is called for its body. Each
 * Read overload loops over field headers and merges them into the instance it is given, or creates
 * and registers one on the first field. Unknown fields are skipped, and a Read given null never
 * returns null. Writer and reader state pass down through these calls, so every Start must be
 * closed by its matching End before the next sibling field.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
    /// <summary>
    /// Merges one GlobalPositionResponseMessage from the reader into value, or into a new instance
    /// when value is null. Fields 1 and 2 overwrite RootPosition and Position, field 3 appends to
    /// Completed, and any other field is skipped.
    /// </summary>
    private static global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage Read(global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the message or of the current sub-item, which
        // ends the loop. Each positive result is the field number that picks the case below.
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    // The target is created only when the first field arrives, and NoteObject
                    // registers it with the reader before any member is set. The same guard
                    // repeats in every case, so whichever field comes first does the creation.
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage val = new global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    // Reusing num for the value does not disturb the loop: the switch has already
                    // chosen its branch, and the loop header reassigns num before the next test.
                    num = source.ReadInt32();
                    value.RootPosition = num;
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage val = new global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    num = source.ReadInt32();
                    value.Position = num;
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage val = new global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    
                    // Values are appended to the existing Completed list, so merging into a
                    // populated instance keeps its earlier entries. list__instance remembers the
                    // original reference so the setter can be skipped when the list was not
                    // replaced.
                    List<long> CompletedQuests = value.Completed;
                    var list__instance = CompletedQuests;
                        // When Completed is null, a new list collects the values and is attached
                        // to value only after reading, in the step further down.
                        if(CompletedQuests == null)
                       {
                           CompletedQuests = new List<long>();
                       }
                       
                       
                   // Repeated int64 values may arrive unpacked, one varint per field header, or
                   // packed in one length-delimited block, and the wire type of the header just
                   // read tells which. For example, three separate field-3 headers holding 4, 9
                   // and 12 take the first branch, while one field-3 block holding the same three
                   // varints takes the second.
                   if (source.WireType != WireType.String)
                    {
                        // The field number is kept so TryReadFieldHeader consumes the next header
                        // only if it repeats field 3, and leaves any other header for the outer
                        // loop. With fields 3, 3, 1 in sequence, two values are added, and field 1
                        // is then handled by its own case.
                        num = source.FieldNumber;
                        do
                        {
                            CompletedQuests.Add(source.ReadInt64());
                        } while (source.TryReadFieldHeader(num));
                    }
                    else
                    {
                        // StartSubItem limits reading to the block's length, and HasSubValue stays
                        // true while varint data remains inside it. EndSubItem must follow with
                        // the same token to return the reader to the enclosing message.
                        SubItemToken token2 = ProtoReader.StartSubItem(source);
                        while (ProtoReader.HasSubValue(WireType.Variant, source))
                        {
                            CompletedQuests.Add(source.ReadInt64());
                        }
                        ProtoReader.EndSubItem(token2, source);
                    }
                    // If the list was created here because Completed was null, the reference
                    // differs and the list is assigned to the property. If the values went into
                    // the existing list in place, list__instance becomes null and the setter is
                    // not called.
                    list__instance = (object)list__instance == CompletedQuests ? null : CompletedQuests;
                    if (list__instance != null)
                    {
                        value.Completed = list__instance;
                    }
                    
                    break;
                default:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage val = new global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    // Unknown field numbers are skipped rather than rejected, so input with extra
                    // fields still reads. The instance is still created, so a message holding only
                    // unknown fields yields an empty object rather than null.
                    source.SkipField();
                    break;
            }
        }
        // Reached when the message had no fields at all and value was null: a new, registered
        // instance is returned so the caller never receives null.
        if (((object)value) == null)
        {
            global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage val = new global::Transport.Messages.Responses.Newmap.GlobalPositionResponseMessage();
            ProtoReader.NoteObject(val, source);
            value = val;
        }
        return value;
    }

    /// <summary>
    /// Writes a ScoutingResponseMessage as fields 1 to 5 in order. Rating, Exp and Cash are always
    /// written, even when zero; Monsters entries and Opponent are written only when present, each
    /// as a length-delimited nested message.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage value, global::ProtoBuf.ProtoWriter dest)
    {
        // A runtime subtype of ScoutingResponseMessage makes ThrowUnexpectedSubtype throw, so this
        // overload encodes only the exact type.
        if (((object)value.GetType()) != typeof(global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage), value.GetType());
        int num = value.Rating;
        // Int32 values go out as varints; by the protobuf encoding, a negative value is
        // sign-extended to 64 bits and so takes ten bytes on the wire.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        global::System.Collections.Generic.List<global::Transport.Messages.Responses.Newmap.RaceInfo> val2 = value.Monsters;

        // A null Monsters list writes nothing for field 2, which a reader cannot tell apart from
        // an empty list.
        if (val2 != null)
        {
            // The enumerator is disposed in the finally block, so an exception thrown by a nested
            // Write still releases it.
            global::System.Collections.Generic.List<global::Transport.Messages.Responses.Newmap.RaceInfo>.Enumerator enumerator = val2.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    global::Transport.Messages.Responses.Newmap.RaceInfo current = enumerator.Current;
                    // Each RaceInfo becomes its own field-2 entry. StartSubItem and EndSubItem
                    // frame the body written by Write(RaceInfo) as one length-delimited value, so
                    // each token pair must wrap exactly one nested write.
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    SubItemToken token = ProtoWriter.StartSubItem(current, dest);
                    Write(current, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                ((global::System.IDisposable)/*(object)*/enumerator).Dispose();
            }
        }
        // Exp is written unconditionally, like Rating, so a zero is sent explicitly as field 3
        // with value 0.
        int num2 = value.Exp;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num2, dest);
        float num3 = value.Cash;
        // Cash is a float written as Fixed32, four bytes whatever its value, so the reader must
        // use ReadSingle for field 4.
        ProtoWriter.WriteFieldHeader(4, WireType.Fixed32, dest);
        ProtoWriter.WriteSingle(num3, dest);
        global::Transport.Messages.Common.User.UserRowInfoMessage val4 = value.Opponent;

        // Opponent is optional. When it is null, field 5 is omitted, and a reader merging into an
        // existing object leaves its own Opponent untouched.
        if (val4 != null)
        {
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            SubItemToken val5 = ProtoWriter.StartSubItem(val4, dest);
            Write(val4, dest);
            ProtoWriter.EndSubItem(val5, dest);
        }
    }

    /// <summary>
    /// Merges a ScoutingResponseMessage from the reader, with the same lazy creation and skipping
    /// of unknown fields as the other Read overloads. Scalar fields are overwritten, Monsters
    /// entries are appended, and Opponent is merged into any instance already present.
    /// </summary>
    private static global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage Read(global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage val = new global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 num = source.ReadInt32();
                    value.Rating = num;
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage val = new global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                     // New RaceInfo entries are appended to whatever list value already holds; a
                     // new list is made only if Monsters was null.
                     global::System.Collections.Generic.List<global::Transport.Messages.Responses.Newmap.RaceInfo> lval = value.Monsters;
                    var list__instance = lval;
                    if (lval == null)
                    {
                        lval = new global::System.Collections.Generic.List<global::Transport.Messages.Responses.Newmap.RaceInfo>();
                    }
                    // Repeated nested messages have no packed form, so there is no wire-type check
                    // here. Each entry carries its own field-2 header, and the loop continues
                    // while the next header is field 2 again.
                    num = source.FieldNumber;
                    do
                    {
                        var list = lval;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Passing null makes Read(RaceInfo) build a fresh element for each entry,
                        // so consecutive entries are not merged into one another.
                        var item = Read((global::Transport.Messages.Responses.Newmap.RaceInfo)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(num));
                    // Monsters is assigned only when the list was created here; an existing list
                    // was already filled in place.
                    list__instance = (object)list__instance == lval ? null : lval;
                    if (list__instance != null)
                    {
                        value.Monsters = list__instance;
                    }
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage val = new global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 num = source.ReadInt32();
                    value.Exp = num;
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage val = new global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 // Field 4 holds four fixed bytes, matching WriteSingle on the write side.
 float num2 = source.ReadSingle();
                    value.Cash = num2;
                    break;
                case 5:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage val = new global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 // The current Opponent is passed to the reader, so a repeated field 5 or a pre-filled instance is
 // merged into rather than replaced.
 global::Transport.Messages.Common.User.UserRowInfoMessage val3 = value.Opponent;
                    SubItemToken token2 = ProtoReader.StartSubItem(source);
                    global::Transport.Messages.Common.User.UserRowInfoMessage val4 = Read(val3, source);
                    ProtoReader.EndSubItem(token2, source);
                    // The result is assigned only when it is non-null, so a null result keeps the
                    // Opponent already on value.
                    global::Transport.Messages.Common.User.UserRowInfoMessage val2 = val4;
                    if (((object)val2) != null)
                    {
                        value.Opponent = val2;
                    }
                    break;
                 default:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage val = new global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (((object)value) == null)
        {
            global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage val = new global::Transport.Messages.Responses.Newmap.ScoutingResponseMessage();
            ProtoReader.NoteObject(val, source);
            value = val;
        }
        return value;
    }

    /// <summary>
    /// RaceInfo uses field numbers 1 and 3 and never writes 2; both fields are always written as
    /// varints, including zeros.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Newmap.RaceInfo value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value.GetType()) != typeof(global::Transport.Messages.Responses.Newmap.RaceInfo)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Newmap.RaceInfo), value.GetType());
        int num = value.Race;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        int num2 = value.Count;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num2, dest);
    }
    /// <summary>
    /// Reads a RaceInfo. Race and Count take the last occurrence of fields 1 and 3, and any other
    /// number, including 2, falls to the default case and is skipped.
    /// </summary>
    private static global::Transport.Messages.Responses.Newmap.RaceInfo Read(global::Transport.Messages.Responses.Newmap.RaceInfo value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.RaceInfo val = new global::Transport.Messages.Responses.Newmap.RaceInfo();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    num = source.ReadInt32();
                    value.Race = num;
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.RaceInfo val = new global::Transport.Messages.Responses.Newmap.RaceInfo();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    num = source.ReadInt32();
                    value.Count = num;
                    break;
 default:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Newmap.RaceInfo val = new global::Transport.Messages.Responses.Newmap.RaceInfo();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (((object)value) == null)
        {
            global::Transport.Messages.Responses.Newmap.RaceInfo val = new global::Transport.Messages.Responses.Newmap.RaceInfo();
            ProtoReader.NoteObject(val, source);
            value = val;
        }
        return value;
    }

    /// <summary>
    /// Writes Currency as a varint in field 1 and InsufficientCash as a four-byte float in field 2;
    /// both are always present in the output.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage value, global::ProtoBuf.ProtoWriter dest)
    {
        // A derived runtime type is rejected here, as in every Write overload.
        if (((object)value.GetType()) != typeof(global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage), value.GetType());
        int num = value.Currency;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        float num2 = value.InsufficientCash;
        ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, dest);
        ProtoWriter.WriteSingle(num2, dest);
    }

    /// <summary>
    /// Reads an InsufficientCashResponseMessage. A field missing from the input leaves that member
    /// at the value the instance already held.
    /// </summary>
    private static global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage Read(global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage val = new global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    num = source.ReadInt32();
                    value.Currency = num;
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage val = new global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 // Field 2 is read as four fixed bytes to match the Fixed32 write of InsufficientCash.
 float num2 = source.ReadSingle();
                    value.InsufficientCash = num2;
                    break;
                    default:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage val = new global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (((object)value) == null)
        {
            global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage val = new global::Transport.Messages.Responses.Payments.InsufficientCashResponseMessage();
            ProtoReader.NoteObject(val, source);
            value = val;
        }
        return value;
    }

    /// <summary>
    /// Writes DialogType in field 1, then one length-delimited field-2 entry per button in list
    /// order. With Buttons null, only field 1 is written.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Payments.PaymentDialogMessage value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value.GetType()) != typeof(global::Transport.Messages.Responses.Payments.PaymentDialogMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Payments.PaymentDialogMessage), value.GetType());
        int num = value.DialogType;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        global::System.Collections.Generic.List<global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage> val2 = value.Buttons;

        if (val2 != null)
        {
            // The enumerator is disposed in finally so that a throwing nested Write still releases
            // it.
            var enumerator = val2.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    var current = enumerator.Current;
                    ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                    var token = ProtoWriter.StartSubItem(current, dest);
                    Write(current, dest);
                    ProtoWriter.EndSubItem(token, dest);
                }
            }
            finally
            {
                ((global::System.IDisposable)/*(object)*/enumerator).Dispose();
            }
        }
    }

    /// <summary>
    /// Reads a PaymentDialogMessage. Buttons from each run of field-2 headers are appended to
    /// Buttons in wire order, and DialogType takes the last field-1 value.
    /// </summary>
    private static global::Transport.Messages.Responses.Payments.PaymentDialogMessage Read(global::Transport.Messages.Responses.Payments.PaymentDialogMessage value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    num = source.ReadInt32();
                    value.DialogType = num;
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 global::System.Collections.Generic.List<global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage> lval = value.Buttons;
                    var list__instance = lval;
                    if (lval == null)
                    {
                        lval = new global::System.Collections.Generic.List<global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage>();
                    }
                    // The loop consumes consecutive field-2 headers; a different header ends it
                    // and is left for the outer switch.
                    num = source.FieldNumber;
                    do
                    {
                        var list = lval;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Each button is read into a new instance, because null is passed as the
                        // target.
                        var item = Read((global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(num));
                    // The property is set only when a new list was created; otherwise the buttons
                    // were already added to the list value holds.
                    list__instance = (object)list__instance == lval ? null : lval;
                    if (list__instance != null)
                    {
                        value.Buttons = list__instance;
                    }
                    break;
                default:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (((object)value) == null)
        {
            global::Transport.Messages.Responses.Payments.PaymentDialogMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogMessage();
            ProtoReader.NoteObject(val, source);
            value = val;
        }
        return value;
    }

    /// <summary>
    /// Writes a payment button. ButtonId and Amount are always written. The nullable fields 3, 4,
    /// 5, 6 and 8 and the string field 7 are written only when they hold a value, so absence on the
    /// wire stands for null.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value.GetType()) != typeof(global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage), value.GetType());
        int num = value.ButtonId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num, dest);
        int num2 = value.Amount;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(num2, dest);
        global::System.Nullable<int> val2 = value.Bonus;
        // Example: Bonus = 0 writes field 3 with value 0 and reads back as 0, while Bonus = null
        // writes nothing, and the reader leaves Bonus as it was.
        if (val2 != null)
        {
            // After the null check, GetValueOrDefault returns the value held, never the default.
            int num3 = val2.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num3, dest);
        }
        // val2 is reused for Price. It is reassigned before each check, so an earlier field's
        // value cannot carry into a later one.
        val2 = value.Price;
        if (val2 != null)
        {
            int num4 = val2.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num4, dest);
        }
        global::System.Nullable<bool> val3 = value.Popular;
        if (val3 != null)
        {
            // By the protobuf encoding, a boolean is a one-byte varint, 1 for true and 0 for
            // false.
            bool flag = val3.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(flag, dest);
        }
        val3 = value.Action;
        if (val3 != null)
        {
            bool flag2 = val3.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
            ProtoWriter.WriteBoolean(flag2, dest);
        }
        // An empty string is still written as field 7 with length zero; only null omits the field.
        string strValue = value.StrPrice;
        if (strValue != null)
        {
            ProtoWriter.WriteFieldHeader(7, WireType.String, dest);
            ProtoWriter.WriteString(strValue, dest);
        }
        // PriceInUSDCentsForAnalytics follows the same rule as Bonus and Price: it is written in
        // field 8 only when it has a value.
        val2 = value.PriceInUSDCentsForAnalytics;
        if (val2 != null)
        {
            int num5 = val2.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
            ProtoWriter.WriteInt32(num5, dest);
        }
    }

    /// <summary>
    /// Reads a payment button. Each present nullable field is wrapped in a Nullable holding the
    /// value read, so HasValue is restored for exactly the fields the writer emitted. Absent fields
    /// keep the instance's current values.
    /// </summary>
    private static global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage Read(global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    num = source.ReadInt32();
                    value.ButtonId = num;
                    break;
                case 2:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    num = source.ReadInt32();
                    value.Amount = num;
                    break;
                case 3:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 // Any field-3 occurrence, even with value 0, produces a Nullable with HasValue true.
 global::System.Nullable<int> nullable2 = new global::System.Nullable<int>(source.ReadInt32());
                    value.Bonus = nullable2;
                    break;
                case 4:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 global::System.Nullable<int> nullable = new global::System.Nullable<int>(source.ReadInt32());
                    value.Price = nullable;
                    break;
                case 5:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 // Fields 5 and 6 become Nullable<bool>; a 0 on the wire yields false with HasValue true, not
 // null.
 global::System.Nullable<bool> nullable4 = new global::System.Nullable<bool>(source.ReadBoolean());
                    value.Popular = nullable4;
                    break;
                case 6:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 global::System.Nullable<bool> nullable3 = new global::System.Nullable<bool>(source.ReadBoolean());
                    value.Action = nullable3;
                    break;
                case 7:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 // The result of ReadString is assigned only when it is non-null, so a null result leaves the
 // existing StrPrice in place.
 string strValue = source.ReadString();
                    if (((object)strValue) != null)
                    {
                        value.StrPrice = strValue;
                    }
                    break;
                case 8:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 // Field 8 is read like fields 3 and 4: a varint wrapped in Nullable<int>.
 global::System.Nullable<int> nullable5 = new global::System.Nullable<int>(source.ReadInt32());
                    value.PriceInUSDCentsForAnalytics = nullable5;
                    break;
                default:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (((object)value) == null)
        {
            global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogButtonMessage();
            ProtoReader.NoteObject(val, source);
            value = val;
        }
        return value;
    }

    /// <summary>
    /// Writes the dialog list as repeated field 1, one nested PaymentDialogMessage per entry, in
    /// list order.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage value, global::ProtoBuf.ProtoWriter dest)
    {
        if (((object)value.GetType()) != typeof(global::Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage), value.GetType());
        global::System.Collections.Generic.List<global::Transport.Messages.Responses.Payments.PaymentDialogMessage> val2 = value.Items;
        // With Items null, nothing at all is written, so the encoded body is empty. Reading that
        // body back yields a new instance whose Items is left as constructed.
        if (val2 == null) return;
        global::System.Collections.Generic.List<global::Transport.Messages.Responses.Payments.PaymentDialogMessage>.Enumerator enumerator = val2.GetEnumerator();
        try
        {
            while (enumerator.MoveNext())
            {
                var current = enumerator.Current;
                ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
                // Each dialog is framed as its own sub-item, and its buttons nest one level deeper
                // inside it.
                var token = ProtoWriter.StartSubItem(current, dest);
                Write(current, dest);
                ProtoWriter.EndSubItem(token, dest);
            }
        }
        finally
        {
            ((global::System.IDisposable)/*(object)*/enumerator).Dispose();
        }
    }

    /// <summary>
    /// Reads the dialog list. Each run of field-1 headers appends new PaymentDialogMessage
    /// instances to Items, and the list is created only when Items is null.
    /// </summary>
    private static global::Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage Read(global::Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage value, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while ((num = source.ReadFieldHeader()) > 0)
        {
            switch (num)
            {
                case 1:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
 global::System.Collections.Generic.List<global::Transport.Messages.Responses.Payments.PaymentDialogMessage> lval = value.Items;
                    var list__instance = lval;
                    if (lval == null)
                    {
                        lval = new global::System.Collections.Generic.List<global::Transport.Messages.Responses.Payments.PaymentDialogMessage>();
                    }
                    num = source.FieldNumber;
                    do
                    {
                        var list = lval;
                        SubItemToken token = ProtoReader.StartSubItem(source);
                        // Each dialog, including its nested buttons, is read into a fresh instance
                        // while the sub-item token limits the reader to that dialog's bytes.
                        var item = Read((global::Transport.Messages.Responses.Payments.PaymentDialogMessage)null, source);
                        ProtoReader.EndSubItem(token, source);
                        list.Add(item);
                    } while (source.TryReadFieldHeader(num));
                    // Items is reassigned only when the list was created here; an existing list
                    // was already extended in place.
                    list__instance = (object)list__instance == lval ? null : lval;
                    if (list__instance != null)
                    {
                        value.Items = list__instance;
                    }
                    break;
                 default:
                    if (((object)value) == null)
                    {
                        global::Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage();
                        ProtoReader.NoteObject(val, source);
                        value = val;
                    }
                    source.SkipField();
                    break;
            }
        }
        if (((object)value) == null)
        {
            global::Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage val = new global::Transport.Messages.Responses.Payments.PaymentDialogsResponseMessage();
            ProtoReader.NoteObject(val, source);
            value = val;
        }
        return value;
    }

    /// <summary>
    /// Writes Sku in field 1 only when it is non-null, then Result in field 2 always, so false is
    /// still sent explicitly as 0.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage value, global::ProtoBuf.ProtoWriter dest)
    {
        // A runtime subtype is rejected before any byte is written, so a failed call leaves no
        // partial fields for this message.
        if (((object)value.GetType()) != typeof(global::Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage), value.GetType());
        string text = value.Sku;
        if (text != null)
        {
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            ProtoWriter.WriteString(text, dest);
        }
        bool flag = value.Result;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteBoolean(flag, dest);
    }
}

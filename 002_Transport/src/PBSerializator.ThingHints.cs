/*
 * Converts several thing-hint and recipe message types to and from the protocol-buffer wire
 * format, as static Read and Write methods on a protobuf-net TypeModel. Each Read walks the
 * incoming field headers in a loop and sets the matching property. It creates the target instance
 * only when it first needs one, and nested messages are handed to the Read overload for their own
 * type between sub-item tokens. Each Write checks that the object is of the exact expected type
 * and then emits the fields in ascending field-number order. Nested objects and list elements are
 * delegated to the Write overload for their type.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
namespace PBSerializator;
#pragma warning disable 1591       // no XML doc comments
#pragma warning disable 618        // ignore the Obsolete "use surrogate" error
#pragma warning disable 612        // ignore the Obsolete "deprecated" error
public sealed partial class PBSerializator : TypeModel {
    /// <summary>
    /// Builds or merges a ContextInventoryThingHintResponseMessage from the reader. A non-null
    /// value is updated in place: scalars are overwritten and list elements are appended. A null
    /// value is replaced by a new instance when the first field arrives. Field numbers map as
    /// follows: 1 to 3 are ints, 4 to 8 are nullable scalars, 9 and 10 are nested messages, and 11
    /// is a repeated nested message. The method always returns a non-null object, even for an empty
    /// payload.
    /// </summary>
    private static Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage Read(Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage value, ProtoReader source) {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
        // loop. Fields may arrive in any order, and each header is handled on its own.
        while((num = source.ReadFieldHeader()) > 0) {
            int tmp;
            switch(num) {
                case 1: {
                    // The instance is created lazily inside each case, so a caller-supplied value
                    // is kept and merged into rather than replaced.
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
                        // The freshly created object is registered with the reader right away,
                        // before any of its fields are read, so it is known to the reader from
                        // that point on.
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.InventoryId = tmp;
                    continue;
                }
                case 2: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.CanUseMask = tmp;
                    continue;
                }
                case 3: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.ActionMask = tmp;
                    continue;
                }
                case 4: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    // Assigning the read value makes the nullable property non-null. If field 4
                    // never arrives, Wear keeps its previous value, which is null for a fresh
                    // instance. This is how "absent" stays distinct from an explicit 0.
                    int? nullable = source.ReadInt32();
                    value.Wear = nullable;
                    continue;
                }
                case 5: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    // Same presence rule as the other nullable fields: Bound becomes true or false
                    // only when field 5 is present.
                    bool? nullable = source.ReadBoolean();
                    value.Bound = nullable;
                    continue;
                }
                case 6: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    bool? nullable = source.ReadBoolean();
                    value.ClanThing = nullable;
                    continue;
                }
                case 7: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    // RemoveTime is read as a 64-bit varint into a nullable long. It stays null
                    // when field 7 is missing.
                    long? nullable = source.ReadInt64();
                    value.RemoveTime = nullable;
                    continue;
                }
                case 8: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    int? nullable = source.ReadInt32();
                    value.PrescriptionResultThingCanUse = nullable;
                    continue;
                }
                case 9: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    // The existing ParamDeltas object is passed to its Read, so repeated
                    // occurrences of field 9 merge into one nested object instead of replacing it.
                    Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage tmpObj11 = value.ParamDeltas;
                    // StartSubItem limits the reader to the length-delimited bytes of this nested
                    // message. EndSubItem must then be called with the same token so the outer
                    // loop resumes right after those bytes. Skipping EndSubItem would misalign
                    // every later field header.
                    SubItemToken paramDeltas_c2_token = ProtoReader.StartSubItem(source);
                    Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage tmpObj12 = Read(tmpObj11, source);
                    ProtoReader.EndSubItem(paramDeltas_c2_token, source);
                    Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage tmp2 = tmpObj12;
                    // The property is assigned only when the nested Read returns an instance. A
                    // null result leaves the current ParamDeltas untouched.
                    if(tmp2 != null) value.ParamDeltas = tmp2;
                    continue;
                }
                case 10: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    // SellPrice follows the same merge-into-existing pattern as ParamDeltas, but
                    // for field 10.
                    Transport.Messages.Common.User.UserCashMessage tmpObj13 = value.SellPrice;
                    SubItemToken sellPrice_c2_token = ProtoReader.StartSubItem(source);
                    Transport.Messages.Common.User.UserCashMessage tmpObj14 = Read(tmpObj13, source);
                    ProtoReader.EndSubItem(sellPrice_c2_token, source);
                    Transport.Messages.Common.User.UserCashMessage tmp3 = tmpObj14;
                    if(tmp3 != null) value.SellPrice = tmp3;
                    continue;
                }
                case 11: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    // Reads a run of consecutive field-11 entries into ComponentsCount. tmpList15
                    // remembers the list the property already held, so the code can later tell
                    // whether a new list was created.
                    List<Transport.Messages.Common.List.TwoIntMessage> tmpValue15 = value.ComponentsCount;
                    List<Transport.Messages.Common.List.TwoIntMessage> tmpList15 = tmpValue15;
                    if(tmpValue15 == null) {
                        tmpValue15 = new List<Transport.Messages.Common.List.TwoIntMessage>();
                    }
                    // Keeps the current field number (11) so TryReadFieldHeader only consumes the
                    // next header when it is another field-11 entry.
                    tmp = source.FieldNumber;
                    // Each element is its own length-delimited sub-item with a fresh
                    // TwoIntMessage. Example: three field-11 entries in a row give one pass
                    // through this case and three Add calls. If another field appears between
                    // field-11 entries, the case is entered again, and later elements are appended
                    // to the list assigned earlier.
                    do {
                        List<Transport.Messages.Common.List.TwoIntMessage> tmpValue16 = tmpValue15;
                        SubItemToken componentsCount_tmp_token = ProtoReader.StartSubItem(source);
                        // A null seed forces the element Read to build a new TwoIntMessage, so
                        // elements never share state with earlier ones.
                        Transport.Messages.Common.List.TwoIntMessage tmp17 = Read((Transport.Messages.Common.List.TwoIntMessage)null, source);
                        ProtoReader.EndSubItem(componentsCount_tmp_token, source);
                        tmpValue16.Add(tmp17);
                    } while(source.TryReadFieldHeader(tmp));
                    // If the property already held a list, elements were appended to it in place
                    // and no assignment is needed, so tmpList15 becomes null. Only a newly created
                    // list is stored back. Example: a null ComponentsCount gets a new list on the
                    // first field-11 run. On a second run that same list is reused, and the
                    // ReferenceEquals test is true.
                    tmpList15 = ReferenceEquals(tmpList15, tmpValue15) ? null : tmpValue15;
                    if(tmpList15 != null) value.ComponentsCount = tmpList15;
                    continue;
                }
                // Unknown field numbers are skipped using their wire type, so payloads carrying
                // extra fields still deserialize. An instance is still created, so a message made
                // only of unknown fields yields an empty object rather than null.
                default: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    continue;
                }
            }
        }
        // Reached when the stream held no fields at all and no value was supplied. A new default
        // instance is returned so callers never receive null.
        if(value == null) {
            value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextInventoryThingHintResponseMessage();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Serializes a ContextThingHintResponseMessage as fields 1 to 5. The ints ThingId, CanUseMask
    /// and ActionMask are always written, even when they are 0. Field 4 is written only when it has
    /// a value, and field 5 only when it is non-null.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage obj, ProtoWriter dest) {
        // Only the exact declared type is accepted. A derived type throws through
        // ThrowUnexpectedSubtype instead of being written with just the base fields.
        if((((object)obj).GetType() != typeof(Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage))) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage), ((object)obj).GetType());
        int tmp1 = obj.ThingId;
        // A Variant header for field 1 encodes as (1 << 3) | 0, which is the single byte 0x08. The
        // int then follows as a varint, so 300 takes two bytes and a negative value takes ten.
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp1, dest);
        int tmp2 = obj.CanUseMask;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp2, dest);
        int tmp3 = obj.ActionMask;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp3, dest);
        int? tmp4 = obj.PrescriptionResultThingCanUse;
        // Absent nullables emit nothing, so the reader leaves PrescriptionResultThingCanUse null.
        // GetValueOrDefault is only reached once HasValue is known to be true.
        if(tmp4 != null) {
            int tmp5 = tmp4.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(tmp5, dest);
        }
        Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage tmp6 = obj.ParamDeltas;
        if(tmp6 != null) {
            // Nested messages use the length-delimited wire type. For field 5 the header is (5 <<
            // 3) | 2, which is 42. StartSubItem and EndSubItem let the nested bytes be wrapped in
            // a length prefix, and the two calls must be paired around the inner Write.
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            SubItemToken paramDeltas_token = ProtoWriter.StartSubItem(tmp6, dest);
            Write(tmp6, dest);
            ProtoWriter.EndSubItem(paramDeltas_token, dest);
        }
    }
    /// <summary>
    /// Reads a ContextThingHintResponseMessage. It uses the same field numbers as the matching
    /// Write: 1 to 3 are ints, 4 is the nullable int, and 5 is the nested ParamDeltas. ParamDeltas
    /// is field 5 here but field 9 in the inventory variant above, so the two types do not share a
    /// layout. Unknown fields are skipped, and an empty payload still yields a new instance.
    /// </summary>
    private static Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage Read(Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage value, ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            int tmp;
            switch(num) {
                case 1: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.ThingId = tmp;
                    continue;
                }
                case 2: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.CanUseMask = tmp;
                    continue;
                }
                case 3: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.ActionMask = tmp;
                    continue;
                }
                case 4: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    // Field 4 arriving sets PrescriptionResultThingCanUse. When field 4 is absent,
                    // the property keeps its prior value.
                    int? nullable = source.ReadInt32();
                    value.PrescriptionResultThingCanUse = nullable;
                    continue;
                }
                case 5: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    // As in the inventory reader, the current ParamDeltas is passed in so that
                    // repeated field-5 occurrences merge into one object. The sub-item token pair
                    // confines the nested Read to its own bytes.
                    Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage tmpObj17 = value.ParamDeltas;
                    SubItemToken paramDeltas_c2_token = ProtoReader.StartSubItem(source);
                    Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage tmpObj18 = Read(tmpObj17, source);
                    ProtoReader.EndSubItem(paramDeltas_c2_token, source);
                    Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage tmp8 = tmpObj18;
                    if(tmp8 != null) value.ParamDeltas = tmp8;
                    continue;
                }
                default: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    continue;
                }
            }
        }
        // Guarantees a non-null result when the stream carried no fields and no value was passed
        // in.
        if(value == null) {
            value = new Transport.Messages.Responses.Things.Thinginfo.Contextinfo.ContextThingHintResponseMessage();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Serializes a GeneralPrescriptionInfoMessage as fields 1 to 16 in ascending order. Int fields
    /// are always written, including zeros. The two strings are written only when non-null. Price
    /// is a fixed 4-byte float, RemoveTime is written only when set, and Components become one
    /// length-delimited entry per element.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage obj, ProtoWriter dest) {
        // An exact-type check: a subclass instance throws rather than being partly serialized.
        if((((object)obj).GetType() != typeof(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage))) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage), ((object)obj).GetType());
        int tmp1 = obj.ThingId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp1, dest);
        int tmp2 = obj.SubType;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp2, dest);
        string tmp3 = obj.Image;
        // A null Image produces no field 3 at all, so a reader into a fresh instance leaves Image
        // at its default. An empty string is still written, with a zero length.
        if(tmp3 != null) {
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(tmp3, dest);
        }
        int tmp4 = obj.Rarity;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp4, dest);
        int tmp5 = obj.Profession;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp5, dest);
        int tmp6 = obj.ProfessionValue;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp6, dest);
        int tmp7 = obj.SuccessPercent;
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp7, dest);
        float tmp8 = obj.Price;
        // Price uses the Fixed32 wire type with header (8 << 3) | 5, which is 69, followed by
        // exactly four bytes of the IEEE single. It is therefore always five bytes, whatever the
        // value.
        ProtoWriter.WriteFieldHeader(8, WireType.Fixed32, dest);
        ProtoWriter.WriteSingle(tmp8, dest);
        int tmp9 = obj.ResultThingId;
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp9, dest);
        string tmp10 = obj.ResultThingImage;
        if(tmp10 != null) {
            ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
            ProtoWriter.WriteString(tmp10, dest);
        }
        int tmp11 = obj.ResultThingCount;
        ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp11, dest);
        int tmp12 = obj.ResultThingSubtype;
        ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp12, dest);
        int tmp13 = obj.ResultThingLevel;
        ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp13, dest);
        int tmp14 = obj.ResultThingRarity;
        ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp14, dest);
        long? tmp15 = obj.RemoveTime;
        // RemoveTime is written as a 64-bit varint only when it has a value. A missing value keeps
        // field 15 out of the output entirely.
        if(tmp15 != null) {
            long tmp16 = tmp15.GetValueOrDefault();
            ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
            ProtoWriter.WriteInt64(tmp16, dest);
        }
        List<Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage> tmp17 = obj.Components;
        // A null Components list writes nothing. An empty list also writes nothing, so after a
        // round trip both come back as a null list on a fresh instance.
        if(tmp17 != null) {
            // The list enumerator is disposed in the finally block, so it is released even if
            // writing an element throws.
            List<Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage>.Enumerator en = tmp17.GetEnumerator();
            try {
                while(en.MoveNext()) {
                    Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage item = en.Current;
                    // Each element gets its own field-16 header and length-delimited body, which
                    // is the unpacked repeated layout the reader's do/while loop expects. Every
                    // element must be non-null, since the element Write calls GetType on it.
                    ProtoWriter.WriteFieldHeader(16, WireType.String, dest);
                    SubItemToken components_token = ProtoWriter.StartSubItem(item, dest);
                    Write(item, dest);
                    ProtoWriter.EndSubItem(components_token, dest);
                }
            }
            finally {
                en.Dispose();
            }
        }
    }
    /// <summary>
    /// Reads a GeneralPrescriptionInfoMessage using the same 16 field numbers the Write emits. A
    /// supplied instance is merged into: scalars are overwritten, Components is appended to, and a
    /// null string result does not clear Image or ResultThingImage. Unknown fields are skipped, and
    /// the result is never null.
    /// </summary>
    private static Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage Read(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage value, ProtoReader source) {
        int num;
        while((num = source.ReadFieldHeader()) > 0) {
            int tmp;
            switch(num) {
                case 1: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.ThingId = tmp;
                    continue;
                }
                case 2: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.SubType = tmp;
                    continue;
                }
                case 3: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    // The Image property is assigned only when the reader yields a non-null
                    // string.
                    string tmp2 = source.ReadString();
                    if(tmp2 != null) value.Image = tmp2;
                    continue;
                }
                case 4: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.Rarity = tmp;
                    continue;
                }
                case 5: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.Profession = tmp;
                    continue;
                }
                case 6: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.ProfessionValue = tmp;
                    continue;
                }
                case 7: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.SuccessPercent = tmp;
                    continue;
                }
                case 8: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    // Field 8 is read as a 4-byte float to match the Fixed32 encoding the Write
                    // uses for Price.
                    float tmp3 = source.ReadSingle();
                    value.Price = tmp3;
                    continue;
                }
                case 9: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.ResultThingId = tmp;
                    continue;
                }
                case 10: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    string tmp2 = source.ReadString();
                    if(tmp2 != null) value.ResultThingImage = tmp2;
                    continue;
                }
                case 11: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.ResultThingCount = tmp;
                    continue;
                }
                case 12: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.ResultThingSubtype = tmp;
                    continue;
                }
                case 13: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.ResultThingLevel = tmp;
                    continue;
                }
                case 14: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    tmp = source.ReadInt32();
                    value.ResultThingRarity = tmp;
                    continue;
                }
                case 15: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    // Field 15 arriving sets RemoveTime from a 64-bit varint. When field 15 is
                    // absent, the property keeps its prior value.
                    long? nullable = source.ReadInt64();
                    value.RemoveTime = nullable;
                    continue;
                }
                case 16: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    // Collects consecutive field-16 entries into Components. Each element is read
                    // from its own sub-item into a new GeneralPrescriptionInfoComponentMessage.
                    List<Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage> tmpValue43 = value.Components;
                    List<Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage> tmpList43 = tmpValue43;
                    if(tmpValue43 == null) {
                        tmpValue43 = new List<Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage>();
                    }
                    // Saves field number 16 so the loop continues only while the next header is
                    // another field-16 entry. Any other header is left for the outer switch.
                    tmp = source.FieldNumber;
                    do {
                        List<Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage> tmpValue44 = tmpValue43;
                        SubItemToken components_tmp_token = ProtoReader.StartSubItem(source);
                        Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage tmp45 = Read((Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage)null, source);
                        ProtoReader.EndSubItem(components_tmp_token, source);
                        tmpValue44.Add(tmp45);
                    } while(source.TryReadFieldHeader(tmp));
                    // A list that already existed was filled in place and needs no assignment.
                    // Only a list created above is stored into Components. Example: two field-16
                    // entries into a fresh object create a new list of two, and that list is
                    // assigned.
                    tmpList43 = ReferenceEquals(tmpList43, tmpValue43) ? null : tmpValue43;
                    if(tmpList43 != null) value.Components = tmpList43;
                    continue;
                }
                default: {
                    if(value == null) {
                        value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
                        ProtoReader.NoteObject(value, source);
                    }
                    source.SkipField();
                    continue;
                }
            }
        }
        if(value == null) {
            value = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoMessage();
            ProtoReader.NoteObject(value, source);
        }
        return value;
    }

    /// <summary>
    /// Serializes one recipe component as fields 1 to 6. ThingId, Count, Thingsubtype, Level and
    /// Rarity are always written as int varints, even when 0. Image, at field 2, is skipped when
    /// null. The parent Write calls this between StartSubItem and EndSubItem, so the component
    /// bytes end up length-prefixed under field 16.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage obj, ProtoWriter dest) {
        // Rejects any derived type with ThrowUnexpectedSubtype, matching the other Write methods.
        if((((object)obj).GetType() != typeof(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage))) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage), ((object)obj).GetType());
        int tmp1 = obj.ThingId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp1, dest);
        string tmp2 = obj.Image;
        // A null Image omits field 2, and the remaining fields keep their numbers, so the reader's
        // field mapping is unaffected.
        if(tmp2 != null) {
            ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
            ProtoWriter.WriteString(tmp2, dest);
        }
        int tmp3 = obj.Count;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp3, dest);
        int tmp4 = obj.Thingsubtype;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp4, dest);
        int tmp5 = obj.Level;
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp5, dest);
        int tmp6 = obj.Rarity;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteInt32(tmp6, dest);
    }
}
#pragma warning restore 618
#pragma warning restore 612
#pragma warning restore 1591

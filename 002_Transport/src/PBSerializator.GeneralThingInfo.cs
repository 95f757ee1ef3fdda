/*
 * Reads three message types from protocol-buffers wire data and writes two of them back, using the
 * low-level ProtoReader and ProtoWriter of protobuf-net inside a TypeModel subclass. Each Read
 * loops over field headers and switches on the field number. It fills the object it was given, or
 * creates one the first time it needs it, and skips field numbers it does not know. Each Write
 * emits fields in ascending number order and leaves out unset nullable values and null references.
 * GeneralThingInfoMessage carries a params message as field 8, so its Write and Read call the
 * params overloads between StartSubItem and EndSubItem. Most params fields travel as zigzag signed
 * varints, so the wire type each writer chooses has to match the reader's Hint calls field by
 * field.
 */
using ProtoBuf.Meta;
using ProtoBuf;
using System;

#pragma warning disable 1591, 0612, 3021

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel {
    
    /// <summary>
    /// Fills instance, or a new object when instance is null, from the fields of the current
    /// message and returns it. The result is never null, because a message with no fields still
    /// gets a fresh object after the loop. Fields 1 and 3 to 6 are read as plain varint Int32
    /// values, field 2 is read as a string, and every other field number is skipped.
    /// </summary>
    private static Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage Read(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage instance, ProtoReader source) {
        int read;
        // ReadFieldHeader yields the next field number, or 0 once the message or the enclosing
        // sub-item's length is used up, and that ends the loop. A field number that appears twice
        // is read twice, so the last value wins for scalars. For example, field 3 arriving as 5
        // and then as 7 leaves Count at 7.
        while ((read = source.ReadFieldHeader()) > 0) {
            System.Int32 tmpRead;
            switch (read) {
            case 1:
                // Creation waits for the first field so that a caller-supplied instance is reused
                // and filled in place. The same guard sits in every case because any field may
                // arrive first.
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage();
                    // Registers the newly built object with the reader straight after
                    // construction, before any of its properties are set.
                    ProtoReader.NoteObject(instance, source);
                }
                // Read as a plain varint with no Hint, so the sender must have used ordinary
                // Variant encoding for this field, not zigzag; otherwise negative numbers decode
                // wrongly.
                tmpRead = source.ReadInt32();
                instance.ThingId = tmpRead;
                break;
            case 2:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                System.String tmpRead0 = source.ReadString();
                // Image is assigned only when the reader returns a string, so a value already on a
                // passed-in instance is not replaced by null.
                if (tmpRead0 != null) {
                    instance.Image = tmpRead0;
                }
                break;
            case 3:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                tmpRead = source.ReadInt32();
                instance.Count = tmpRead;
                break;
            case 4:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                tmpRead = source.ReadInt32();
                instance.Thingsubtype = tmpRead;
                break;
            case 5:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                tmpRead = source.ReadInt32();
                instance.Level = tmpRead;
                break;
            case 6:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                tmpRead = source.ReadInt32();
                instance.Rarity = tmpRead;
                break;
            // Unknown field numbers, such as a field 7 in this message, are passed over rather
            // than causing a failure, so data that carries extra fields still reads. The instance
            // is still created here, which keeps the return value non-null.
            default:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                // SkipField uses the wire type from the header to know how much to pass over,
                // whether a varint, a fixed-width value or a whole length-delimited block.
                source.SkipField();
                break;
            }
        }
        // Reached only when the message held no fields at all. An empty payload then decodes to an
        // object with default property values rather than to null.
        if ((object)instance == null) {
            instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralPrescriptionInfoComponentMessage();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    
    /// <summary>
    /// Writes fields 1 to 11 in ascending order. ThingId, SubType and Rarity are always written,
    /// even when 0. Image, AddedParams and the nullable properties are written only when set, so a
    /// null property is absent on the wire while a nullable holding 0 is still sent. instance must
    /// not be null, because GetType is called on it first.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage instance, ProtoWriter dest) {
        // Compares the Type objects by reference, so only an instance of exactly this class
        // passes. An object of a derived class throws instead of being written as the base type.
        if ((object)instance.GetType() != (object)typeof(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage), instance.GetType());
        }
        {
            System.Int32 writePackedLocal = instance.ThingId;
            // The header carries field number 1 and varint wire type 0 ahead of the value. As a
            // plain varint, a negative Int32 is sign-extended and costs ten bytes.
            ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
            ProtoWriter.WriteInt32(writePackedLocal, dest);
        }
        {
            System.Int32 writePackedLocal0 = instance.SubType;
            ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
            ProtoWriter.WriteInt32(writePackedLocal0, dest);
        }
        {
            // Image is written as a length-delimited string. A null Image writes neither header
            // nor value, while an empty string is still sent with length 0.
            System.String writePackedLocal1 = instance.Image;
            if (writePackedLocal1 != null) {
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                ProtoWriter.WriteString(writePackedLocal1, dest);
            }
        }
        {
            System.Int32 writePackedLocal2 = instance.Rarity;
            ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
            ProtoWriter.WriteInt32(writePackedLocal2, dest);
        }
        {
            // From here on, nullable properties are written only when they hold a value. Because
            // the reader assigns only the fields it finds, a Level of 0 round-trips as 0, while a
            // null Level leaves the receiving object's Level untouched.
            System.Nullable<System.Int32> writePackedLocal3 = instance.Level;
            if (writePackedLocal3 != null) {
                // GetValueOrDefault runs only after the null check, so it returns the stored value
                // and never the default.
                System.Int32 writePackedLocalValue = ((System.Nullable<System.Int32>)writePackedLocal3).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal5 = instance.Durability;
            if (writePackedLocal5 != null) {
                System.Int32 writePackedLocalValue0 = ((System.Nullable<System.Int32>)writePackedLocal5).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue0, dest);
            }
        }
        {
            // RemoveTime is the only 64-bit field in this message. It is paired with ReadInt64 for
            // field 7 in the reader below.
            System.Nullable<System.Int64> writePackedLocal7 = instance.RemoveTime;
            if (writePackedLocal7 != null) {
                System.Int64 writePackedLocalValue1 = ((System.Nullable<System.Int64>)writePackedLocal7).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
                ProtoWriter.WriteInt64(writePackedLocalValue1, dest);
            }
        }
        {
            // AddedParams is nested as field 8 in length-delimited form, with the params fields
            // inside it.
            Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage writePackedLocal9 = instance.AddedParams;
            // A null AddedParams writes nothing for field 8, and a reader then leaves the
            // receiving object's AddedParams as it was.
            if ((object)writePackedLocal9 != null) {
                ProtoWriter.WriteFieldHeader(8, WireType.String, dest);
                // StartSubItem opens a length-prefixed section whose length is known only after
                // the nested fields have been written. The token it returns must be handed to
                // EndSubItem to close that section.
                SubItemToken writePackedLocalToken = ProtoWriter.StartSubItem(writePackedLocal9, dest);
                // Resolves to the GeneralThingInfoParamsMessage overload below, which writes only
                // the params properties that are set.
                Write(writePackedLocal9, dest);
                // Closes the sub-item and completes its length prefix. This must happen before
                // field 9 is written, so that fields 9 to 11 stay outside the nested message.
                ProtoWriter.EndSubItem(writePackedLocalToken, dest);
            }
        }
        {
            // Fields 9 to 11 follow the same pattern as fields 5 and 6: plain varints, left out
            // when null.
            System.Nullable<System.Int32> writePackedLocal11 = instance.PreferableClassMask;
            if (writePackedLocal11 != null) {
                System.Int32 writePackedLocalValue2 = ((System.Nullable<System.Int32>)writePackedLocal11).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue2, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal12 = instance.RecipeLootabilitygroup;
            if (writePackedLocal12 != null) {
                System.Int32 writePackedLocalValue3 = ((System.Nullable<System.Int32>)writePackedLocal12).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(10, WireType.Variant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue3, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal13 = instance.RecipeMinProfValue;
            if (writePackedLocal13 != null) {
                System.Int32 writePackedLocalValue4 = ((System.Nullable<System.Int32>)writePackedLocal13).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(11, WireType.Variant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue4, dest);
            }
        }
    }
    
    /// <summary>
    /// Mirrors the Write above. It reads fields 1 to 11, using ReadInt64 only for field 7 and the
    /// nested params reader for field 8, and skips any other field number. Like the other readers,
    /// it fills the given instance or creates one, and it never returns null. Properties whose
    /// fields are missing from the data keep whatever value they already had.
    /// </summary>
    private static Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage Read(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage instance, ProtoReader source) {
        int read;
        while ((read = source.ReadFieldHeader()) > 0) {
            // Scratch variables for 32-bit and 64-bit values, reused by whichever case runs on
            // each pass of the loop.
            System.Int32 tmpRead;
            System.Int64 tmpRead0;
            switch (read) {
            case 1:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                tmpRead = source.ReadInt32();
                instance.ThingId = tmpRead;
                break;
            case 2:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                tmpRead = source.ReadInt32();
                instance.SubType = tmpRead;
                break;
            case 3:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                // A null from ReadString leaves any Image already on the instance in place.
                System.String tmpRead1 = source.ReadString();
                if (tmpRead1 != null) {
                    instance.Image = tmpRead1;
                }
                break;
            case 4:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                tmpRead = source.ReadInt32();
                instance.Rarity = tmpRead;
                break;
            case 5:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                // The int result converts implicitly to the nullable property, so a field that is
                // present always produces a non-null Level.
                instance.Level = source.ReadInt32();
                break;
            case 6:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                instance.Durability = source.ReadInt32();
                break;
            case 7:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                // Read as Int64 to match WriteInt64 for field 7, so values past Int32.MaxValue,
                // such as 5000000000, come through intact.
                tmpRead0 = source.ReadInt64();
                instance.RemoveTime = tmpRead0;
                break;
            // The instance has to exist before its AddedParams can be read, which is why the
            // creation guard comes first here as well.
            case 8:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                // The existing AddedParams, which may be null, is handed to the nested reader. A
                // second field 8 in the same message therefore merges into the first rather than
                // replacing it. For example, one occurrence carrying Strength and a later one
                // carrying Armor produce a single object holding both.
                Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage tmpRead5 = instance.AddedParams;
                // StartSubItem reads the length prefix and limits the reader to that length. The
                // nested Read's ReadFieldHeader then returns 0 at the end of the params, instead
                // of consuming fields 9 to 11 of this message.
                SubItemToken readToken = ProtoReader.StartSubItem(source);
                Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage tmpRead6 = Read(tmpRead5, source);
                // EndSubItem restores the outer limit. It must run after the nested Read and
                // before the next ReadFieldHeader of this loop.
                ProtoReader.EndSubItem(readToken, source);
                Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage tmpRead7 = tmpRead6;
                // Assigning the result back matters when AddedParams was null, because the nested
                // reader then built a new object that nothing else refers to yet.
                if ((object)tmpRead7 != null) {
                    instance.AddedParams = tmpRead7;
                }
                break;
            case 9:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                // Plain varint, as written by the Write above, which leaves out a null
                // PreferableClassMask entirely.
                instance.PreferableClassMask = source.ReadInt32();
                break;
            case 10:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                instance.RecipeLootabilitygroup = source.ReadInt32();
                break;
            case 11:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                instance.RecipeMinProfValue = source.ReadInt32();
                break;
            // Field numbers 12 and above, or any other number outside 1 to 11, are skipped so that
            // extra fields in the data do not stop the read.
            default:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                break;
            }
        }
        // Covers a message with no fields, so the caller still receives an object with default
        // values.
        if ((object)instance == null) {
            instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage();
            ProtoReader.NoteObject(instance, source);
        }
        return instance;
    }
    
    /// <summary>
    /// Writes fields 1 to 17 of the params message, each only when its nullable property has a
    /// value, so a params object with every property null produces an empty nested message. Fields
    /// 1 to 12, 16 and 17 use zigzag signed varints, and fields 13 to 15 use plain varints.
    /// instance must be non-null, and the caller in this file invokes it only when AddedParams is
    /// set.
    /// </summary>
    private static void Write(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage instance, ProtoWriter dest) {
        // Same exact-type rule as the outer message: a subclass instance throws rather than being
        // written as this type.
        if ((object)instance.GetType() != (object)typeof(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage)) {
            TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage), instance.GetType());
        }
        {
            System.Nullable<System.Int32> writePackedLocal = instance.Strength;
            if (writePackedLocal != null) {
                System.Int32 writePackedLocalValue = ((System.Nullable<System.Int32>)writePackedLocal).GetValueOrDefault();
                // SignedVariant makes WriteInt32 zigzag-encode the value, mapping 0, -1, 1 and -2
                // to 0, 1, 2 and 3. A small negative stat then takes one byte instead of the ten a
                // plain negative varint needs. On the wire the header still carries ordinary
                // varint wire type 0.
                ProtoWriter.WriteFieldHeader(1, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal0 = instance.Dexterity;
            if (writePackedLocal0 != null) {
                System.Int32 writePackedLocalValue0 = ((System.Nullable<System.Int32>)writePackedLocal0).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(2, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue0, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal1 = instance.Constitution;
            if (writePackedLocal1 != null) {
                System.Int32 writePackedLocalValue1 = ((System.Nullable<System.Int32>)writePackedLocal1).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(3, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue1, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal2 = instance.Intelligence;
            if (writePackedLocal2 != null) {
                System.Int32 writePackedLocalValue2 = ((System.Nullable<System.Int32>)writePackedLocal2).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(4, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue2, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal3 = instance.Wisdom;
            if (writePackedLocal3 != null) {
                System.Int32 writePackedLocalValue3 = ((System.Nullable<System.Int32>)writePackedLocal3).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(5, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue3, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal4 = instance.Luck;
            if (writePackedLocal4 != null) {
                System.Int32 writePackedLocalValue4 = ((System.Nullable<System.Int32>)writePackedLocal4).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(6, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue4, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal5 = instance.Reaction;
            if (writePackedLocal5 != null) {
                System.Int32 writePackedLocalValue5 = ((System.Nullable<System.Int32>)writePackedLocal5).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(7, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue5, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal6 = instance.Armor;
            if (writePackedLocal6 != null) {
                System.Int32 writePackedLocalValue6 = ((System.Nullable<System.Int32>)writePackedLocal6).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(8, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue6, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal7 = instance.AddStamina;
            if (writePackedLocal7 != null) {
                System.Int32 writePackedLocalValue7 = ((System.Nullable<System.Int32>)writePackedLocal7).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(9, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue7, dest);
            }
        }
        {
            // The three protection values use the same zigzag encoding, so they may be negative
            // without growing to ten bytes.
            System.Nullable<System.Int32> writePackedLocal8 = instance.WhiteMagicProtection;
            if (writePackedLocal8 != null) {
                System.Int32 writePackedLocalValue8 = ((System.Nullable<System.Int32>)writePackedLocal8).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(10, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue8, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal9 = instance.BlackMagicProtection;
            if (writePackedLocal9 != null) {
                System.Int32 writePackedLocalValue9 = ((System.Nullable<System.Int32>)writePackedLocal9).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(11, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue9, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal10 = instance.AstralMagicProtection;
            if (writePackedLocal10 != null) {
                System.Int32 writePackedLocalValue10 = ((System.Nullable<System.Int32>)writePackedLocal10).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(12, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue10, dest);
            }
        }
        {
            // MinDamage, MaxDamage and Range switch to plain Variant. A negative value here still
            // round-trips but costs ten bytes, and the reader must not call Hint for these three
            // fields.
            System.Nullable<System.Int32> writePackedLocal11 = instance.MinDamage;
            if (writePackedLocal11 != null) {
                System.Int32 writePackedLocalValue11 = ((System.Nullable<System.Int32>)writePackedLocal11).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue11, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal12 = instance.MaxDamage;
            if (writePackedLocal12 != null) {
                System.Int32 writePackedLocalValue12 = ((System.Nullable<System.Int32>)writePackedLocal12).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue12, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal13 = instance.Range;
            if (writePackedLocal13 != null) {
                System.Int32 writePackedLocalValue13 = ((System.Nullable<System.Int32>)writePackedLocal13).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(15, WireType.Variant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue13, dest);
            }
        }
        {
            // DeltaDamage and DeltaRange go back to SignedVariant, matching the Hint calls for
            // fields 16 and 17 in the reader below.
            System.Nullable<System.Int32> writePackedLocal14 = instance.DeltaDamage;
            if (writePackedLocal14 != null) {
                System.Int32 writePackedLocalValue14 = ((System.Nullable<System.Int32>)writePackedLocal14).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(16, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue14, dest);
            }
        }
        {
            System.Nullable<System.Int32> writePackedLocal15 = instance.DeltaRange;
            if (writePackedLocal15 != null) {
                System.Int32 writePackedLocalValue15 = ((System.Nullable<System.Int32>)writePackedLocal15).GetValueOrDefault();
                ProtoWriter.WriteFieldHeader(17, WireType.SignedVariant, dest);
                ProtoWriter.WriteInt32(writePackedLocalValue15, dest);
            }
        }
    }
    
    /// <summary>
    /// Reads fields 1 to 17 into instance or a new object and returns it, never null. The cases
    /// that call Hint(SignedVariant) are exactly the fields the Write above sends with
    /// SignedVariant. It is called from the GeneralThingInfoMessage reader inside a sub-item, so
    /// the loop stops at the end of the nested message.
    /// </summary>
    private static Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage Read(Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage instance, ProtoReader source) {
        int read;
        while ((read = source.ReadFieldHeader()) > 0) {
            // Declared nullable so it can be assigned directly to the nullable properties;
            // ReadInt32 itself always yields a number.
            System.Nullable<System.Int32> tmpRead;
            switch (read) {
            case 1:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                // Hint tells the reader to zigzag-decode the varint that follows. Without it, a
                // Strength of -1, sent as 1, would come back as 1, and a Strength of 3, sent as 6,
                // would come back as 6.
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                // Any field that is present sets its property to a non-null value; absent fields
                // leave the property unchanged.
                instance.Strength = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 2:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.Dexterity = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 3:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.Constitution = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 4:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.Intelligence = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 5:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.Wisdom = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 6:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.Luck = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 7:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.Reaction = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 8:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.Armor = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 9:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.AddStamina = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 10:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.WhiteMagicProtection = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 11:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.BlackMagicProtection = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 12:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.AstralMagicProtection = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 13:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                // No Hint is used for fields 13 to 15, because the writer sends them as plain
                // varints. Adding one would misread values, for example turning a MinDamage of 4
                // into 2.
                tmpRead = source.ReadInt32();
                instance.MinDamage = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 14:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                tmpRead = source.ReadInt32();
                instance.MaxDamage = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 15:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                tmpRead = source.ReadInt32();
                instance.Range = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 16:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                // The Hint returns for the two delta fields, which the writer zigzag-encodes like
                // the stat fields.
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.DeltaDamage = (System.Nullable<System.Int32>)tmpRead;
                break;
            case 17:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.Hint(WireType.SignedVariant);
                tmpRead = source.ReadInt32();
                instance.DeltaRange = (System.Nullable<System.Int32>)tmpRead;
                break;
            // Field numbers outside 1 to 17 are skipped, and the object is still created so the
            // result stays non-null.
            default:
                if ((object)instance == null) {
                    instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
                    ProtoReader.NoteObject(instance, source);
                }
                source.SkipField();
                break;
            }
        }
        // An empty nested params message, written when every property was null, ends up here and
        // yields an object whose properties are all at their defaults.
        if ((object)instance == null) {
            instance = new Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoParamsMessage();
            ProtoReader.NoteObject(instance, source);
        }
        // Returns the same object that was passed in whenever it was non-null, which the field 8
        // case relies on to merge repeated occurrences.
        return instance;
    }
}

#pragma warning restore 1591, 0162, 0219, 0612, 3021

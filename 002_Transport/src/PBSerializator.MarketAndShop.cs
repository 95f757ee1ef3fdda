/*
 * Converts several market and shop response messages to and from the protocol buffers wire format,
 * with one static Write and one static Read per message type on this partial TypeModel. Each Write
 * sends a fixed set of numbered fields. Nested messages and list elements are wrapped in
 * length-prefixed sub-items and handed to the Write overload for their own type. Each Read loops
 * over field headers until the reader reports the end of the current message or sub-item, and
 * fills the object field by field, recursing into the matching Read overload for nested types.
 * Reads create the target object on first need, so they never return null. Reads merge into an
 * instance passed in rather than replacing it.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PBSerializator;
public sealed partial class PBSerializator : ProtoBuf.Meta.TypeModel
{
    /// <summary>
    /// Builds or fills a MarketPriceRestrictionMessage from the reader's current message: field 1
    /// is MaxQuantity, fields 2 to 4 are nested cash messages for MinPrice, CurrentPrice and
    /// MaxPrice, and any other field number is skipped. When instance is non-null, fields absent
    /// from the input keep their current values.
    /// </summary>
    private static global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage Read(global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        // ReadFieldHeader yields 0 once the current message or enclosing sub-item is used up,
        // which ends the loop; a field number repeated in the input is handled again, so for
        // scalars the last value read wins.
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                // Field numbers this type does not map are discarded with SkipField, which steps
                // past the payload according to its wire type. An unknown field still causes the
                // instance to be created first, so an input made only of unknown fields yields a
                // default object rather than null.
                default:
                    // The instance is created lazily in every branch, so that a caller-supplied
                    // object is filled in place and a new one is made only when none was given.
                    if(instance == null) 
                    {
                        
                        global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage();
                        // NoteObject registers the new object with the reader before any of its
                        // fields are read, as every creation site in this file does.
                        ProtoReader.NoteObject(__newInstance, source);
                        instance = __newInstance;
                    }
                    source.SkipField();
                    break;
                case 1:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        int __val = default(int);
                        // The int32 is read as a plain varint, matching the Variant wire type used
                        // for int fields elsewhere in this file.
                        __val = source.ReadInt32();
                        instance.MaxQuantity = (int)__val;
                        break;
                    }
                case 2:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // The current MinPrice is passed down, so an existing cash object is
                        // filled in place instead of replaced, and a second occurrence of field 2
                        // merges into the first.
                        global::Transport.Messages.Common.User.UserCashMessage __tmp__MinPrice = instance.MinPrice;
                        // StartSubItem reads the length prefix and limits the nested Read to that
                        // many bytes; EndSubItem must follow with the same token to restore the
                        // outer limit and move past the sub-message.
                        SubItemToken __pass__MinPrice = ProtoReader.StartSubItem(source);
                        __tmp__MinPrice = Read(__tmp__MinPrice, source);
                        ProtoReader.EndSubItem(__pass__MinPrice, source);
                        global::Transport.Messages.Common.User.UserCashMessage __MinPrice = (global::Transport.Messages.Common.User.UserCashMessage)__tmp__MinPrice;
                        // A null result leaves MinPrice unchanged.
                        if (__MinPrice != null) 
                        {
                            instance.MinPrice = __MinPrice;
                        }
                        break;
                    }
                case 3:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // Same merge-in-place pattern as MinPrice, for field 3.
                        global::Transport.Messages.Common.User.UserCashMessage __tmp__CurrentPrice = instance.CurrentPrice;
                        SubItemToken __pass__CurrentPrice = ProtoReader.StartSubItem(source);
                        __tmp__CurrentPrice = Read(__tmp__CurrentPrice, source);
                        ProtoReader.EndSubItem(__pass__CurrentPrice, source);
                        global::Transport.Messages.Common.User.UserCashMessage __CurrentPrice = (global::Transport.Messages.Common.User.UserCashMessage)__tmp__CurrentPrice;
                        if (__CurrentPrice != null) 
                        {
                            instance.CurrentPrice = __CurrentPrice;
                        }
                        break;
                    }
                case 4:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // Same merge-in-place pattern as MinPrice, for field 4.
                        global::Transport.Messages.Common.User.UserCashMessage __tmp__MaxPrice = instance.MaxPrice;
                        SubItemToken __pass__MaxPrice = ProtoReader.StartSubItem(source);
                        __tmp__MaxPrice = Read(__tmp__MaxPrice, source);
                        ProtoReader.EndSubItem(__pass__MaxPrice, source);
                        global::Transport.Messages.Common.User.UserCashMessage __MaxPrice = (global::Transport.Messages.Common.User.UserCashMessage)__tmp__MaxPrice;
                        if (__MaxPrice != null) 
                        {
                            instance.MaxPrice = __MaxPrice;
                        }
                        break;
                    }
            }
        // Covers input with no fields at all, for example a zero-length sub-item: the loop body
        // never runs, and a default instance is still created and returned.
        if(instance == null)
        {
            
            global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.MarketPriceRestrictionMessage();
            ProtoReader.NoteObject(__newInstance, source);
            instance = __newInstance;
        }
        return instance;
    }
    
    /// <summary>
    /// Serializes a ProposalsResponceResponseMessage as field 1 for ThingId followed by one field 3
    /// per element of Items. The instance must be non-null, since its runtime type is read first.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact declared type is accepted; an instance of a derived class is passed to
        // ThrowUnexpectedSubtype instead of being written with this field layout.
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage))
        {
            ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage), ((object)instance).GetType());
        }

        // ThingId is written every time, even when it is 0, so every encoded message carries field
        // 1.
        int __val = instance.ThingId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__val, dest);
        // A null list and an empty list both produce no field 3 at all, so the reader cannot tell
        // them apart.
        if (instance.Items != null) 
        {
            List<global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage> __lst__Items = instance.Items;
            // Each element becomes its own field 3 entry, in list order. Elements must be
            // non-null, because the element Write reads each one's type.
            for(int i = 0; i < __lst__Items.Count; i++)
            {
                global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage obj  = __lst__Items[i];
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                // The writer's StartSubItem and EndSubItem bracket the nested Write so that the
                // element is emitted as a length-delimited payload under the field 3 header.
                SubItemToken sct = ProtoWriter.StartSubItem(obj, dest);
                Write(obj, dest);
                ProtoWriter.EndSubItem(sct, dest);
            }
        }
    }
    /// <summary>
    /// Builds or fills a ProposalsResponceResponseMessage: field 1 sets ThingId and every field 3
    /// entry is decoded as a ProposalsResponceResponseItemMessage and added to Items; other field
    /// numbers are skipped.
    /// </summary>
    private static global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage Read(global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null) 
                    {
                        
                        global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage();
                        ProtoReader.NoteObject(__newInstance, source);
                        instance = __newInstance;
                    }
                    source.SkipField();
                    break;
                case 1:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        int __val = default(int);
                        __val = source.ReadInt32();
                        instance.ThingId = (int)__val;
                        break;
                    }
                case 3:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // Elements are added to the existing Items list when there is one, so
                        // reading into a populated instance appends rather than replaces.
                        List<global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage> __tmp__Items = instance.Items;
                        // The original reference is kept to decide afterwards whether the property
                        // has to be assigned.
                        List<global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage> __old__Items = __tmp__Items;
                        if (__tmp__Items == null)
                        {
                            __tmp__Items = new List<global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage>();
                        }
                        // The field number just read is kept so the loop below can consume
                        // directly following entries with the same number.
                        int __targetFieldNumber_3 = source.FieldNumber;
                        // Reads one element per pass. TryReadFieldHeader consumes the next header
                        // only when it carries the same field number, so a packed run of entries
                        // is read in one visit to this case, and any other header is left for the
                        // outer loop.
                        do
                        {
                            global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage __item_3;
                            SubItemToken __pass_3 = ProtoReader.StartSubItem(source);
                            // Passing null makes the element Read create a new object for every
                            // entry, so elements are never merged into one another.
                            __item_3 = Read((global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage)null, source);
                            ProtoReader.EndSubItem(__pass_3, source);
                            __tmp__Items.Add(__item_3);
                        } while (source.TryReadFieldHeader(__targetFieldNumber_3));
                        // When the list was already on the instance, the reference is cleared so
                        // the property is not set again. For example, with Items null on entry,
                        // three consecutive field 3 entries fill a new list of 3 that is then
                        // assigned; a later field 3 after another field finds that list on the
                        // instance and appends a fourth element to it.
                        __tmp__Items = ReferenceEquals(__tmp__Items, __old__Items) ? null : __tmp__Items;
                        if (__tmp__Items != null) 
                        {
                            instance.Items = __tmp__Items;
                        }
                        break;
                    }
            }
        if(instance == null)
        {
            
            global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseMessage();
            ProtoReader.NoteObject(__newInstance, source);
            instance = __newInstance;
        }
        return instance;
    }
    
    /// <summary>
    /// Serializes one proposal item: fields 1, 2, 4 and 6 are always written, while SellerLogin,
    /// Price and Wear are written only when present. The instance must be of the exact declared
    /// type.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage))
        {
            ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage), ((object)instance).GetType());
        }

        // MarketContentId, SellerId and Quantity go out as plain varints even when zero; under
        // this encoding a negative int32 takes ten bytes.
        int __val = instance.MarketContentId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__val, dest);
        int __val1 = instance.SellerId;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__val1, dest);
        // A null SellerLogin omits field 3, while an empty string is still written as a
        // zero-length value and reads back as an empty string.
        if (instance.SellerLogin != null) 
        {
            string __val2 = instance.SellerLogin;
            ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
            ProtoWriter.WriteString(__val2, dest);
        } 
        int __val3 = instance.Quantity;
        ProtoWriter.WriteFieldHeader(4, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__val3, dest);
        // A null Price omits field 5; otherwise the cash message is nested as a length-prefixed
        // sub-item and written by the UserCashMessage overload.
        if (instance.Price != null) 
        {
            global::Transport.Messages.Common.User.UserCashMessage __val4 = instance.Price;
            ProtoWriter.WriteFieldHeader(5, WireType.String, dest);
            SubItemToken sct = ProtoWriter.StartSubItem(__val4, dest);
            Write(__val4, dest);
            ProtoWriter.EndSubItem(sct, dest);
        } 
        // SingleSlot is written even when false, so field 6 is always present.
        bool __val5 = instance.SingleSlot;
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
        ProtoWriter.WriteBoolean(__val5, dest);
        // The is object test on the nullable Wear is true only when it has a value, so a missing
        // Wear omits field 7 and reads back as null.
        if (instance.Wear is object)
        {
            int __val6 = (int)instance.Wear;
            ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
            ProtoWriter.WriteInt32(__val6, dest);
        }
    }
    /// <summary>
    /// Builds or fills one proposal item from fields 1 to 7 of the current sub-item, merging Price
    /// into any existing cash object and skipping unknown field numbers.
    /// </summary>
    private static global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage Read(global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null) 
                    {
                        
                        global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage();
                        ProtoReader.NoteObject(__newInstance, source);
                        instance = __newInstance;
                    }
                    source.SkipField();
                    break;
                case 1:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        int __val = default(int);
                        __val = source.ReadInt32();
                        instance.MarketContentId = (int)__val;
                        break;
                    }
                case 2:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        int __val = default(int);
                        __val = source.ReadInt32();
                        instance.SellerId = (int)__val;
                        break;
                    }
                case 3:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        string __val = default(string);
                        // A field 3 that is present always carries a string, possibly empty, which
                        // replaces the current SellerLogin.
                        __val = source.ReadString();
                        if (__val != null)
                        {
                            instance.SellerLogin = (string)__val;
                        }
                        break;
                    }
                case 4:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        int __val = default(int);
                        __val = source.ReadInt32();
                        instance.Quantity = (int)__val;
                        break;
                    }
                case 5:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // Price is merged in place in the same way as the cash fields of the price
                        // restriction message.
                        global::Transport.Messages.Common.User.UserCashMessage __tmp__Price = instance.Price;
                        SubItemToken __pass__Price = ProtoReader.StartSubItem(source);
                        __tmp__Price = Read(__tmp__Price, source);
                        ProtoReader.EndSubItem(__pass__Price, source);
                        global::Transport.Messages.Common.User.UserCashMessage __Price = (global::Transport.Messages.Common.User.UserCashMessage)__tmp__Price;
                        if (__Price != null) 
                        {
                            instance.Price = __Price;
                        }
                        break;
                    }
                case 6:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        bool __val = default(bool);
                        // Booleans arrive as varints; protobuf-net treats any nonzero value as
                        // true.
                        __val = source.ReadBoolean();
                        instance.SingleSlot = (bool)__val;
                        break;
                    }
                case 7:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // Any field 7 that is present gives Wear a value, including 0; only the
                        // absence of the field leaves Wear as it was.
                        int? __val = new int?(source.ReadInt32());
                        instance.Wear = (int?)__val;
                        break;
                    }
            }
        if(instance == null)
        {
            
            global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Market.ProposalsResponceResponseItemMessage();
            ProtoReader.NoteObject(__newInstance, source);
            instance = __newInstance;
        }
        return instance;
    }
    
    /// <summary>
    /// Serializes a BlacksmithContentResponseMessage as TabNumber in field 1, WindowId in field 2
    /// and one nested BlacksmithThingItemMessage per entry of Things in field 3.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage))
        {
            ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage), ((object)instance).GetType());
        }

        int __val = instance.TabNumber;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__val, dest);
        int __val1 = instance.WindowId;
        // WindowId uses the SignedVariant (zigzag) encoding, which maps small negative numbers to
        // short varints: 0 becomes 0, -1 becomes 1, 1 becomes 2, -2 becomes 3. The Read for this
        // type has to hint the same wire type for the value to decode correctly.
        ProtoWriter.WriteFieldHeader(2, WireType.SignedVariant, dest);
        ProtoWriter.WriteInt32(__val1, dest);
        // As with the proposal list, a null or empty Things list writes nothing for field 3.
        if (instance.Things != null) 
        {
            List<global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage> __lst__Things = instance.Things;
            for(int i = 0; i < __lst__Things.Count; i++)
            {
                global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage obj  = __lst__Things[i];
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken sct = ProtoWriter.StartSubItem(obj, dest);
                Write(obj, dest);
                ProtoWriter.EndSubItem(sct, dest);
            }
        }
    }
    /// <summary>
    /// Builds or fills a BlacksmithContentResponseMessage: field 1 is TabNumber, field 2 is the
    /// zigzag-encoded WindowId and each field 3 entry is one thing item added to Things.
    /// </summary>
    private static global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage Read(global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null) 
                    {
                        
                        global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage();
                        ProtoReader.NoteObject(__newInstance, source);
                        instance = __newInstance;
                    }
                    source.SkipField();
                    break;
                case 1:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        int __val = default(int);
                        __val = source.ReadInt32();
                        instance.TabNumber = (int)__val;
                        break;
                    }
                case 2:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // Hint tells the reader to decode the next int32 with zigzag, matching the
                        // SignedVariant header the Write uses; without it a value written as -1
                        // would read back as a different number.
                        source.Hint(WireType.SignedVariant);
                        int __val = default(int);
                        __val = source.ReadInt32();
                        instance.WindowId = (int)__val;
                        break;
                    }
                case 3:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // Things follows the same append-to-existing-list rule as Items in the
                        // proposal response, with assignment only when a new list was created.
                        List<global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage> __tmp__Things = instance.Things;
                        List<global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage> __old__Things = __tmp__Things;
                        if (__tmp__Things == null)
                        {
                            __tmp__Things = new List<global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage>();
                        }
                        int __targetFieldNumber_3 = source.FieldNumber;
                        do
                        {
                            global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage __item_3;
                            SubItemToken __pass_3 = ProtoReader.StartSubItem(source);
                            // Each entry produces a new BlacksmithThingItemMessage, because null
                            // is passed as the instance.
                            __item_3 = Read((global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage)null, source);
                            ProtoReader.EndSubItem(__pass_3, source);
                            __tmp__Things.Add(__item_3);
                        } while (source.TryReadFieldHeader(__targetFieldNumber_3));
                        __tmp__Things = ReferenceEquals(__tmp__Things, __old__Things) ? null : __tmp__Things;
                        if (__tmp__Things != null) 
                        {
                            instance.Things = __tmp__Things;
                        }
                        break;
                    }
            }
        if(instance == null)
        {
            
            global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithContentResponseMessage();
            ProtoReader.NoteObject(__newInstance, source);
            instance = __newInstance;
        }
        return instance;
    }
    
    /// <summary>
    /// Serializes one blacksmith thing item: a nested GeneralThingInfoMessage in field 1, if
    /// present, then one nested BlacksmithInventoryItemMessage per entry of Inventories in field 2.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage))
        {
            ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage), ((object)instance).GetType());
        }

        // A null Thing omits field 1 entirely; otherwise the GeneralThingInfoMessage overload
        // writes it inside a length-prefixed sub-item.
        if (instance.Thing != null) 
        {
            global::Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage __val = instance.Thing;
            ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
            SubItemToken sct = ProtoWriter.StartSubItem(__val, dest);
            Write(__val, dest);
            ProtoWriter.EndSubItem(sct, dest);
        } 
        // Field 2 is repeated once per inventory entry; a null or empty list writes no field 2.
        if (instance.Inventories != null) 
        {
            List<global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage> __lst__Inventories = instance.Inventories;
            for(int i = 0; i < __lst__Inventories.Count; i++)
            {
                global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage obj  = __lst__Inventories[i];
                ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
                SubItemToken sct = ProtoWriter.StartSubItem(obj, dest);
                Write(obj, dest);
                ProtoWriter.EndSubItem(sct, dest);
            }
        }
    }
    /// <summary>
    /// Builds or fills one blacksmith thing item, merging field 1 into any existing Thing and
    /// appending each field 2 entry to Inventories.
    /// </summary>
    private static global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage Read(global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null) 
                    {
                        
                        global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage();
                        ProtoReader.NoteObject(__newInstance, source);
                        instance = __newInstance;
                    }
                    source.SkipField();
                    break;
                case 1:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // The current Thing is passed down so that a repeated field 1 merges into
                        // the same GeneralThingInfoMessage instead of replacing it.
                        global::Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage __tmp__Thing = instance.Thing;
                        SubItemToken __pass__Thing = ProtoReader.StartSubItem(source);
                        __tmp__Thing = Read(__tmp__Thing, source);
                        ProtoReader.EndSubItem(__pass__Thing, source);
                        global::Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage __Thing = (global::Transport.Messages.Responses.Things.Thinginfo.Generalinfo.GeneralThingInfoMessage)__tmp__Thing;
                        if (__Thing != null) 
                        {
                            instance.Thing = __Thing;
                        }
                        break;
                    }
                case 2:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // Inventories follows the same list rule as Things: an existing list is
                        // appended to in place, and a new list is assigned only when one had to be
                        // created.
                        List<global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage> __tmp__Inventories = instance.Inventories;
                        List<global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage> __old__Inventories = __tmp__Inventories;
                        if (__tmp__Inventories == null)
                        {
                            __tmp__Inventories = new List<global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage>();
                        }
                        int __targetFieldNumber_2 = source.FieldNumber;
                        do
                        {
                            global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage __item_2;
                            SubItemToken __pass_2 = ProtoReader.StartSubItem(source);
                            // A new inventory item is created for every entry, since null is
                            // passed as the instance.
                            __item_2 = Read((global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage)null, source);
                            ProtoReader.EndSubItem(__pass_2, source);
                            __tmp__Inventories.Add(__item_2);
                        } while (source.TryReadFieldHeader(__targetFieldNumber_2));
                        __tmp__Inventories = ReferenceEquals(__tmp__Inventories, __old__Inventories) ? null : __tmp__Inventories;
                        if (__tmp__Inventories != null) 
                        {
                            instance.Inventories = __tmp__Inventories;
                        }
                        break;
                    }
            }
        if(instance == null)
        {
            
            global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithThingItemMessage();
            ProtoReader.NoteObject(__newInstance, source);
            instance = __newInstance;
        }
        return instance;
    }
    
    /// <summary>
    /// Serializes one blacksmith inventory entry: InventoryId, Quantity and CanUse are always
    /// written as varints, and SellPrice is nested in field 4 only when it is non-null.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage))
        {
            ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage), ((object)instance).GetType());
        }

        int __val = instance.InventoryId;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__val, dest);
        int __val1 = instance.Quantity;
        ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__val1, dest);
        // CanUse is an int here and goes out as a plain varint like the two fields before it, so a
        // value of 0 is still sent.
        int __val2 = instance.CanUse;
        ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__val2, dest);
        if (instance.SellPrice != null) 
        {
            global::Transport.Messages.Common.User.UserCashMessage __val3 = instance.SellPrice;
            ProtoWriter.WriteFieldHeader(4, WireType.String, dest);
            SubItemToken sct = ProtoWriter.StartSubItem(__val3, dest);
            Write(__val3, dest);
            ProtoWriter.EndSubItem(sct, dest);
        } 
    }
    /// <summary>
    /// Builds or fills one blacksmith inventory entry from fields 1 to 4, merging SellPrice into
    /// any existing cash object and skipping other field numbers.
    /// </summary>
    private static global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage Read(global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int fieldNumber;
        while ((fieldNumber = source.ReadFieldHeader()) > 0)
            switch (fieldNumber)
            {
                default:
                    if(instance == null) 
                    {
                        
                        global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage();
                        ProtoReader.NoteObject(__newInstance, source);
                        instance = __newInstance;
                    }
                    source.SkipField();
                    break;
                case 1:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        int __val = default(int);
                        __val = source.ReadInt32();
                        instance.InventoryId = (int)__val;
                        break;
                    }
                case 2:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        int __val = default(int);
                        __val = source.ReadInt32();
                        instance.Quantity = (int)__val;
                        break;
                    }
                case 3:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        int __val = default(int);
                        __val = source.ReadInt32();
                        instance.CanUse = (int)__val;
                        break;
                    }
                case 4:
                    {
                        if(instance == null) 
                        {
                            
                            global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage();
                            ProtoReader.NoteObject(__newInstance, source);
                            instance = __newInstance;
                        }
                        // SellPrice is merged in place and assigned only when the nested Read
                        // returns a non-null object.
                        global::Transport.Messages.Common.User.UserCashMessage __tmp__SellPrice = instance.SellPrice;
                        SubItemToken __pass__SellPrice = ProtoReader.StartSubItem(source);
                        __tmp__SellPrice = Read(__tmp__SellPrice, source);
                        ProtoReader.EndSubItem(__pass__SellPrice, source);
                        global::Transport.Messages.Common.User.UserCashMessage __SellPrice = (global::Transport.Messages.Common.User.UserCashMessage)__tmp__SellPrice;
                        if (__SellPrice != null) 
                        {
                            instance.SellPrice = __SellPrice;
                        }
                        break;
                    }
            }
        // An entry with no fields still yields a default inventory item rather than null.
        if(instance == null)
        {
            
            global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage __newInstance = new global::Transport.Messages.Responses.Things.Shop.BlacksmithInventoryItemMessage();
            ProtoReader.NoteObject(__newInstance, source);
            instance = __newInstance;
        }
        return instance;
    }
    
    /// <summary>
    /// Serializes a ShopMagicContentResponseMessage with the same layout as the blacksmith content
    /// message: TabNumber in field 1, zigzag WindowId in field 2 and one nested
    /// ShopMagicContentResponseItem per entry of Items in field 3.
    /// </summary>
    private static void Write(global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage))
        {
            ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseMessage), ((object)instance).GetType());
        }

        int __val = instance.TabNumber;
        ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
        ProtoWriter.WriteInt32(__val, dest);
        // SignedVariant again, so a reader of this message must hint zigzag decoding for field 2
        // just as the blacksmith Read does.
        int __val1 = instance.WindowId;
        ProtoWriter.WriteFieldHeader(2, WireType.SignedVariant, dest);
        ProtoWriter.WriteInt32(__val1, dest);
        // A null or empty Items list writes no field 3; each non-empty entry must be non-null for
        // the element Write.
        if (instance.Items != null) 
        {
            List<global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem> __lst__Items = instance.Items;
            for(int i = 0; i < __lst__Items.Count; i++)
            {
                global::Transport.Messages.Responses.Things.Shop.ShopMagicContentResponseItem obj  = __lst__Items[i];
                ProtoWriter.WriteFieldHeader(3, WireType.String, dest);
                SubItemToken sct = ProtoWriter.StartSubItem(obj, dest);
                // The element is written by the ShopMagicContentResponseItem overload, chosen by
                // the static type of obj.
                Write(obj, dest);
                ProtoWriter.EndSubItem(sct, dest);
            }
        }
    }
}

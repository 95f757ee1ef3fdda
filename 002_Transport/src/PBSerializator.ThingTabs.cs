/*
 * Converts several transport response messages to and from the protobuf wire format through
 * protobuf-net's ProtoWriter and ProtoReader, with one static Write and one static Read overload
 * per message type on this partial TypeModel. The messages nest: a
 * ThingTabInventoryResponseMessage holds ThingItemMessage entries that hold InventoryItemMessage
 * entries, and an EnchantmentHintByGroupResponseMessage holds EnchantmentHintItem entries that
 * hold actions. Each Write emits fields in ascending number order and hands nested entries to the
 * matching overload between StartSubItem and EndSubItem, which frame a length-prefixed body. Each
 * Read loops over field headers until the reader reports the end of the current message or
 * sub-item, creates its instance on the first field, and appends repeated entries to a list.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
    /// <summary>
    /// Writes TabNumber, WindowId and each Things entry as fields 1, 2 and 3; the two ints are
    /// written even when zero, so a reader always sees them.
    /// </summary>
    private static void Write(
        global::Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage item,
        global::ProtoBuf.ProtoWriter dest
    )
    {
        // Only the exact message type passes; an instance of a derived class reaches
        // ThrowUnexpectedSubtype, and item must not be null since GetType is called on it.
        if (
            ((object)item).GetType()
            != typeof(global::Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage)
        )
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(
                typeof(global::Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage),
                ((object)item).GetType()
            );
        }
        var tmp = item.TabNumber;
        // Field 1 is a plain varint: 5 takes one byte after the header, while a negative TabNumber
        // takes ten bytes under standard protobuf int32 encoding.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
        var tmp2 = item.WindowId;
        // WindowId uses SignedVariant (zigzag), so small negatives stay short: -1 encodes as 1, 1
        // as 2 and -2 as 3; the reader must call Hint with the same wire type to decode it back.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.SignedVariant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        // A null Things list writes nothing, and an empty list also writes nothing, so a reader
        // cannot tell the two apart.
        if (item.Things != null)
        {
            foreach (global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage listItem in item.Things)
            {
                // Each entry gets its own field-3 header and a length-delimited body; message
                // lists have no packed form.
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                // StartSubItem reserves the length prefix and EndSubItem fills it in once the
                // nested Write is done, so the token must go back to EndSubItem on the same writer
                // before the next entry starts.
                global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(
                    (object)listItem,
                    dest
                );
                // Goes to the ThingItemMessage overload below, which writes its own
                // InventoryItemMessage list in the same way, giving two levels of nesting.
                Write(listItem, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
            }
        }
    }

    /// <summary>
    /// Fills instanceArg when one is passed, otherwise builds a new message; fields may arrive in
    /// any order, a repeated scalar field keeps its last value, and list fields append.
    /// </summary>
    private static global::Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage Read(
        global::Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage instanceArg,
        global::ProtoBuf.ProtoReader source
    )
    {
        int tmp;
        // ReadFieldHeader returns the next field number, and zero or less at the end of the
        // current message or sub-item, which ends the loop.
        while ((tmp = source.ReadFieldHeader()) > 0)
        {
            switch (tmp)
            {
                case 1:
                    // The instance is created on the first field of any kind and registered with
                    // the reader through NoteObject; every case repeats this because any field may
                    // come first.
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    int tabItr = source.ReadInt32();
                    instanceArg.TabNumber = tabItr;
                    break;
                case 2:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    // Hint tells the reader that this varint is zigzag-encoded, matching the
                    // SignedVariant header the writer used; without it a written -1 would read
                    // back as 1, and 1 as 2.
                    source.Hint(global::ProtoBuf.WireType.SignedVariant);
                    int tabItr2 = source.ReadInt32();
                    instanceArg.WindowId = tabItr2;
                    break;
                case 3:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    // l0 holds the existing list, if there is one, and dest0 keeps that original
                    // reference so the end of this case can tell whether a new list was made.
                    List<global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage> l0 =
                        instanceArg.Things;
                    List<global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage> dest0 = l0;
                    // A new list is made only when Things was null; otherwise entries are appended
                    // in place to the list the instance already holds.
                    if (l0 == null)
                    {
                        l0 = new List<global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage>();
                    }
                    // Keeps the current field number so that TryReadFieldHeader below continues
                    // only while the very next header is field 3 again.
                    int num2 = source.FieldNumber;
                    // do-while because the header already read belongs to the first entry; each
                    // pass reads one length-delimited ThingItemMessage.
                    do
                    {
                        List<global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage> l = l0;
                        // StartSubItem limits the reader to this entry's length, so the nested
                        // Read's header loop stops at the end of the entry instead of running into
                        // the parent's fields; EndSubItem must follow with the same token.
                        global::ProtoBuf.SubItemToken token2 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing null makes the nested Read build a fresh ThingItemMessage, so
                        // each entry is a separate object even when its body is empty.
                        global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage serialized =
                            Read((global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token2, source);
                        l.Add(serialized);
                    } while (source.TryReadFieldHeader(num2));
                    // dest0 becomes null when the list is the original one, already updated in
                    // place, and the new list otherwise. Example: Things null and two entries read
                    // assigns a new list of 2; Things holding 1 item and two entries read leaves
                    // the same list with 3.
                    dest0 = dest0 == l0 ? null : l0;
                    if (dest0 != null)
                    {
                        instanceArg.Things = dest0;
                    }
                    break;
                default:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    // SkipField moves past an unknown field according to its wire type, so input
                    // that carries field numbers this reader does not handle is still accepted.
                    source.SkipField();
                    break;
            }
        }
        // Input with no fields at all still yields a new default instance, so Read never returns
        // null.
        if (instanceArg == null)
        {
            instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingTabInventoryResponseMessage();
            global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
        }
        return instanceArg;
    }

    /// <summary>
    /// Writes fields 1 to 6: ThingId, SubType, Rarity and Level always go out as plain varints,
    /// Image only when it is non-null, and each Inventories entry as its own sub-message.
    /// </summary>
    private static void Write(
        global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage item,
        global::ProtoBuf.ProtoWriter dest
    )
    {
        if (
            ((object)item).GetType()
            != typeof(global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage)
        )
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(
                typeof(global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage),
                ((object)item).GetType()
            );
        }
        var tmp = item.ThingId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
        var tmp2 = item.SubType;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        // A null Image is left out, while an empty string is still written as a zero-length field
        // 3; a reader that gets no field 3 keeps whatever Image the instance already had.
        if (item.Image != null)
        {
            var tmp4 = item.Image;
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(tmp4, dest);
        }
        var tmp5 = item.Rarity;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp5, dest);
        var tmp6 = item.Level;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp6, dest);
        if (item.Inventories != null)
        {
            // Same framing as the Things list: a field-6 header, then a length-prefixed body from
            // the InventoryItemMessage overload, closed with its token.
            foreach (global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage listItem in item.Inventories)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(
                    (object)listItem,
                    dest
                );
                Write(listItem, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
            }
        }
    }

    /// <summary>
    /// Reads fields 1 to 6 of one ThingItemMessage; when called for a list entry it runs inside a
    /// sub-item, so its header loop ends at the end of the entry and not at the end of the whole
    /// stream.
    /// </summary>
    private static global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage Read(
        global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage instanceArg,
        global::ProtoBuf.ProtoReader source
    )
    {
        int tmp;
        while ((tmp = source.ReadFieldHeader()) > 0)
        {
            switch (tmp)
            {
                case 1:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    int thingArg = source.ReadInt32();
                    instanceArg.ThingId = thingArg;
                    break;
                case 2:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    int subTypeArg = source.ReadInt32();
                    instanceArg.SubType = subTypeArg;
                    break;
                case 3:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    string assignArg = source.ReadString();
                    // Because of this check, an Image already on the instance is kept if
                    // ReadString yields null, while an empty string does replace it.
                    if (assignArg != null)
                    {
                        instanceArg.Image = assignArg;
                    }
                    break;
                case 4:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    int rarityArg = source.ReadInt32();
                    instanceArg.Rarity = rarityArg;
                    break;
                case 5:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    int levelArg = source.ReadInt32();
                    instanceArg.Level = levelArg;
                    break;
                case 6:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    // Same merge rule as the Things list: entries append to an existing
                    // Inventories list, and a list is assigned only when the property was null.
                    List<global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage> l3 =
                        instanceArg.Inventories;
                    List<global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage> dest3 = l3;
                    if (l3 == null)
                    {
                        l3 = new List<global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage>();
                    }
                    // Adjacent field-6 headers are all consumed by the loop below; one that comes
                    // later re-enters this case.
                    int num7 = source.FieldNumber;
                    do
                    {
                        List<global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage> l2 = l3;
                        global::ProtoBuf.SubItemToken token7 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage serialized2 =
                            Read((global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token7, source);
                        l2.Add(serialized2);
                    } while (source.TryReadFieldHeader(num7));
                    // Example: with Inventories null and three adjacent field-6 entries, a new
                    // list of 3 is built and assigned to the property.
                    dest3 = dest3 == l3 ? null : l3;
                    if (dest3 != null)
                    {
                        instanceArg.Inventories = dest3;
                    }
                    break;
                default:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instanceArg == null)
        {
            instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingItemMessage();
            global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
        }
        return instanceArg;
    }

    /// <summary>
    /// Writes InventoryId and Quantity always, and CanUse only when it has a value, so a null
    /// CanUse leaves field 3 out of the output entirely.
    /// </summary>
    private static void Write(
        global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage item,
        global::ProtoBuf.ProtoWriter dest
    )
    {
        if (
            ((object)item).GetType()
            != typeof(global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage)
        )
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(
                typeof(global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage),
                ((object)item).GetType()
            );
        }
        var tmp = item.InventoryId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
        var tmp2 = item.Quantity;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        // Reading CanUse once into a local means its getter runs once for both the HasValue check
        // and the value that is written.
        int? valueArg = item.CanUse;
        if (valueArg.HasValue)
        {
            int tmp3 = valueArg.GetValueOrDefault();
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
        }
    }

    /// <summary>
    /// Reads InventoryItemMessage fields; when field 3 is absent CanUse stays as the instance had
    /// it, and when it is present CanUse gets a value, even 0.
    /// </summary>
    private static global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage Read(
        global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage instanceArg,
        global::ProtoBuf.ProtoReader source
    )
    {
        int tmp;
        while ((tmp = source.ReadFieldHeader()) > 0)
        {
            switch (tmp)
            {
                case 1:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    int inventoryIdArg = source.ReadInt32();
                    instanceArg.InventoryId = inventoryIdArg;
                    break;
                case 2:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    int quantityArg = source.ReadInt32();
                    instanceArg.Quantity = quantityArg;
                    break;
                case 3:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    // Wrapping the read int in a nullable marks CanUse as present; a sent 0 reads
                    // back as 0 and not null, since Write emits field 3 only when a value exists.
                    int? num8 = new int?(source.ReadInt32());
                    instanceArg.CanUse = num8;
                    break;
                default:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instanceArg == null)
        {
            instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.InventoryItemMessage();
            global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
        }
        return instanceArg;
    }

    /// <summary>
    /// Writes WindowId zigzag-encoded as field 1, then each TabIds value with its own field-2
    /// header in unpacked form, so three ids cost three headers.
    /// </summary>
    private static void Write(
        global::Transport.Messages.Responses.Things.Thingtabs.ThingTypeTabsResponseMessage item,
        global::ProtoBuf.ProtoWriter dest
    )
    {
        if (
            ((object)item).GetType()
            != typeof(global::Transport.Messages.Responses.Things.Thingtabs.ThingTypeTabsResponseMessage)
        )
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(
                typeof(global::Transport.Messages.Responses.Things.Thingtabs.ThingTypeTabsResponseMessage),
                ((object)item).GetType()
            );
        }
        var tmp = item.WindowId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.SignedVariant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
        if (item.TabIds != null)
        {
            // A null or empty TabIds list writes no field 2 at all.
            foreach (int listItem in item.TabIds)
            {
                var tmp3 = listItem;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt32(tmp3, dest);
            }
        }
    }

    /// <summary>
    /// Reads WindowId with the SignedVariant hint and collects TabIds in either unpacked or packed
    /// form.
    /// </summary>
    private static global::Transport.Messages.Responses.Things.Thingtabs.ThingTypeTabsResponseMessage Read(
        global::Transport.Messages.Responses.Things.Thingtabs.ThingTypeTabsResponseMessage instanceArg,
        global::ProtoBuf.ProtoReader source
    )
    {
        int tmp;
        while ((tmp = source.ReadFieldHeader()) > 0)
        {
            switch (tmp)
            {
                case 1:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingTypeTabsResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    source.Hint(global::ProtoBuf.WireType.SignedVariant);
                    int windowIdArg = source.ReadInt32();
                    instanceArg.WindowId = windowIdArg;
                    break;
                case 2:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingTypeTabsResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    // Same merge rule as the message lists: ids append to an existing TabIds list,
                    // and a new list is assigned only when TabIds was null.
                    List<int> collection = instanceArg.TabIds;
                    List<int> dest2 = collection;
                    if (collection == null)
                    {
                        collection = new List<int>();
                    }
                    // The wire type of the current header picks the form: a varint header carries
                    // one id, while a length-delimited (String) header starts a packed block of
                    // varints under a single header.
                    if (source.WireType != global::ProtoBuf.WireType.String)
                    {
                        // Unpacked form: consecutive field-2 headers are consumed here, and a
                        // field-2 header that comes later re-enters the case and appends.
                        int num4 = source.FieldNumber;
                        do
                        {
                            int num5 = source.ReadInt32();
                            collection.Add(num5);
                        } while (source.TryReadFieldHeader(num4));
                    }
                    else
                    {
                        // Packed form: the block is opened as a sub-item and ids are read until
                        // HasSubValue finds its end. Example: ids 3, 7 and 9 packed arrive as one
                        // header, a length of 3 and three one-byte varints.
                        global::ProtoBuf.SubItemToken token4 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        while (global::ProtoBuf.ProtoReader.HasSubValue(global::ProtoBuf.WireType.Variant, source))
                        {
                            int num6 = source.ReadInt32();
                            collection.Add(num6);
                        }
                        global::ProtoBuf.ProtoReader.EndSubItem(token4, source);
                    }
                    // The new list is assigned only when TabIds was null; an existing list already
                    // holds the appended ids.
                    dest2 = dest2 == collection ? null : collection;
                    if (dest2 != null)
                    {
                        instanceArg.TabIds = dest2;
                    }
                    break;
                default:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingTypeTabsResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instanceArg == null)
        {
            instanceArg = new global::Transport.Messages.Responses.Things.Thingtabs.ThingTypeTabsResponseMessage();
            global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
        }
        return instanceArg;
    }

    /// <summary>
    /// Writes Vip as field 1 and MaxCharge as field 2, both every time, so false and 0 are still
    /// sent.
    /// </summary>
    private static void Write(
        global::Transport.Messages.Responses.User.ChangeVipResponseMessage item,
        global::ProtoBuf.ProtoWriter dest
    )
    {
        if (
            ((object)item).GetType()
            != typeof(global::Transport.Messages.Responses.User.ChangeVipResponseMessage)
        )
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(
                typeof(global::Transport.Messages.Responses.User.ChangeVipResponseMessage),
                ((object)item).GetType()
            );
        }
        var tmp = item.Vip;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        // A bool is a varint on the wire: true writes 1 and false writes 0.
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp, dest);
        var tmp2 = item.MaxCharge;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
    }

    /// <summary>
    /// Reads Vip and MaxCharge; a field missing from the input leaves that property as the instance
    /// had it, and unknown field numbers are skipped.
    /// </summary>
    private static global::Transport.Messages.Responses.User.ChangeVipResponseMessage Read(
        global::Transport.Messages.Responses.User.ChangeVipResponseMessage instanceArg,
        global::ProtoBuf.ProtoReader source
    )
    {
        int tmp;
        while ((tmp = source.ReadFieldHeader()) > 0)
        {
            switch (tmp)
            {
                case 1:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.User.ChangeVipResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    // ReadBoolean decodes the varint from WriteBoolean, so 1 reads back as true
                    // and 0 as false.
                    bool vipArg = source.ReadBoolean();
                    instanceArg.Vip = vipArg;
                    break;
                case 2:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.User.ChangeVipResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    int maxChargeArg = source.ReadInt32();
                    instanceArg.MaxCharge = maxChargeArg;
                    break;
                default:
                    if (instanceArg == null)
                    {
                        instanceArg = new global::Transport.Messages.Responses.User.ChangeVipResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        if (instanceArg == null)
        {
            instanceArg = new global::Transport.Messages.Responses.User.ChangeVipResponseMessage();
            global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
        }
        return instanceArg;
    }

    /// <summary>
    /// Writes fields 1 to 5: UserId, Id, SingleEnchantmentType, then each Items entry as a field-4
    /// sub-message, then Frame; the list sits between scalar fields, which readers accept because
    /// they take fields in any order.
    /// </summary>
    private static void Write(
        global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage item,
        global::ProtoBuf.ProtoWriter dest
    )
    {
        if (
            ((object)item).GetType()
            != typeof(
                global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage
            )
        )
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(
                typeof(global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage),
                ((object)item).GetType()
            );
        }
        var tmp = item.UserId;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
        var tmp2 = item.Id;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
        var tmp3 = item.SingleEnchantmentType;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(tmp3, dest);
        // A null Items list writes no field 4; each entry is framed by StartSubItem and EndSubItem
        // around the EnchantmentHintItem overload.
        if (item.Items != null)
        {
            foreach (global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem listItem in item.Items)
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(
                    (object)listItem,
                    dest
                );
                Write(listItem, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
            }
        }
        var tmp6 = item.Frame;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp6, dest);
    }

    /// <summary>
    /// Reads fields 1 to 5 of the group message; Frame may come before or after the Items entries
    /// and is set whenever field 5 appears.
    /// </summary>
    private static global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage Read(
        global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage instanceArg,
        global::ProtoBuf.ProtoReader source
    )
    {
        int tmp;
        while ((tmp = source.ReadFieldHeader()) > 0)
        {
            switch (tmp)
            {
                case 1:
                    if (instanceArg == null)
                    {
                        instanceArg =
                            new global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    int userArg = source.ReadInt32();
                    instanceArg.UserId = userArg;
                    break;
                case 2:
                    if (instanceArg == null)
                    {
                        instanceArg =
                            new global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    int idArg = source.ReadInt32();
                    instanceArg.Id = idArg;
                    break;
                case 3:
                    if (instanceArg == null)
                    {
                        instanceArg =
                            new global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    // Field 3 is read as a bool to match the WriteBoolean used on the writing
                    // side.
                    bool singleEnchantmentTypeArg = source.ReadBoolean();
                    instanceArg.SingleEnchantmentType = singleEnchantmentTypeArg;
                    break;
                case 4:
                    if (instanceArg == null)
                    {
                        instanceArg =
                            new global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    // Same merge rule as the other message lists: entries append to an existing
                    // Items list, and a list is assigned only when Items was null.
                    List<global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem> l3 =
                        instanceArg.Items;
                    List<global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem> dest3 = l3;
                    if (l3 == null)
                    {
                        l3 =
                            new List<global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem>();
                    }
                    int num7 = source.FieldNumber;
                    do
                    {
                        List<global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem> l = l3;
                        global::ProtoBuf.SubItemToken token7 = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Each entry is read by the EnchantmentHintItem Read overload with null,
                        // so a fresh object is built per entry within the bounds set by
                        // StartSubItem.
                        global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem serialized =
                            Read((global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem)null, source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token7, source);
                        l.Add(serialized);
                    } while (source.TryReadFieldHeader(num7));
                    // Example: Items null, two adjacent field-4 entries, then field 5, then one
                    // more field-4 entry; the first pass assigns a new list of 2, and the later
                    // entry re-enters this case and appends to that same list, giving 3.
                    dest3 = dest3 == l3 ? null : l3;
                    if (dest3 != null)
                    {
                        instanceArg.Items = dest3;
                    }
                    break;
                case 5:
                    if (instanceArg == null)
                    {
                        instanceArg =
                            new global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    int frameArg = source.ReadInt32();
                    instanceArg.Frame = frameArg;
                    break;
                default:
                    if (instanceArg == null)
                    {
                        instanceArg =
                            new global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage();
                        global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
                    }
                    source.SkipField();
                    break;
            }
        }
        // As in the other readers, input with no fields still returns a new instance and never
        // null.
        if (instanceArg == null)
        {
            instanceArg =
                new global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintByGroupResponseMessage();
            global::ProtoBuf.ProtoReader.NoteObject(instanceArg, source);
        }
        return instanceArg;
    }

    /// <summary>
    /// Writes Id as field 1, each Actions entry as a field-2 sub-message, and each Times value as a
    /// separate field-3 int64 varint.
    /// </summary>
    private static void Write(
        global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem item,
        global::ProtoBuf.ProtoWriter dest
    )
    {
        if (
            ((object)item).GetType()
            != typeof(global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem)
        )
        {
            global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(
                typeof(global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem),
                ((object)item).GetType()
            );
        }
        var tmp = item.Id;
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(tmp, dest);
        if (item.Actions != null)
        {
            // Each action goes to the EnchantmentHintAction Write overload, which writes only the
            // body that this entry's length prefix will cover.
            foreach (
                global::Transport.Messages.Responses.User.Enchantments.EnchantmentHintAction listItem in item.Actions
            )
            {
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
                global::ProtoBuf.SubItemToken token3 = global::ProtoBuf.ProtoWriter.StartSubItem(
                    (object)listItem,
                    dest
                );
                Write(listItem, dest);
                global::ProtoBuf.ProtoWriter.EndSubItem(token3, dest);
            }
        }
        if (item.Times != null)
        {
            // Times values are 64-bit, each with its own header; a negative value takes ten bytes
            // as a plain varint, and a null or empty list writes nothing.
            foreach (long listItem in item.Times)
            {
                var tmp3 = listItem;
                global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
                global::ProtoBuf.ProtoWriter.WriteInt64(tmp3, dest);
            }
        }
    }
}

/*
 * Serializes and deserializes combat-state and summon response messages in the protocol buffers
 * wire format, as static helpers inside a protobuf-net type model. Write methods emit each field
 * in field-number order, with a header before each value. Read methods loop over incoming field
 * headers and dispatch on the field number. Nested lists are written as one length-delimited
 * sub-item per element and read back by calling the element type's Read overload between
 * StartSubItem and EndSubItem. The reader's or writer's position and nesting state are therefore
 * shared across these calls, and each StartSubItem must be closed by its EndSubItem before the
 * next element. Read overloads are chosen by the static type of the first argument, and each Read
 * creates its instance lazily and returns one even for an empty message.
 */
namespace PBSerializator;
public sealed partial class PBSerializator : global::ProtoBuf.Meta.TypeModel {
  /// <summary>
  /// Reads fields 1 to 3 as plain varint int32 until ReadFieldHeader returns 0, which marks the end
  /// of the enclosing sub-item or stream. If a caller passes an existing instance, the fields
  /// present in the input overwrite it in place, and fields absent from the input keep their
  /// current values. A field number seen twice simply leaves the last value.
  /// </summary>
  private static global::Transport.Messages.Responses.Combat.States.StateGroup Read(global::Transport.Messages.Responses.Combat.States.StateGroup obj, global::ProtoBuf.ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          // The instance is created on the first field seen and registered with the reader through
          // NoteObject. Every case repeats this check because any field, known or unknown, may
          // arrive first.
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.StateGroup __newInstance = new global::Transport.Messages.Responses.Combat.States.StateGroup();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          // ReadInt32 decodes a varint: the bytes 0xAC 0x02 yield 0x2C + (0x02 << 7) = 44 + 256 =
          // 300.
          int field = source.ReadInt32();
          obj.StateId = field;
          break;
        }
        case 2: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.StateGroup __newInstance = new global::Transport.Messages.Responses.Combat.States.StateGroup();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          int field = source.ReadInt32();
          obj.StateType = field;
          break;
        }
        case 3: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.StateGroup __newInstance = new global::Transport.Messages.Responses.Combat.States.StateGroup();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          int field = source.ReadInt32();
          obj.Highlighting = field;
          break;
        }
        // Unknown field numbers are skipped whole according to their wire type, so a sender with
        // extra fields does not break this reader; the skipped data is not kept anywhere.
        default: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.StateGroup __newInstance = new global::Transport.Messages.Responses.Combat.States.StateGroup();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          source.SkipField();
          break;
        }
      }
    }
    // Reached only when the loop never ran, for example an empty sub-item. The caller still gets a
    // fresh instance with default values, never null.
    if(obj==null) {
      global::Transport.Messages.Responses.Combat.States.StateGroup __newInstance = new global::Transport.Messages.Responses.Combat.States.StateGroup();
      global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
      obj = __newInstance;
    }
    return obj;
  }
  /// <summary>
  /// UserId is written even when it is 0, so the value is always explicit on the wire. Each element
  /// of Items is then written as its own field 2 entry.
  /// </summary>
  private static void Write(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage obj, global::ProtoBuf.ProtoWriter dest) {
    // This is an exact type check: an instance of a subclass throws here instead of being written
    // with only the base-type fields.
    if(obj.GetType() != typeof(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage), obj.GetType());
    int num = obj.UserId;
    // The header is (field << 3) | wire type, so (1 << 3) | 0 = 0x08; a UserId of 5 goes out as
    // the bytes 08 05.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    System.Collections.Generic.List<global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem> items = obj.Items;
    // A null list and an empty list both emit nothing, so after a round trip a reader cannot tell
    // them apart.
    if(items != null) {
      for (int i = 0, count = items.Count; i < count; i++) {
        var gen = items[i];
        // The field is repeated but not packed: each element gets its own header, here (2 << 3) |
        // 2 = 0x12, followed by a length prefix and the element bytes.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
        // StartSubItem and EndSubItem bracket the nested message so its length prefix can be
        // written. The returned token must go back to the matching EndSubItem before the next
        // element starts, or the nesting state is left open.
        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(gen, dest);
        // Overload resolution on the static type of gen picks the UserEnchantmentsResponseItem
        // Write.
        Write(gen, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
      }
    }
  }
  /// <summary>
  /// Mirrors the Write above: field 1 goes to UserId as a plain varint, and every field 2 entry is
  /// decoded as a nested item and appended to Items.
  /// </summary>
  private static global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage Read(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage obj, global::ProtoBuf.ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          int field = source.ReadInt32();
          obj.UserId = field;
          break;
        }
        case 2: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          // The current list is kept in both oldVal and newVal, so after the loop the code can
          // tell whether a new list was made.
          var oldVal = obj.Items;
          // The field number is captured so the loop below only consumes consecutive entries that
          // carry this same number.
          int fieldNumber = source.FieldNumber;
          System.Collections.Generic.List<global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem> newVal = oldVal;
          // If the instance has no list yet, a new one is created; otherwise elements are appended
          // to the existing list and prior contents are kept.
          if(oldVal == null) oldVal = new System.Collections.Generic.List<global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem>();
          do {
            // StartSubItem reads the length prefix and limits the reader to that many bytes, so
            // the nested Read sees end-of-message at the element's end.
            var subItem = global::ProtoBuf.ProtoReader.StartSubItem(source);
            // The null argument selects the element-type overload by its cast and makes it create
            // a fresh element.
            var newKey = Read((global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem)null, source);
            global::ProtoBuf.ProtoReader.EndSubItem(subItem, source);
            oldVal.Add(newKey);
          } while (source.TryReadFieldHeader(fieldNumber));
          // If newVal still equals oldVal, the existing list was extended in place and needs no
          // reassignment. Otherwise oldVal is the list created above and is stored in Items.
          newVal = (newVal == oldVal) ? null : oldVal;
          if (newVal != null) { obj.Items = newVal; }
          break;
        }
        default: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          source.SkipField();
          break;
        }
      }
    }
    if(obj==null) {
      global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseMessage();
      global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
      obj = __newInstance;
    }
    return obj;
  }
  /// <summary>
  /// Writes fields 1 to 4 unconditionally as plain varint int32, then each element of Sources as a
  /// length-delimited field 5 entry.
  /// </summary>
  private static void Write(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem obj, global::ProtoBuf.ProtoWriter dest) {
    if(obj.GetType() != typeof(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem), obj.GetType());
    int num = obj.StateId;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    int num2 = obj.StateType;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
    int num3 = obj.Highlighting;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
    int num4 = obj.Duration;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
    System.Collections.Generic.List<global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource> sources = obj.Sources;
    // As with Items above, a null or empty Sources list writes nothing.
    if(sources != null) {
      for (int i = 0, count = sources.Count; i < count; i++) {
        var gen = sources[i];
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.String, dest);
        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(gen, dest);
        // Resolves to the UserEnchantmentsResponseSource Write, which zigzag-encodes its first
        // field.
        Write(gen, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
      }
    }
  }
  /// <summary>
  /// Mirrors the matching Write. Fields 1 to 4 are plain varints assigned directly. Field 5 entries
  /// are read as nested sources and added to the Sources list in arrival order.
  /// </summary>
  private static global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem Read(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem obj, global::ProtoBuf.ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          int field = source.ReadInt32();
          obj.StateId = field;
          break;
        }
        case 2: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          int field = source.ReadInt32();
          obj.StateType = field;
          break;
        }
        case 3: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          int field = source.ReadInt32();
          obj.Highlighting = field;
          break;
        }
        case 4: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          int field = source.ReadInt32();
          obj.Duration = field;
          break;
        }
        case 5: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          // Same list handling as the Items case above: append to the existing list, or create a
          // list and assign it only when none existed.
          var oldVal = obj.Sources;
          int fieldNumber = source.FieldNumber;
          System.Collections.Generic.List<global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource> newVal = oldVal;
          if(oldVal == null) oldVal = new System.Collections.Generic.List<global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource>();
          do {
            var subItem = global::ProtoBuf.ProtoReader.StartSubItem(source);
            // Each source starts from null, so its fields are defaults unless the input sets them.
            var newKey = Read((global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource)null, source);
            global::ProtoBuf.ProtoReader.EndSubItem(subItem, source);
            oldVal.Add(newKey);
          } while (source.TryReadFieldHeader(fieldNumber));
          newVal = (newVal == oldVal) ? null : oldVal;
          if (newVal != null) { obj.Sources = newVal; }
          break;
        }
        default: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          source.SkipField();
          break;
        }
      }
    }
    if(obj==null) {
      global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseItem();
      global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
      obj = __newInstance;
    }
    return obj;
  }
  /// <summary>
  /// SourceUserId is zigzag-encoded and Power is a plain varint. The Read below must decode them
  /// the same way.
  /// </summary>
  private static void Write(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource obj, global::ProtoBuf.ProtoWriter dest) {
    if(obj.GetType() != typeof(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource), obj.GetType());
    int num = obj.SourceUserId;
    // SignedVariant applies zigzag encoding, which maps 0, -1, 1, -2 to 0, 1, 2, 3. A SourceUserId
    // of -1 takes one byte instead of the ten bytes a plain varint uses for a negative int32.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.SignedVariant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    int num2 = obj.Power;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
  }
  /// <summary>
  /// Decodes the two fields written by the Write above; the sign encoding has to match field by
  /// field.
  /// </summary>
  private static global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource Read(global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource obj, global::ProtoBuf.ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          // Hint tells the reader to undo zigzag for this field, and it must come before
          // ReadInt32. Without it, a value sent as -1 (zigzag 1) would be read back as 1.
          source.Hint(global::ProtoBuf.WireType.SignedVariant);
          int field = source.ReadInt32();
          obj.SourceUserId = field;
          break;
        }
        case 2: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          // Power was written as a plain varint, so it is read without a hint.
          int field = source.ReadInt32();
          obj.Power = field;
          break;
        }
        default: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          source.SkipField();
          break;
        }
      }
    }
    if(obj==null) {
      global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource __newInstance = new global::Transport.Messages.Responses.Combat.States.UserEnchantmentsResponseSource();
      global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
      obj = __newInstance;
    }
    return obj;
  }
  /// <summary>
  /// NeedHorn is always written, HornCount only when it has a value, and each user as its own field
  /// 3 sub-item.
  /// </summary>
  private static void Write(global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage obj, global::ProtoBuf.ProtoWriter dest) {
    if(obj.GetType() != typeof(global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage), obj.GetType());
    bool num = obj.NeedHorn;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    // A bool goes out as a one-byte varint, 0 or 1.
    global::ProtoBuf.ProtoWriter.WriteBoolean(num, dest);
    int? num2 = obj.HornCount;
    // HornCount is optional on the wire. When it is null nothing is written, and a reader leaves
    // HornCount as its new instance had it.
    if(num2 != null) {
      int num3 = num2.GetValueOrDefault();
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
    }
    System.Collections.Generic.List<global::Transport.Messages.Common.User.UserRowInfoMessage> users = obj.Users;
    if(users != null) {
      // Users follows the same repeated, non-packed pattern: one header, length prefix and nested
      // message per element.
      for (int i = 0, count = users.Count; i < count; i++) {
        var gen = users[i];
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
        var tok = global::ProtoBuf.ProtoWriter.StartSubItem(gen, dest);
        // This calls the UserRowInfoMessage Write overload, so that type's field layout decides
        // the element bytes.
        Write(gen, dest);
        global::ProtoBuf.ProtoWriter.EndSubItem(tok, dest);
      }
    }
  }
  /// <summary>
  /// Mirrors the matching Write. Field 1 is a bool, field 2 fills the nullable HornCount, and field
  /// 3 entries are appended to Users.
  /// </summary>
  private static global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage Read(global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage obj, global::ProtoBuf.ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage __newInstance = new global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          bool field = source.ReadBoolean();
          obj.NeedHorn = field;
          break;
        }
        case 2: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage __newInstance = new global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          // The int from ReadInt32 converts implicitly to int?, so a received HornCount always has
          // a value, including 0. Only an absent field leaves it as it was.
          int? field = source.ReadInt32();
          obj.HornCount = field;
          break;
        }
        case 3: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage __newInstance = new global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          // Same list handling as Items above: elements are appended to any existing Users list,
          // and a new list is assigned only when none existed.
          var oldVal = obj.Users;
          int fieldNumber = source.FieldNumber;
          System.Collections.Generic.List<global::Transport.Messages.Common.User.UserRowInfoMessage> newVal = oldVal;
          if(oldVal == null) oldVal = new System.Collections.Generic.List<global::Transport.Messages.Common.User.UserRowInfoMessage>();
          do {
            var subItem = global::ProtoBuf.ProtoReader.StartSubItem(source);
            // The UserRowInfoMessage Read overload is chosen by the cast on null.
            var newKey = Read((global::Transport.Messages.Common.User.UserRowInfoMessage)null, source);
            global::ProtoBuf.ProtoReader.EndSubItem(subItem, source);
            oldVal.Add(newKey);
          } while (source.TryReadFieldHeader(fieldNumber));
          newVal = (newVal == oldVal) ? null : oldVal;
          if (newVal != null) { obj.Users = newVal; }
          break;
        }
        default: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage __newInstance = new global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          source.SkipField();
          break;
        }
      }
    }
    if(obj==null) {
      global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage __newInstance = new global::Transport.Messages.Responses.Combat.Summon.MercenaryListResponceMessage();
      global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
      obj = __newInstance;
    }
    return obj;
  }
  /// <summary>
  /// InvitationId and Own are always written. Invitator is written only when it is not null.
  /// </summary>
  private static void Write(global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage obj, global::ProtoBuf.ProtoWriter dest) {
    if(obj.GetType() != typeof(global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage), obj.GetType());
    int num = obj.InvitationId;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    string invitator = obj.Invitator;
    // A null Invitator writes no field 2 at all, so the reader keeps whatever Invitator its
    // instance starts with.
    if(invitator != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(invitator, dest);
    }
    bool num2 = obj.Own;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteBoolean(num2, dest);
  }
  private static global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage Read(global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage obj, global::ProtoBuf.ProtoReader source) {
    int num;
    while((num = source.ReadFieldHeader()) > 0) {
      switch(num) {
        case 1: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage __newInstance = new global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          int field = source.ReadInt32();
          obj.InvitationId = field;
          break;
        }
        case 2: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage __newInstance = new global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          // ReadString decodes a length-prefixed UTF-8 value.
          string field = source.ReadString();
          // The assignment is skipped when the result is null, so Invitator is only ever replaced
          // by a non-null string.
          if(field != null) obj.Invitator = field;
          break;
        }
        case 3: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage __newInstance = new global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          // Own is read as a varint bool, matching the WriteBoolean on field 3.
          bool field = source.ReadBoolean();
          obj.Own = field;
          break;
        }
        default: {
          if(obj==null) {
            global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage __newInstance = new global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage();
            global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
            obj = __newInstance;
          }
          source.SkipField();
          break;
        }
      }
    }
    if(obj==null) {
      global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage __newInstance = new global::Transport.Messages.Responses.Combat.Summon.NewMercenaryInvitationResponseMessage();
      global::ProtoBuf.ProtoReader.NoteObject(__newInstance, source);
      obj = __newInstance;
    }
    return obj;
  }
  /// <summary>
  /// Writes 23 fields. Fields 1 to 17 are always written. Fields 18 to 23 are strings or nullables
  /// and are written only when they are not null. Field order on the wire follows field number.
  /// </summary>
  private static void Write(global::Transport.Messages.Responses.Combat.SummonCreatureResponseMessage obj, global::ProtoBuf.ProtoWriter dest) {
    // As with the other Write methods, an instance of a subclass is rejected rather than written
    // partially.
    if(obj.GetType() != typeof(global::Transport.Messages.Responses.Combat.SummonCreatureResponseMessage)) global::ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.SummonCreatureResponseMessage), obj.GetType());
    int num = obj.ElementId;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num, dest);
    int num2 = obj.Level;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num2, dest);
    int num3 = obj.Team;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num3, dest);
    int num4 = obj.UserId;
    // UserId is zigzag-encoded here, unlike the plain-varint UserId of
    // UserEnchantmentsResponseMessage. A reader of this message must hint SignedVariant on field
    // 4.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.SignedVariant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num4, dest);
    int num5 = obj.Gender;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num5, dest);
    int num6 = obj.Race;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num6, dest);
    bool num7 = obj.Bot;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteBoolean(num7, dest);
    int num8 = obj.CurrentLife;
    // CurrentLife is also zigzag-encoded, so a negative value such as -3 goes out as 5 in one
    // byte. MaxLife next is a plain varint.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.SignedVariant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num8, dest);
    int num9 = obj.MaxLife;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num9, dest);
    int num10 = obj.CurrentMana;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num10, dest);
    int num11 = obj.MaxMana;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num11, dest);
    int num12 = obj.CurrentStamina;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num12, dest);
    int num13 = obj.MaxStamina;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(13, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num13, dest);
    int num14 = obj.CurrentExpower;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(14, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num14, dest);
    int num15 = obj.MaxExpower;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(15, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num15, dest);
    int num16 = obj.X;
    // From field 16 on the header takes two bytes: (16 << 3) | 0 = 128, which as a varint is 0x80
    // 0x01.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(16, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num16, dest);
    int num17 = obj.Y;
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(17, global::ProtoBuf.WireType.Variant, dest);
    global::ProtoBuf.ProtoWriter.WriteInt32(num17, dest);
    string login = obj.Login;
    // Login and Avatar are skipped when null, so the reader keeps its own default for them.
    if(login != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(18, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(login, dest);
    }
    string avatar = obj.Avatar;
    if(avatar != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(19, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(avatar, dest);
    }
    bool? fitment = obj.Fitment;
    // Fitment is written only when it has a value, so a null and a false stay distinct on the
    // wire.
    if(fitment != null) {
      bool num18 = fitment.GetValueOrDefault();
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(20, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(num18, dest);
    }
    int? range = obj.Range;
    // Range is written only when it has a value; a Range of 0 is still written.
    if(range != null) {
      int num19 = range.GetValueOrDefault();
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(21, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteInt32(num19, dest);
    }
    // The fitment local is reused to hold GoodEffect. From here on it no longer refers to Fitment,
    // and its value goes out as field 22.
    fitment = obj.GoodEffect;
    if(fitment != null) {
      bool num20 = fitment.GetValueOrDefault();
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(22, global::ProtoBuf.WireType.Variant, dest);
      global::ProtoBuf.ProtoWriter.WriteBoolean(num20, dest);
    }
    string assetBundle = obj.AssetBundle;
    // AssetBundle is the last field, field 23, and is written only when it is not null.
    if(assetBundle != null) {
      global::ProtoBuf.ProtoWriter.WriteFieldHeader(23, global::ProtoBuf.WireType.String, dest);
      global::ProtoBuf.ProtoWriter.WriteString(assetBundle, dest);
    }
  }
}

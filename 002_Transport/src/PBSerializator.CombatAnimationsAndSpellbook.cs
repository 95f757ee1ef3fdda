/*
 * Converts combat animation responses, action effect description responses and spellbook refresh
 * messages to and from the protobuf wire format, using protobuf-net's low-level ProtoReader and
 * ProtoWriter. Each Write overload checks the exact runtime type and then emits the fields in
 * ascending field-number order, nesting child messages as length-delimited sub-items. Each Read
 * overload loops over field headers and creates its target lazily, registering it with NoteObject.
 * Read then merges into the instance it was given, or into a new one. Lists and child messages are
 * handled by calling the matching Read or Write overload between StartSubItem and EndSubItem, and
 * AnimationItemMessage recurses into itself for child items.
 */
using ProtoBuf.Meta;
using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using Transport.Messages.Responses.Combat;
using Transport.Messages.Common.Descriptions.Effects;
using Transport.Messages.Responses.Combat.Buttons;
using System.Linq.Expressions;
using System.Reflection.Emit;
using ProtoBuf;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
  {
    /// <summary>
    /// Fills obj from the reader, or builds a new AnimationResponseMessage when obj is null, and
    /// returns it. The same lazy-create, switch-on-field, skip-unknown shape is repeated in every
    /// Read overload in this class.
    /// </summary>
    private static AnimationResponseMessage Read(AnimationResponseMessage obj, ProtoReader reader)
    {
      int fieldNumber;
      // ReadFieldHeader returns 0 at the end of the current sub-item or stream, which ends the
      // loop; fields may arrive in any order and are applied as they come.
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          case 1:
            // Creating the instance on the first field, rather than up front, keeps a
            // caller-supplied obj intact. NoteObject registers the new object with the reader
            // before any of its fields are set.
            if (obj == null)
            {
              AnimationResponseMessage instance = new AnimationResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // Field 1 is a varint boolean; a repeated occurrence simply overwrites the earlier
            // value.
            bool endBattlePhase = reader.ReadBoolean();
            obj.EndBattlePhase = endBattlePhase;
            continue;
          case 2:
            if (obj == null)
            {
              AnimationResponseMessage instance = new AnimationResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // The existing list is kept in animationGroupMessageList1 so the code can later tell
            // whether a new list had to be created.
            List<AnimationGroupMessage> groups = obj.Groups;
            List<AnimationGroupMessage> animationGroupMessageList1 = groups;
            if (groups == null)
              groups = new List<AnimationGroupMessage>();
            // The current field number is remembered so that TryReadFieldHeader below only
            // consumes further headers with the same number. This lets consecutive repeated
            // (unpacked) entries be read in one pass.
            int field1 = reader.FieldNumber;
            do
            {
              List<AnimationGroupMessage> animationGroupMessageList2 = groups;
              // Each group is length-delimited; StartSubItem limits the nested Read to that
              // group's bytes and EndSubItem checks that it consumed them exactly.
              SubItemToken token = ProtoReader.StartSubItem(reader);
              // Passing null makes every element a fresh AnimationGroupMessage instead of merging
              // into an earlier one.
              AnimationGroupMessage message = PBSerializator.Read((AnimationGroupMessage) null, reader);
              ProtoReader.EndSubItem(token, reader);
              animationGroupMessageList2.Add(message);
            }
            while (reader.TryReadFieldHeader(field1));
            // The property is assigned only when a new list was created; otherwise the existing
            // list was already appended to in place. Example: with Groups holding 2 entries and 3
            // on the wire, the same list ends with 5 and is not reassigned.
            List<AnimationGroupMessage> animationGroupMessageList3 = !(animationGroupMessageList1 == groups) ? groups : (List<AnimationGroupMessage>) null;
            if (animationGroupMessageList3 != null)
            {
              obj.Groups = animationGroupMessageList3;
              continue;
            }
            continue;
          default:
            if (obj == null)
            {
              AnimationResponseMessage instance = new AnimationResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // Unknown field numbers are skipped rather than rejected, so extra fields in the input
            // do not stop the parse.
            reader.SkipField();
            continue;
        }
      }
      // A message with no fields at all still yields an empty registered instance, so this method
      // never returns null.
      if (obj == null)
      {
        AnimationResponseMessage instance = new AnimationResponseMessage();
        ProtoReader.NoteObject((object) instance, reader);
        obj = instance;
      }
      return obj;
    }

    /// <summary>
    /// Writes a group as field 1 (action type) followed by one field-2 sub-item per item. The
    /// exact-type check throws for subclasses, because only the base type's fields would be
    /// serialized.
    /// </summary>
    private static void Write(AnimationGroupMessage obj, ProtoWriter writer)
    {
      if (((object) obj).GetType() != typeof (AnimationGroupMessage))
        TypeModel.ThrowUnexpectedSubtype(typeof (AnimationGroupMessage), ((object) obj).GetType());
      int actionType = obj.ActionType;
      // ActionType is written even when it is 0, so the reader always sees field 1.
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(actionType, writer);

      List<AnimationItemMessage> items = obj.Items;
      // A null list writes nothing. An empty list also writes nothing, so on the reading side
      // Items keeps whatever value the instance already had.
      if (items != null)
      {
        foreach (AnimationItemMessage val in items)
        {
          // Items are written unpacked: every element gets its own field-2 header, which matches
          // the reader's TryReadFieldHeader loop.
          ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
          SubItemToken token = ProtoWriter.StartSubItem((object) val, writer);
          PBSerializator.Write(val, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
    }

    /// <summary>
    /// Mirror of the group writer: field 1 sets ActionType and field 2 appends AnimationItemMessage
    /// elements, merging into obj when it is supplied.
    /// </summary>
    private static AnimationGroupMessage Read(AnimationGroupMessage obj, ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          case 1:
            if (obj == null)
            {
              AnimationGroupMessage instance = new AnimationGroupMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // Read as a varint, matching WireType.Variant on the write side.
            int num = reader.ReadInt32();
            obj.ActionType = num;
            continue;
          case 2:
            if (obj == null)
            {
              AnimationGroupMessage instance = new AnimationGroupMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            List<AnimationItemMessage> items = obj.Items;
            List<AnimationItemMessage> animationItemMessageList1 = items;
            if (items == null)
              items = new List<AnimationItemMessage>();
            int field1 = reader.FieldNumber;
            do
            {
              List<AnimationItemMessage> animationItemMessageList2 = items;
              SubItemToken token = ProtoReader.StartSubItem(reader);
              AnimationItemMessage message = PBSerializator.Read((AnimationItemMessage) null, reader);
              ProtoReader.EndSubItem(token, reader);
              animationItemMessageList2.Add(message);
            }
            while (reader.TryReadFieldHeader(field1));
            // As with Groups, Items is reassigned only if the list was newly created here.
            List<AnimationItemMessage> animationItemMessageList3 = !(animationItemMessageList1 == items) ? items : (List<AnimationItemMessage>) null;
            if (animationItemMessageList3 != null)
            {
              obj.Items = animationItemMessageList3;
              continue;
            }
            continue;
          default:
            if (obj == null)
            {
              AnimationGroupMessage instance = new AnimationGroupMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            reader.SkipField();
            continue;
        }
      }
      if (obj == null)
      {
        AnimationGroupMessage instance = new AnimationGroupMessage();
        ProtoReader.NoteObject((object) instance, reader);
        obj = instance;
      }
      return obj;
    }

    /// <summary>
    /// Writes one animation item. The plain ints are always emitted, while the string, nullable and
    /// list fields are emitted only when set. Child items in field 8 are written by calling this
    /// same method recursively, so nesting depth is limited only by the data.
    /// </summary>
    private static void Write(AnimationItemMessage obj, ProtoWriter writer)
    {
      if (((object) obj).GetType() != typeof (AnimationItemMessage))
        TypeModel.ThrowUnexpectedSubtype(typeof (AnimationItemMessage), ((object) obj).GetType());
      int type = obj.Type;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(type, writer);
      int sourceUserId = obj.SourceUserId;
      // User ids use Fixed32, always 4 bytes, instead of a varint. Read must call
      // Hint(WireType.Fixed32) for fields 2 and 3 or the bytes would be misparsed.
      ProtoWriter.WriteFieldHeader(2, WireType.Fixed32, writer);
      ProtoWriter.WriteInt32(sourceUserId, writer);
      int targetUserId = obj.TargetUserId;
      ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
      ProtoWriter.WriteInt32(targetUserId, writer);
      string animation = obj.Animation;
      // A null Animation is omitted entirely. An empty string is still written as a zero-length
      // field.
      if (animation != null)
      {
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        ProtoWriter.WriteString(animation, writer);
      }
      int val = obj.Value;
      ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
      ProtoWriter.WriteInt32(val, writer);
      // Nullable fields are written only when HasValue, so a missing value and an explicit 0 stay
      // distinguishable. For example, VisualEffect = 0 writes field 6, while null writes nothing.
      int? nullable = obj.VisualEffect;
      if (nullable.HasValue)
      {
        int num = nullable.GetValueOrDefault();
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num, writer);
      }
      // The same nullable local is reused for VisualEffectSubId, which becomes field 7 under the
      // same rule.
      nullable = obj.VisualEffectSubId;
      if (nullable.HasValue)
      {
        int num = nullable.GetValueOrDefault();
        ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num, writer);
      }

      List<AnimationItemMessage> items = obj.Items;
      if (items != null)
      {
        foreach (AnimationItemMessage val1 in items)
        {
          // Child items use field 8 with one header per element, so a tree of items is encoded as
          // nested length-delimited blocks.
          ProtoWriter.WriteFieldHeader(8, WireType.String, writer);
          SubItemToken token = ProtoWriter.StartSubItem((object) val1, writer);
          PBSerializator.Write(val1, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
      // IgnoreByPlayAnimation follows the nullable rule: field 9 exists only when the value is
      // set, and false is written as an explicit varint 0.
      bool? nullable1 = obj.IgnoreByPlayAnimation;
      if (nullable1.HasValue)
      {
        bool flag = nullable1.GetValueOrDefault();
        ProtoWriter.WriteFieldHeader(9, WireType.Variant, writer);
        ProtoWriter.WriteBoolean(flag, writer);
      }
    }

    /// <summary>
    /// Reads an animation item, including any tree of child items under field 8, into obj or into a
    /// new instance.
    /// </summary>
    private static AnimationItemMessage Read(AnimationItemMessage obj, ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          case 1:
            if (obj == null)
            {
              AnimationItemMessage instance = new AnimationItemMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            int num1 = reader.ReadInt32();
            obj.Type = num1;
            continue;
          case 2:
            if (obj == null)
            {
              AnimationItemMessage instance = new AnimationItemMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // Hint declares that field 2 was encoded as Fixed32, so ReadInt32 takes 4 raw bytes
            // instead of decoding a varint. This must stay in step with Write.
            reader.Hint(WireType.Fixed32);
            int num2 = reader.ReadInt32();
            obj.SourceUserId = num2;
            continue;
          case 3:
            if (obj == null)
            {
              AnimationItemMessage instance = new AnimationItemMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // Same Fixed32 hint for TargetUserId, matching field 3 in Write.
            reader.Hint(WireType.Fixed32);
            int num3 = reader.ReadInt32();
            obj.TargetUserId = num3;
            continue;
          case 4:
            if (obj == null)
            {
              AnimationItemMessage instance = new AnimationItemMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            string str = reader.ReadString();
            // Animation is assigned only for a non-null result, so an existing value is never
            // cleared to null by this field.
            if (str != null)
            {
              obj.Animation = str;
              continue;
            }
            continue;
          case 5:
            if (obj == null)
            {
              AnimationItemMessage instance = new AnimationItemMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            int num4 = reader.ReadInt32();
            obj.Value = num4;
            continue;
          case 6:
            if (obj == null)
            {
              AnimationItemMessage instance = new AnimationItemMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // Any occurrence of field 6 produces a value, even 0, so VisualEffect is null only
            // when the field was absent.
            int? nullable1 = new int?(reader.ReadInt32());
            obj.VisualEffect = nullable1;
            continue;
          case 7:
            if (obj == null)
            {
              AnimationItemMessage instance = new AnimationItemMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // Field 7 works the same way: its presence alone makes VisualEffectSubId non-null.
            int? nullable2 = new int?(reader.ReadInt32());
            obj.VisualEffectSubId = nullable2;
            continue;
          case 8:
            if (obj == null)
            {
              AnimationItemMessage instance = new AnimationItemMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            List<AnimationItemMessage> items = obj.Items;
            List<AnimationItemMessage> animationItemMessageList1 = items;
            if (items == null)
              items = new List<AnimationItemMessage>();
            int field1 = reader.FieldNumber;
            do
            {
              List<AnimationItemMessage> animationItemMessageList2 = items;
              SubItemToken token = ProtoReader.StartSubItem(reader);
              // The recursive call reads each child item with a null target, so children never
              // share state with their parent.
              AnimationItemMessage message = PBSerializator.Read((AnimationItemMessage) null, reader);
              ProtoReader.EndSubItem(token, reader);
              animationItemMessageList2.Add(message);
            }
            while (reader.TryReadFieldHeader(field1));
            // Reassigns Items only when a new list was created, following the same merge rule as
            // the other list fields.
            List<AnimationItemMessage> animationItemMessageList3 = !(animationItemMessageList1 == items) ? items : (List<AnimationItemMessage>) null;
            if (animationItemMessageList3 != null)
            {
              obj.Items = animationItemMessageList3;
              continue;
            }
            continue;
          case 9:
            if (obj == null)
            {
              AnimationItemMessage instance = new AnimationItemMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // Presence of field 9 sets IgnoreByPlayAnimation to true or false; absence leaves the
            // current value.
            bool? nullable3 = new bool?(reader.ReadBoolean());
            obj.IgnoreByPlayAnimation = nullable3;
            continue;
          default:
            if (obj == null)
            {
              AnimationItemMessage instance = new AnimationItemMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            reader.SkipField();
            continue;
        }
      }
      if (obj == null)
      {
        AnimationItemMessage instance = new AnimationItemMessage();
        ProtoReader.NoteObject((object) instance, reader);
        obj = instance;
      }
      return obj;
    }

    /// <summary>
    /// Writes fields 1 to 3 unconditionally, with the target id as Fixed32. Field 4 is the nested
    /// effect description and is written only when non-null. Fields 5 to 7 are the three optional
    /// protection values.
    /// </summary>
    private static void Write(GetActionEffectDescriptionResponseMessage obj, ProtoWriter writer)
    {
      if (((object) obj).GetType() != typeof (GetActionEffectDescriptionResponseMessage))
        TypeModel.ThrowUnexpectedSubtype(typeof (GetActionEffectDescriptionResponseMessage), ((object) obj).GetType());
      int buttonType = obj.ButtonType;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(buttonType, writer);
      int buttonId = obj.ButtonId;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(buttonId, writer);
      int targetId = obj.TargetId;
      // TargetId uses Fixed32, so Read applies the matching Hint for field 3.
      ProtoWriter.WriteFieldHeader(3, WireType.Fixed32, writer);
      ProtoWriter.WriteInt32(targetId, writer);
      ActionEffectDescriptionMessage descriptionMessage = obj.ActionEffectMessage;
      if (descriptionMessage != null)
      {
        ProtoWriter.WriteFieldHeader(4, WireType.String, writer);
        // The nested description is wrapped as a sub-item and serialized by its own Write overload
        // between the start and end tokens.
        SubItemToken token = ProtoWriter.StartSubItem((object) descriptionMessage, writer);
        PBSerializator.Write(descriptionMessage, writer);
        ProtoWriter.EndSubItem(token, writer);
      }
      int? nullable = obj.TargetBlackMagicProtection;
      if (nullable.HasValue)
      {
        int num = nullable.GetValueOrDefault();
        ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num, writer);
      }
      nullable = obj.TargetWhiteMagicProtection;
      if (nullable.HasValue)
      {
        int num = nullable.GetValueOrDefault();
        ProtoWriter.WriteFieldHeader(6, WireType.Variant, writer);
        ProtoWriter.WriteInt32(num, writer);
      }
      nullable = obj.TargetAstralMagicProtection;
      // An early return when the last nullable is empty is equivalent to the if-blocks above:
      // field 7 is omitted.
      if (!nullable.HasValue)
        return;
      int num1 = nullable.GetValueOrDefault();
      ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
      ProtoWriter.WriteInt32(num1, writer);
    }

    /// <summary>
    /// Reads the description response. The scalar fields overwrite, while field 4 is read as a
    /// nested message.
    /// </summary>
    private static GetActionEffectDescriptionResponseMessage Read(
      GetActionEffectDescriptionResponseMessage obj,
      ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          case 1:
            if (obj == null)
            {
              GetActionEffectDescriptionResponseMessage instance = new GetActionEffectDescriptionResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            int num1 = reader.ReadInt32();
            obj.ButtonType = num1;
            continue;
          case 2:
            if (obj == null)
            {
              GetActionEffectDescriptionResponseMessage instance = new GetActionEffectDescriptionResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            int num2 = reader.ReadInt32();
            obj.ButtonId = num2;
            continue;
          case 3:
            if (obj == null)
            {
              GetActionEffectDescriptionResponseMessage instance = new GetActionEffectDescriptionResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // Fixed32 hint for TargetId, matching the writer's encoding of field 3.
            reader.Hint(WireType.Fixed32);
            int num3 = reader.ReadInt32();
            obj.TargetId = num3;
            continue;
          case 4:
            if (obj == null)
            {
              GetActionEffectDescriptionResponseMessage instance = new GetActionEffectDescriptionResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // Unlike list elements, the current ActionEffectMessage is passed as the target of the
            // nested Read rather than null.
            ActionEffectDescriptionMessage effectDescriptionMessage1 = obj.ActionEffectMessage;
            SubItemToken token = ProtoReader.StartSubItem(reader);
            ActionEffectDescriptionMessage effectDescriptionMessage2 = PBSerializator.Read(effectDescriptionMessage1, reader);
            ProtoReader.EndSubItem(token, reader);
            ActionEffectDescriptionMessage effectDescriptionMessage3 = effectDescriptionMessage2;
            // The result is stored back only when non-null, so a null result leaves the existing
            // ActionEffectMessage in place.
            if (effectDescriptionMessage3 != null)
            {
              obj.ActionEffectMessage = effectDescriptionMessage3;
              continue;
            }
            continue;
          case 5:
            if (obj == null)
            {
              GetActionEffectDescriptionResponseMessage instance = new GetActionEffectDescriptionResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // Each protection field becomes non-null whenever it appears on the wire, including a
            // value of 0.
            int? nullable1 = new int?(reader.ReadInt32());
            obj.TargetBlackMagicProtection = nullable1;
            continue;
          case 6:
            if (obj == null)
            {
              GetActionEffectDescriptionResponseMessage instance = new GetActionEffectDescriptionResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            int? nullable2 = new int?(reader.ReadInt32());
            obj.TargetWhiteMagicProtection = nullable2;
            continue;
          case 7:
            if (obj == null)
            {
              GetActionEffectDescriptionResponseMessage instance = new GetActionEffectDescriptionResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            int? nullable3 = new int?(reader.ReadInt32());
            obj.TargetAstralMagicProtection = nullable3;
            continue;
          default:
            if (obj == null)
            {
              GetActionEffectDescriptionResponseMessage instance = new GetActionEffectDescriptionResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            reader.SkipField();
            continue;
        }
      }
      if (obj == null)
      {
        GetActionEffectDescriptionResponseMessage instance = new GetActionEffectDescriptionResponseMessage();
        ProtoReader.NoteObject((object) instance, reader);
        obj = instance;
      }
      return obj;
    }

    /// <summary>
    /// Writes the spellbook as one field-1 sub-item per entry. A null or empty Items list produces
    /// an empty message body.
    /// </summary>
    private static void Write(RefreshSpellbookResponseMessage obj, ProtoWriter writer)
    {
      if (((object) obj).GetType() != typeof (RefreshSpellbookResponseMessage))
        TypeModel.ThrowUnexpectedSubtype(typeof (RefreshSpellbookResponseMessage), ((object) obj).GetType());

      List<RefreshSpellbookResponseItem> items = obj.Items;
      if (items != null)
      {
        foreach (RefreshSpellbookResponseItem obj1 in items)
        {
          ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
          SubItemToken token = ProtoWriter.StartSubItem((object) obj1, writer);
          PBSerializator.Write(obj1, writer);
          ProtoWriter.EndSubItem(token, writer);
        }
      }
    }

    /// <summary>
    /// Collects consecutive field-1 sub-items into Items, appending to any list already present.
    /// </summary>
    private static RefreshSpellbookResponseMessage Read(
      RefreshSpellbookResponseMessage obj,
      ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          case 1:
            if (obj == null)
            {
              RefreshSpellbookResponseMessage instance = new RefreshSpellbookResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            List<RefreshSpellbookResponseItem> items = obj.Items;
            List<RefreshSpellbookResponseItem> refreshSpellbookResponseItemList1 = items;
            if (items == null)
              items = new List<RefreshSpellbookResponseItem>();
            // The remembered field number bounds the do/while to consecutive field-1 entries. A
            // later, non-adjacent field 1 re-enters this case and appends to the same list.
            int field1 = reader.FieldNumber;
            do
            {
              List<RefreshSpellbookResponseItem> refreshSpellbookResponseItemList2 = items;
              SubItemToken token = ProtoReader.StartSubItem(reader);
              RefreshSpellbookResponseItem message = PBSerializator.Read((RefreshSpellbookResponseItem) null, reader);
              ProtoReader.EndSubItem(token, reader);
              refreshSpellbookResponseItemList2.Add(message);
            }
            while (reader.TryReadFieldHeader(field1));
            // Items is assigned only when the list was created during this read.
            List<RefreshSpellbookResponseItem> spellbookResponseItemList3 = !(refreshSpellbookResponseItemList1 == items) ? items : (List<RefreshSpellbookResponseItem>) null;
            if (spellbookResponseItemList3 != null)
            {
              obj.Items = spellbookResponseItemList3;
              continue;
            }
            continue;
          default:
            if (obj == null)
            {
              RefreshSpellbookResponseMessage instance = new RefreshSpellbookResponseMessage();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            reader.SkipField();
            continue;
        }
      }
      if (obj == null)
      {
        RefreshSpellbookResponseMessage instance = new RefreshSpellbookResponseMessage();
        ProtoReader.NoteObject((object) instance, reader);
        obj = instance;
      }
      return obj;
    }

    /// <summary>
    /// Each of the four spellbook entry fields is written as a varint every time, including 0 and
    /// false, since none of them are nullable.
    /// </summary>
    private static void Write(RefreshSpellbookResponseItem obj, ProtoWriter writer)
    {
      if (((object) obj).GetType() != typeof (RefreshSpellbookResponseItem))
        TypeModel.ThrowUnexpectedSubtype(typeof (RefreshSpellbookResponseItem), ((object) obj).GetType());
      int id = obj.Id;
      ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
      ProtoWriter.WriteInt32(id, writer);
      int probability = obj.Probability;
      ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
      ProtoWriter.WriteInt32(probability, writer);
      int manaCost = obj.ManaCost;
      ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
      ProtoWriter.WriteInt32(manaCost, writer);
      bool movementPoints = obj.CanCastByMovementPoints;
      ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
      ProtoWriter.WriteBoolean(movementPoints, writer);
    }

    /// <summary>
    /// Reads a spellbook entry; fields 1 to 3 are varint ints and field 4 is a varint boolean. Any
    /// field absent from the input keeps the value from the instance it is merged into.
    /// </summary>
    private static RefreshSpellbookResponseItem Read(
      RefreshSpellbookResponseItem obj,
      ProtoReader reader)
    {
      int fieldNumber;
      while ((fieldNumber = reader.ReadFieldHeader()) > 0)
      {
        switch (fieldNumber)
        {
          case 1:
            if (obj == null)
            {
              RefreshSpellbookResponseItem instance = new RefreshSpellbookResponseItem();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            int num1 = reader.ReadInt32();
            obj.Id = num1;
            continue;
          case 2:
            if (obj == null)
            {
              RefreshSpellbookResponseItem instance = new RefreshSpellbookResponseItem();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            int num2 = reader.ReadInt32();
            obj.Probability = num2;
            continue;
          case 3:
            if (obj == null)
            {
              RefreshSpellbookResponseItem instance = new RefreshSpellbookResponseItem();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            int num3 = reader.ReadInt32();
            obj.ManaCost = num3;
            continue;
          case 4:
            if (obj == null)
            {
              RefreshSpellbookResponseItem instance = new RefreshSpellbookResponseItem();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            // ReadBoolean decodes the varint written by WriteBoolean, so false is read back as
            // false rather than left unset.
            bool flag = reader.ReadBoolean();
            obj.CanCastByMovementPoints = flag;
            continue;
          default:
            if (obj == null)
            {
              RefreshSpellbookResponseItem instance = new RefreshSpellbookResponseItem();
              ProtoReader.NoteObject((object) instance, reader);
              obj = instance;
            }
            reader.SkipField();
            continue;
        }
      }
      if (obj == null)
      {
        RefreshSpellbookResponseItem instance = new RefreshSpellbookResponseItem();
        ProtoReader.NoteObject((object) instance, reader);
        obj = instance;
      }
      return obj;
    }
  }

using System;
using ProtoBuf;
using ProtoBuf.Meta;
using ProtoBuf.Serializers;
using System.Collections.Generic;
namespace PBSerializator;
public sealed partial class PBSerializator : ProtoBuf.Meta.TypeModel {
	/// <summary>
	/// Decodes a CombatMoveRequestMessage field by field until ReadFieldHeader returns zero, which
	/// marks the end of the current message or sub-item. When obj is passed in non-null, values are
	/// merged into that instance. Otherwise an instance is created when the first field arrives and
	/// registered with NoteObject, so the reader tracks it before its fields are set. Fields 1, 2
	/// and 3 fill Round, X and Y as plain varints.
	/// </summary>
	static Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage Read(Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage obj, ProtoReader reader) {
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) switch(num) {
				case 1:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage(), reader);
					obj.Round = reader.ReadInt32();
					break;
				case 2:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage(), reader);
					obj.X = reader.ReadInt32();
					break;
				case 3:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage(), reader);
					obj.Y = reader.ReadInt32();
					break;
				default:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage(), reader);
					// SkipField consumes the unknown field's payload according to its wire type,
					// which keeps the loop aligned on the next header. Unknown fields are
					// therefore dropped instead of failing the read.
					reader.SkipField();
					break;
			}
			// An empty payload yields no headers, so the instance is created here instead. The
			// method thus never returns null, and the three values keep whatever the constructor
			// gave them.
			if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage(), reader);
			return obj;
	}
	/// <summary>
	/// Encodes a CombatRequestMessage in ascending field order. The exact-type check rejects
	/// subclasses, because only this type's fields would be written and a subtype's extra data
	/// would be silently lost.
	/// </summary>
	static void Write(Transport.Messages.Requests.Combat.Actions.CombatRequestMessage obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(Transport.Messages.Requests.Combat.Actions.CombatRequestMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Requests.Combat.Actions.CombatRequestMessage), obj.GetType());
		// RoundNum is written even when it is zero. For RoundNum 3 the bytes are tag 0x08 ((1 <<
		// 3) | 0) followed by 0x03.
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(obj.RoundNum, writer);
		// Blocks is optional. When it is null, field 2 is absent, and a reader merging into an
		// existing object keeps that object's current Blocks.
		if(obj.Blocks != null) {
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			// StartSubItem and EndSubItem bracket the nested message so it is length-delimited,
			// with tag 0x12 ((2 << 3) | 2) for field 2. The token must go back to EndSubItem on
			// the same writer, and nesting must stay balanced.
			SubItemToken token1 = ProtoWriter.StartSubItem(obj.Blocks, writer);
			Write(obj.Blocks, writer);
			ProtoWriter.EndSubItem(token1, writer);
		}
		if(obj.Kicks != null) {
			// Each kick is written as its own field 3 entry rather than one packed block. Three
			// kicks therefore yield three separate tag-plus-length-prefixed sub-messages. An empty
			// list writes nothing and reads back as an absent field.
			List<Transport.Messages.Requests.Combat.Actions.KickMessage> extra1 = obj.Kicks;
			foreach(Transport.Messages.Requests.Combat.Actions.KickMessage elem in extra1) {
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken token1 = ProtoWriter.StartSubItem(elem, writer);
				Write(elem, writer);
				ProtoWriter.EndSubItem(token1, writer);
			}
		}
	}
	/// <summary>
	/// Decodes a CombatRequestMessage, merging into obj when one is given. Field 2 is handed to the
	/// BlocksMessage reader and field 3 collects KickMessage entries. Other fields are skipped, and
	/// an empty payload still returns a new instance.
	/// </summary>
	static Transport.Messages.Requests.Combat.Actions.CombatRequestMessage Read(Transport.Messages.Requests.Combat.Actions.CombatRequestMessage obj, ProtoReader reader) {
		int num;
		while ((num = reader.ReadFieldHeader()) > 0) switch(num) {
			case 1:
				if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.CombatRequestMessage(), reader);
				obj.RoundNum = reader.ReadInt32();
				break;
			case 2:
				{
					// The parent is created before entering the sub-item, so that its current
					// Blocks can be passed to the nested reader.
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.CombatRequestMessage(), reader);
					Transport.Messages.Requests.Combat.Actions.BlocksMessage val;
					SubItemToken token1 = ProtoReader.StartSubItem(reader);
					// Passing the existing Blocks lets the nested Read merge into it; when Blocks
					// is null, that Read creates a fresh instance. Since the nested Read always
					// returns an instance, Blocks ends up set whenever field 2 appears.
					Transport.Messages.Requests.Combat.Actions.BlocksMessage ret1 = Read(obj.Blocks, reader);
					ProtoReader.EndSubItem(token1, reader);
					val = ret1;
					if(val != null) {
						obj.Blocks = val;
					}
				}break;
			case 3:
				if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.CombatRequestMessage(), reader);
				{
					// val3 remembers the list the object held on entry. This is how the code tells
					// afterwards whether a new list had to be created.
					List<Transport.Messages.Requests.Combat.Actions.KickMessage> extra1 = obj.Kicks;
					List<Transport.Messages.Requests.Combat.Actions.KickMessage> val3 = extra1;
					if(extra1 == null) {
						extra1 = new List<Transport.Messages.Requests.Combat.Actions.KickMessage>();
					}
					// Adjacent field 3 entries are read in one pass. TryReadFieldHeader consumes
					// the next header only if it carries the same field number, so three adjacent
					// kicks make the loop run three times. A later, non-adjacent field 3 re-enters
					// this case and appends to the same list.
					int field1 = reader.FieldNumber;
					do {
						List<Transport.Messages.Requests.Combat.Actions.KickMessage> obj7 = extra1;
						SubItemToken token1 = ProtoReader.StartSubItem(reader);
						// The null cast selects the KickMessage overload and makes each element a
						// new instance, rather than merging into an earlier element.
						Transport.Messages.Requests.Combat.Actions.KickMessage ret1 = Read((Transport.Messages.Requests.Combat.Actions.KickMessage)null, reader);
						ProtoReader.EndSubItem(token1, reader);
						obj7.Add(ret1);
					}
					while(reader.TryReadFieldHeader(field1));
					// If the object already had a list, the elements were appended in place and
					// nothing needs assigning. Only a newly created list is stored back into
					// Kicks.
					val3 = val3 == extra1 ? null : extra1;
					if(val3 != null) {
						obj.Kicks = val3;
					}
				}break;
			default:
				if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.CombatRequestMessage(), reader);
				reader.SkipField();
				break;
		}
		// Reached only when the payload had no fields at all, so a caller never receives null.
		if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.CombatRequestMessage(), reader);
		return obj;
	}
	/// <summary>
	/// Encodes BlocksMessage. Each of the five nullable values is written only when it has a value,
	/// so an unset one leaves its field out and reads back as null instead of zero. A value
	/// explicitly set to zero is still written.
	/// </summary>
	static void Write(Transport.Messages.Requests.Combat.Actions.BlocksMessage obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(Transport.Messages.Requests.Combat.Actions.BlocksMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Requests.Combat.Actions.BlocksMessage), obj.GetType());
		int? val;
		if((val = obj.Blockbody) != null) {
			// GetValueOrDefault here only unwraps the value, since the null case was excluded just
			// above.
			int num = val.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		if((val = obj.Blockhead) != null) {
			int num = val.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		if((val = obj.Blocklefthand) != null) {
			int num = val.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		if((val = obj.Blockrighthand) != null) {
			int num = val.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		if((val = obj.Blocklegs) != null) {
			int num = val.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
	}
	/// <summary>
	/// Decodes BlocksMessage. Fields 1 through 5 set Blockbody, Blockhead, Blocklefthand,
	/// Blockrighthand and Blocklegs in that order. Any field that is absent leaves its property as
	/// it was on the target instance.
	/// </summary>
	static Transport.Messages.Requests.Combat.Actions.BlocksMessage Read(Transport.Messages.Requests.Combat.Actions.BlocksMessage obj, ProtoReader reader) {
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) switch(num) {
				case 1:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.BlocksMessage(), reader);
					obj.Blockbody = reader.ReadInt32();
					break;
				case 2:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.BlocksMessage(), reader);
					obj.Blockhead = reader.ReadInt32();
					break;
				case 3:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.BlocksMessage(), reader);
					obj.Blocklefthand = reader.ReadInt32();
					break;
				case 4:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.BlocksMessage(), reader);
					obj.Blockrighthand = reader.ReadInt32();
					break;
				case 5:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.BlocksMessage(), reader);
					obj.Blocklegs = reader.ReadInt32();
					break;
				default:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.BlocksMessage(), reader);
					reader.SkipField();
					break;
			}
			if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.BlocksMessage(), reader);
			return obj;
	}
	/// <summary>
	/// Encodes KickMessage. ActionType and Target are always written, while TargetBody and SpellId
	/// are written only when they have values.
	/// </summary>
	static void Write(Transport.Messages.Requests.Combat.Actions.KickMessage obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(Transport.Messages.Requests.Combat.Actions.KickMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Requests.Combat.Actions.KickMessage), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(obj.ActionType, writer);
		// Target uses zigzag encoding (SignedVariant), which keeps small negative numbers short.
		// For example, -1 becomes 1 and fits in one byte after tag 0x10, whereas a plain varint
		// for -1 takes ten bytes. The reader must decode with the same scheme.
		ProtoWriter.WriteFieldHeader(2, WireType.SignedVariant, writer);
		ProtoWriter.WriteInt32(obj.Target, writer);
		int? val;
		if((val = obj.TargetBody) != null) {
			int num = val.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		if((val = obj.SpellId) != null) {
			int num = val.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
	}
	/// <summary>
	/// Decodes KickMessage with lazy creation and unknown-field skipping. A nullable field read
	/// from the wire becomes set, even when its value is zero.
	/// </summary>
	static Transport.Messages.Requests.Combat.Actions.KickMessage Read(Transport.Messages.Requests.Combat.Actions.KickMessage obj, ProtoReader reader) {
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) switch(num) {
				case 1:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.KickMessage(), reader);
					obj.ActionType = reader.ReadInt32();
					break;
				case 2:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.KickMessage(), reader);
					// The hint switches ReadInt32 to zigzag decoding to match the writer. Without
					// it, a stored -1, which travels as 1, would be read back as 1.
					reader.Hint(WireType.SignedVariant);
					obj.Target = reader.ReadInt32();
					break;
				case 3:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.KickMessage(), reader);
					obj.TargetBody = reader.ReadInt32();
					break;
				case 4:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.KickMessage(), reader);
					obj.SpellId = reader.ReadInt32();
					break;
				default:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.KickMessage(), reader);
					reader.SkipField();
					break;
			}
			if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Actions.KickMessage(), reader);
			return obj;
	}
	/// <summary>
	/// Encodes ChaoticAnnounceRequestMessage. All four fields are always written, including zeros
	/// and false. Elite goes on the wire as a varint 0 or 1.
	/// </summary>
	static void Write(Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(obj.Timeout, writer);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(obj.Time, writer);
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(obj.FighterCount, writer);
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(obj.Elite, writer);
	}
	/// <summary>
	/// Decodes ChaoticAnnounceRequestMessage; field 4 is read back into Elite as a boolean. Unknown
	/// fields are skipped, and an empty payload still returns a new instance.
	/// </summary>
	static Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage Read(Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage obj, ProtoReader reader) {
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) switch(num) {
				case 1:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage(), reader);
					obj.Timeout = reader.ReadInt32();
					break;
				case 2:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage(), reader);
					obj.Time = reader.ReadInt32();
					break;
				case 3:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage(), reader);
					obj.FighterCount = reader.ReadInt32();
					break;
				case 4:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage(), reader);
					obj.Elite = reader.ReadBoolean();
					break;
				default:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage(), reader);
					reader.SkipField();
					break;
			}
			if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Announces.ChaoticAnnounceRequestMessage(), reader);
			return obj;
	}
	/// <summary>
	/// Encodes GetActionEffectDescriptionRequestMessage, writing all three fields unconditionally.
	/// Only TargetId, in field 3, is zigzag-encoded.
	/// </summary>
	static void Write(Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(obj.ButtonType, writer);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(obj.ButtonId, writer);
		ProtoWriter.WriteFieldHeader(3, WireType.SignedVariant, writer);
		ProtoWriter.WriteInt32(obj.TargetId, writer);
	}
	/// <summary>
	/// Decodes GetActionEffectDescriptionRequestMessage. ButtonType and ButtonId are plain varints,
	/// while TargetId needs zigzag decoding.
	/// </summary>
	static Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage Read(Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage obj, ProtoReader reader) {
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) switch(num) {
				case 1:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage(), reader);
					obj.ButtonType = reader.ReadInt32();
					break;
				case 2:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage(), reader);
					obj.ButtonId = reader.ReadInt32();
					break;
				case 3:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage(), reader);
					// This hint must stay paired with the SignedVariant header the writer uses for
					// field 3. Changing only one side makes targets decode to wrong values, for
					// example 1 turning into -1.
					reader.Hint(WireType.SignedVariant);
					obj.TargetId = reader.ReadInt32();
					break;
				default:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage(), reader);
					reader.SkipField();
					break;
			}
			if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Buttons.GetActionEffectDescriptionRequestMessage(), reader);
			return obj;
	}
	/// <summary>
	/// Encodes UseQuickButtonRequestMessage. ButtonId and Round are always written, while Target, X
	/// and Y are written only when set. Target is zigzag-encoded, while X and Y are plain varints.
	/// </summary>
	static void Write(Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(obj.ButtonId, writer);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(obj.Round, writer);
		int? val;
		if((val = obj.Target) != null) {
			int num = val.GetValueOrDefault();
			// The zigzag wire type applies only to Target; the reader's case 3 carries the
			// matching hint.
			ProtoWriter.WriteFieldHeader(3, WireType.SignedVariant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		if((val = obj.X) != null) {
			int num = val.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
		if((val = obj.Y) != null) {
			int num = val.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
	}
	/// <summary>
	/// Decodes UseQuickButtonRequestMessage. Only field 3 carries the SignedVariant hint, matching
	/// the writer. X and Y read as plain varints and become set when present.
	/// </summary>
	static Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage Read(Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage obj, ProtoReader reader) {
			int num;
			while ((num = reader.ReadFieldHeader()) > 0) switch(num) {
				case 1:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage(), reader);
					obj.ButtonId = reader.ReadInt32();
					break;
				case 2:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage(), reader);
					obj.Round = reader.ReadInt32();
					break;
				case 3:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage(), reader);
					reader.Hint(WireType.SignedVariant);
					obj.Target = reader.ReadInt32();
					break;
				case 4:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage(), reader);
					obj.X = reader.ReadInt32();
					break;
				case 5:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage(), reader);
					obj.Y = reader.ReadInt32();
					break;
				default:
					if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage(), reader);
					reader.SkipField();
					break;
			}
			if(obj == null) ProtoReader.NoteObject(obj = new Transport.Messages.Requests.Combat.Buttons.UseQuickButtonRequestMessage(), reader);
			return obj;
	}
	/// <summary>
	/// Encodes ContextHintRequestMessage. HintType, Id and the zigzag-encoded ContextWindow are
	/// always written, even when zero. SubId is written only when it has a value, so an unset SubId
	/// is absent on the wire.
	/// </summary>
	static void Write(Transport.Messages.Requests.Common.Hints.ContextHintRequestMessage obj, ProtoWriter writer) {
		if(obj.GetType() != typeof(Transport.Messages.Requests.Common.Hints.ContextHintRequestMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Requests.Common.Hints.ContextHintRequestMessage), obj.GetType());
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(obj.HintType, writer);
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(obj.Id, writer);
		ProtoWriter.WriteFieldHeader(3, WireType.SignedVariant, writer);
		// ContextWindow uses SignedVariant, so a reader for this message must hint field 3 as
		// zigzag before reading it.
		ProtoWriter.WriteInt32(obj.ContextWindow, writer);
		int? val;
		if((val = obj.SubId) != null) {
			int num = val.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteInt32(num, writer);
		}
	}
}

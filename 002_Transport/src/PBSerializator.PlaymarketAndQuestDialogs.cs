/*
 * Reads and writes six payment and quest response message types in the protobuf wire format as
 * static overloads of a protobuf-net TypeModel. Every type has a Read here, and all but
 * ConsumePurchaseResponseMessage also have a Write. Each Write emits fields in ascending
 * field-number order. It skips null references and empty nullables, and nests child messages as
 * length-prefixed sub-items by calling the Write overload for the child type. Each Read loops over
 * field headers until its scope ends and creates the target object on first need. It hands nested
 * messages to the matching Read overload inside a StartSubItem/EndSubItem pair. The overload is
 * chosen by the static parameter type, so a null cast to a type selects that type's reader.
 */
using System;
using ProtoBuf.Meta;
using System.Collections.Generic;
namespace PBSerializator;
public sealed partial class PBSerializator : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Fills value from the current message scope, or builds a new ConsumePurchaseResponseMessage
	/// when value is null. The ConsumePurchasesResponseMessage reader below passes null, so every
	/// list entry it reads is a fresh object. Field 1 carries Sku, field 2 carries Result, and
	/// other field numbers are skipped.
	/// </summary>
	private static Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage Read(Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage value, ProtoBuf.ProtoReader source)
	{
		int num;
		// ReadFieldHeader yields a positive field number for each field and zero once the current
		// scope is exhausted. For a nested message that scope was set by StartSubItem in the
		// caller, so this loop stops at the end of its own sub-item.
		while((num = source.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
				case 1:
				{
					// The object is created lazily in every branch, and NoteObject registers the
					// new instance with the reader before any of its fields are set.
					if(value == null)
					{
						Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage tmp2 = new Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp2, source);
						value = tmp2;
					}
					string tmp3 = source.ReadString();
					// A null string leaves Sku as it was, so reading into an existing instance
					// never clears a value it already holds.
					if(tmp3 != null)
					{
						value.Sku = tmp3;
					}
					continue;
				}
				case 2:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage tmp4 = new Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp4, source);
						value = tmp4;
					}
					bool tmp5 = source.ReadBoolean();
					// Booleans are assigned without a check. If field 2 appears twice, the last
					// value read wins.
					value.Result = tmp5;
					continue;
				}

				// An unknown field is consumed by SkipField so the following headers stay aligned.
				// The object is still created first, so a message holding only unknown fields
				// gives an empty instance.
				default:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage tmp6 = new Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp6, source);
						value = tmp6;
					}
					source.SkipField();
					continue;
				}
			}
		}
		// A message with no fields at all, such as a zero-length sub-item, arrives here with value
		// still null. Because of this step, the method never returns null.
		if(value == null)
		{
			Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage tmp7 = new Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage();
			ProtoBuf.ProtoReader.NoteObject(tmp7, source);
			value = tmp7;
		}
		return value;
	}

	/// <summary>
	/// Writes Items as repeated field 1 and nothing else. A null list and an empty list both
	/// produce no bytes, so the reader cannot tell them apart.
	/// </summary>
	private static void Write(Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage obj, ProtoBuf.ProtoWriter dest)
	{
		// Only the exact declared type is accepted. Any subclass instance makes
		// ThrowUnexpectedSubtype throw, because this method writes only this type's own fields.
		if(obj.GetType() != typeof(Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage), obj.GetType());
		{
			List<Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage> tmp0 = obj.Items;
			if(tmp0 != null)
			{
				// The List enumerator is used directly and disposed in the finally block. If Items
				// is modified during the write, MoveNext throws.
				List<Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage>.Enumerator tmp1 = tmp0.GetEnumerator();
				try
				{
					while(tmp1.MoveNext())
					{
						Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage tmp2 = tmp1.Current;
						// Each element gets its own field-1 header with the length-delimited wire
						// type. StartSubItem and EndSubItem wrap the nested Write so the element's
						// byte length precedes its body. Two items therefore become two
						// consecutive field-1 entries, which the reader gathers back into one
						// list.
						ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
						ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(tmp2, dest);
						{
							Write(tmp2, dest);
						}
						ProtoBuf.ProtoWriter.EndSubItem(token, dest);
					}
				}
				finally
				{
					tmp1.Dispose();
				}
			}
		}
	}

	/// <summary>
	/// Builds or fills a ConsumePurchasesResponseMessage whose only known field is the repeated
	/// Items list in field 1.
	/// </summary>
	private static Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage Read(Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage value, ProtoBuf.ProtoReader source)
	{
		int num;
		while((num = source.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
				case 1:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage tmp16 = new Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp16, source);
						value = tmp16;
					}
					// tmp18 keeps a reference to the list the object already had. If that is null,
					// a new list is made here and assigned only after filling. An existing list is
					// appended to in place, so reading into a pre-filled object adds items rather
					// than replacing them.
					List<Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage> tmp17 = value.Items;
					List<Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage> tmp18 = tmp17;
					if(tmp17 == null)
					{
						tmp17 = new List<Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage>();
					}
					// The field number just read is saved so the do-while can keep taking
					// consecutive entries of the same field. The first header is already consumed,
					// hence do-while. TryReadFieldHeader consumes the next header only when it
					// matches and otherwise leaves it for the outer loop. For example, headers 1,
					// 1, 1, 2 give three items in one pass, then the outer loop sees field 2.
					int tmp19 = source.FieldNumber;
					do
					{
						List<Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage> tmp20 = tmp17;
						ProtoBuf.SubItemToken token20 = ProtoBuf.ProtoReader.StartSubItem(source);
						Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage tmpLoc21 = (Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage)null;
						// Each entry is read with a null target, so a new
						// ConsumePurchaseResponseMessage is created per entry. That reader never
						// returns null, so Add always receives an object.
						tmpLoc21 = Read((Transport.Messages.Responses.Payments.Playmarket.ConsumePurchaseResponseMessage)null, source);
						ProtoBuf.ProtoReader.EndSubItem(token20, source);
						tmp20.Add(tmpLoc21);
					} while (source.TryReadFieldHeader(tmp19));
					// The comparison is by reference. When the original list existed, it was
					// already updated in place, so tmp18 becomes null and nothing is assigned.
					// Only a newly created list is set on Items. If field 1 shows up again after
					// other fields, the second pass finds this list on value and appends to it.
					tmp18 = (object.ReferenceEquals(tmp18, tmp17)) ? null : tmp17;
					if(tmp18 != null)
					{
						value.Items = tmp18;
					}
					continue;
				}

				default:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage tmp22 = new Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp22, source);
						value = tmp22;
					}
					source.SkipField();
					continue;
				}
			}
		}
		if(value == null)
		{
			Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage tmp23 = new Transport.Messages.Responses.Payments.Playmarket.ConsumePurchasesResponseMessage();
			ProtoBuf.ProtoReader.NoteObject(tmp23, source);
			value = tmp23;
		}
		return value;
	}

	/// <summary>
	/// Writes Result as a nested message in field 1 when it is not null, PaymentDialogType and
	/// Amount as fields 2 and 3 on every call, and Sandbox as field 4 only when it holds a value.
	/// </summary>
	private static void Write(Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage obj, ProtoBuf.ProtoWriter dest)
	{
		if(obj.GetType() != typeof(Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage), obj.GetType());
		{
			Transport.Messages.Common.BooleanStringMessage tmp0 = obj.Result;
			if(tmp0 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.SubItemToken token0 = ProtoBuf.ProtoWriter.StartSubItem(tmp0, dest);
				{
					Write(tmp0, dest);
				}
				ProtoBuf.ProtoWriter.EndSubItem(token0, dest);
			}
		}
		// PaymentDialogType is written even when it is zero, so it is always present on the wire.
		// A negative value takes the ten-byte varint form used by protobuf Int32 encoding.
		int tmp1 = obj.PaymentDialogType;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
		// Amount uses the Fixed32 wire type, so it always takes four bytes after its header
		// whatever the value. The ReadSingle call in the reader below matches that wire type.
		float tmp2 = obj.Amount;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Fixed32, dest);
		ProtoBuf.ProtoWriter.WriteSingle(tmp2, dest);
		// Sandbox is optional. A null writes no field, and the reader below touches Sandbox only
		// when field 4 arrives, so an absent field leaves the property unchanged.
		System.Nullable<bool> tmp3 = obj.Sandbox;
		if(tmp3 != null)
		{
			bool tmp4 = tmp3.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteBoolean(tmp4, dest);
		}
	}

	/// <summary>
	/// Builds or fills a QuickPaymentNotificationResponseMessage from fields 1 to 4, mirroring the
	/// Write above.
	/// </summary>
	private static Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage Read(Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage value, ProtoBuf.ProtoReader source)
	{
		int num;
		while((num = source.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
				case 1:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage tmp16 = new Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp16, source);
						value = tmp16;
					}
					// Unlike the list fields, Result is merged. The current Result, which may be
					// null, is passed to the BooleanStringMessage reader so the sub-item's fields
					// update that object. Its return value is assigned only when not null.
					Transport.Messages.Common.BooleanStringMessage tmp17 = value.Result;
					ProtoBuf.SubItemToken token17 = ProtoBuf.ProtoReader.StartSubItem(source);
					Transport.Messages.Common.BooleanStringMessage tmp18 = Read(tmp17, source);
					ProtoBuf.ProtoReader.EndSubItem(token17, source);
					Transport.Messages.Common.BooleanStringMessage tmp19 = tmp18;
					if(tmp19 != null)
					{
						value.Result = tmp19;
					}
					continue;
				}
				case 2:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage tmp20 = new Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp20, source);
						value = tmp20;
					}
					// A repeated field 2 overwrites the earlier value. The same holds for Amount
					// in field 3.
					int tmp21 = source.ReadInt32();
					value.PaymentDialogType = tmp21;
					continue;
				}
				case 3:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage tmp22 = new Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp22, source);
						value = tmp22;
					}
					float tmp23 = source.ReadSingle();
					value.Amount = tmp23;
					continue;
				}
				case 4:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage tmp24 = new Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp24, source);
						value = tmp24;
					}
					// Field 4 is wrapped in a Nullable that holds the value read, so after the
					// field appears Sandbox has a value, whether true or false.
					System.Nullable<bool> tmp25 = new System.Nullable<bool>(source.ReadBoolean());
					value.Sandbox = tmp25;
					continue;
				}

				default:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage tmp26 = new Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp26, source);
						value = tmp26;
					}
					source.SkipField();
					continue;
				}
			}
		}
		if(value == null)
		{
			Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage tmp27 = new Transport.Messages.Responses.Payments.QuickPaymentNotificationResponseMessage();
			ProtoBuf.ProtoReader.NoteObject(tmp27, source);
			value = tmp27;
		}
		return value;
	}

	/// <summary>
	/// Writes QuestId and NpcId as fields 1 and 2 on every call, NpcPhrase as field 3 when not
	/// null, and each QuestForward in Forwards as its own length-prefixed field 4 via the
	/// QuestForward Write below.
	/// </summary>
	private static void Write(Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage obj, ProtoBuf.ProtoWriter dest)
	{
		if(obj.GetType() != typeof(Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage), obj.GetType());
		int tmp0 = obj.QuestId;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
		int tmp1 = obj.NpcId;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
		string tmp2 = obj.NpcPhrase;
		if(tmp2 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp2, dest);
		}
		{
			List<Transport.Messages.Responses.Quest.Dialog.QuestForward> tmp3 = obj.Forwards;
			if(tmp3 != null)
			{
				List<Transport.Messages.Responses.Quest.Dialog.QuestForward>.Enumerator tmp4 = tmp3.GetEnumerator();
				try
				{
					while(tmp4.MoveNext())
					{
						Transport.Messages.Responses.Quest.Dialog.QuestForward tmp5 = tmp4.Current;
						ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
						ProtoBuf.SubItemToken token5 = ProtoBuf.ProtoWriter.StartSubItem(tmp5, dest);
						{
							Write(tmp5, dest);
						}
						ProtoBuf.ProtoWriter.EndSubItem(token5, dest);
					}
				}
				finally
				{
					tmp4.Dispose();
				}
			}
		}
	}

	/// <summary>
	/// Builds or fills a QuestDialogResponseMessage. Fields 1 to 3 are scalars and field 4 collects
	/// QuestForward entries into Forwards.
	/// </summary>
	private static Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage Read(Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage value, ProtoBuf.ProtoReader source)
	{
		int num;
		while((num = source.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
				case 1:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage tmp55 = new Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp55, source);
						value = tmp55;
					}
					int tmp56 = source.ReadInt32();
					value.QuestId = tmp56;
					continue;
				}
				case 2:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage tmp57 = new Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp57, source);
						value = tmp57;
					}
					int tmp58 = source.ReadInt32();
					value.NpcId = tmp58;
					continue;
				}
				case 3:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage tmp59 = new Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp59, source);
						value = tmp59;
					}
					string tmp60 = source.ReadString();
					if(tmp60 != null)
					{
						value.NpcPhrase = tmp60;
					}
					continue;
				}
				case 4:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage tmp61 = new Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp61, source);
						value = tmp61;
					}
					// This uses the same accumulation as the Items reader above. An existing
					// Forwards list grows in place, and a missing one is created and assigned once
					// the run of consecutive field-4 entries has been read.
					List<Transport.Messages.Responses.Quest.Dialog.QuestForward> tmp62 = value.Forwards;
					List<Transport.Messages.Responses.Quest.Dialog.QuestForward> tmp63 = tmp62;
					if(tmp62 == null)
					{
						tmp62 = new List<Transport.Messages.Responses.Quest.Dialog.QuestForward>();
					}
					int tmp64 = source.FieldNumber;
					do
					{
						List<Transport.Messages.Responses.Quest.Dialog.QuestForward> tmp65 = tmp62;
						ProtoBuf.SubItemToken token65 = ProtoBuf.ProtoReader.StartSubItem(source);
						Transport.Messages.Responses.Quest.Dialog.QuestForward tmpLoc66 = (Transport.Messages.Responses.Quest.Dialog.QuestForward)null;
						// The QuestForward reader is given null, so each entry becomes a separate
						// new object that has only the fields present in its own sub-item set.
						tmpLoc66 = Read((Transport.Messages.Responses.Quest.Dialog.QuestForward)null, source);
						ProtoBuf.ProtoReader.EndSubItem(token65, source);
						tmp65.Add(tmpLoc66);
					} while (source.TryReadFieldHeader(tmp64));
					tmp63 = (object.ReferenceEquals(tmp63, tmp62)) ? null : tmp62;
					if(tmp63 != null)
					{
						value.Forwards = tmp63;
					}
					continue;
				}

				default:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage tmp67 = new Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp67, source);
						value = tmp67;
					}
					source.SkipField();
					continue;
				}
			}
		}
		if(value == null)
		{
			Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage tmp68 = new Transport.Messages.Responses.Quest.Dialog.QuestDialogResponseMessage();
			ProtoBuf.ProtoReader.NoteObject(tmp68, source);
			value = tmp68;
		}
		return value;
	}

	/// <summary>
	/// Example: ForwardText "Go", ForwardId 5, ForwardType 0 and ForwardIcon null write field 1 as
	/// a string and fields 2 and 3 as varints, the zero included, and skip field 4. Reading that
	/// back sets the first three properties and leaves ForwardIcon untouched.
	/// </summary>
	private static void Write(Transport.Messages.Responses.Quest.Dialog.QuestForward obj, ProtoBuf.ProtoWriter dest)
	{
		if(obj.GetType() != typeof(Transport.Messages.Responses.Quest.Dialog.QuestForward)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Quest.Dialog.QuestForward), obj.GetType());
		{
			string tmp0 = obj.ForwardText;
			if(tmp0 != null)
			{
				ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, dest);
				ProtoBuf.ProtoWriter.WriteString(tmp0, dest);
			}
		}
		int tmp1 = obj.ForwardId;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
		int tmp2 = obj.ForwardType;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(tmp2, dest);
		System.Nullable<int> tmp3 = obj.ForwardIcon;
		if(tmp3 != null)
		{
			int tmp4 = tmp3.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, dest);
			ProtoBuf.ProtoWriter.WriteInt32(tmp4, dest);
		}
	}

	/// <summary>
	/// Builds or fills a QuestForward. When called from the QuestDialogResponseMessage reader with
	/// null, every entry starts from a new instance.
	/// </summary>
	private static Transport.Messages.Responses.Quest.Dialog.QuestForward Read(Transport.Messages.Responses.Quest.Dialog.QuestForward value, ProtoBuf.ProtoReader source)
	{
		int num;
		while((num = source.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
				case 1:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Dialog.QuestForward tmp89 = new Transport.Messages.Responses.Quest.Dialog.QuestForward();
						ProtoBuf.ProtoReader.NoteObject(tmp89, source);
						value = tmp89;
					}
					string tmp90 = source.ReadString();
					if(tmp90 != null)
					{
						value.ForwardText = tmp90;
					}
					continue;
				}
				case 2:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Dialog.QuestForward tmp91 = new Transport.Messages.Responses.Quest.Dialog.QuestForward();
						ProtoBuf.ProtoReader.NoteObject(tmp91, source);
						value = tmp91;
					}
					int tmp92 = source.ReadInt32();
					value.ForwardId = tmp92;
					continue;
				}
				case 3:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Dialog.QuestForward tmp93 = new Transport.Messages.Responses.Quest.Dialog.QuestForward();
						ProtoBuf.ProtoReader.NoteObject(tmp93, source);
						value = tmp93;
					}
					int tmp94 = source.ReadInt32();
					value.ForwardType = tmp94;
					continue;
				}
				case 4:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Dialog.QuestForward tmp95 = new Transport.Messages.Responses.Quest.Dialog.QuestForward();
						ProtoBuf.ProtoReader.NoteObject(tmp95, source);
						value = tmp95;
					}
					// ForwardIcon gets a value only when field 4 is present. Without it, the
					// property keeps whatever the instance already held.
					System.Nullable<int> tmp96 = new System.Nullable<int>(source.ReadInt32());
					value.ForwardIcon = tmp96;
					continue;
				}

				default:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Dialog.QuestForward tmp97 = new Transport.Messages.Responses.Quest.Dialog.QuestForward();
						ProtoBuf.ProtoReader.NoteObject(tmp97, source);
						value = tmp97;
					}
					source.SkipField();
					continue;
				}
			}
		}
		if(value == null)
		{
			Transport.Messages.Responses.Quest.Dialog.QuestForward tmp98 = new Transport.Messages.Responses.Quest.Dialog.QuestForward();
			ProtoBuf.ProtoReader.NoteObject(tmp98, source);
			value = tmp98;
		}
		return value;
	}

	/// <summary>
	/// Writes an NpcFaceDetailResponseMessage as eleven fields: two plain ints, five optional
	/// strings, repeated Counters sub-messages, and three optional ints.
	/// </summary>
	private static void Write(Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage obj, ProtoBuf.ProtoWriter dest)
	{
		if(obj.GetType() != typeof(Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage)) ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage), obj.GetType());
		// QuestId and Status are written as fields 1 and 2 without any condition. The five strings
		// after them each go out only when not null, so the reader sees a null string the same as
		// an absent one.
		int tmp0 = obj.QuestId;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(tmp0, dest);
		int tmp1 = obj.Status;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, dest);
		ProtoBuf.ProtoWriter.WriteInt32(tmp1, dest);
		string tmp2 = obj.Name;
		if(tmp2 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp2, dest);
		}
		string tmp3 = obj.Desc;
		if(tmp3 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp3, dest);
		}
		string tmp4 = obj.Avatar;
		if(tmp4 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp4, dest);
		}
		string tmp5 = obj.QuestName;
		if(tmp5 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp5, dest);
		}
		string tmp6 = obj.Goal;
		if(tmp6 != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.String, dest);
			ProtoBuf.ProtoWriter.WriteString(tmp6, dest);
		}
		{
			// Each MonsterCounterMessage becomes its own length-prefixed field-8 entry through the
			// Write overload for that type. A null Counters list writes nothing.
			List<Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage> tmp7 = obj.Counters;
			if(tmp7 != null)
			{
				List<Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage>.Enumerator tmp8 = tmp7.GetEnumerator();
				try
				{
					while(tmp8.MoveNext())
					{
						Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage tmp9 = tmp8.Current;
						ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.String, dest);
						ProtoBuf.SubItemToken token9 = ProtoBuf.ProtoWriter.StartSubItem(tmp9, dest);
						{
							Write(tmp9, dest);
						}
						ProtoBuf.ProtoWriter.EndSubItem(token9, dest);
					}
				}
				finally
				{
					tmp8.Dispose();
				}
			}
		}
		{
			// tmp10 is reused for all three optional ints: TransferCost, NpcLocation and NpcId.
			// Each is written under field 9, 10 or 11 only when it holds a value, keeping
			// ascending field order.
			System.Nullable<int> tmp10 = obj.TransferCost;
			if(tmp10 != null)
			{
				int tmp11 = tmp10.GetValueOrDefault();
				ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(tmp11, dest);
			}
			tmp10 = obj.NpcLocation;
			if(tmp10 != null)
			{
				int tmp12 = tmp10.GetValueOrDefault();
				ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(tmp12, dest);
			}
			tmp10 = obj.NpcId;
			if(tmp10 != null)
			{
				int tmp13 = tmp10.GetValueOrDefault();
				ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, dest);
				ProtoBuf.ProtoWriter.WriteInt32(tmp13, dest);
			}
		}
	}

	/// <summary>
	/// Builds or fills an NpcFaceDetailResponseMessage, handling fields 1 to 11 as laid out by the
	/// Write above and skipping any other number.
	/// </summary>
	private static Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage Read(Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage value, ProtoBuf.ProtoReader source)
	{
		int num;
		while((num = source.ReadFieldHeader()) > 0)
		{
			switch(num)
			{
				case 1:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp69 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp69, source);
						value = tmp69;
					}
					int tmp70 = source.ReadInt32();
					value.QuestId = tmp70;
					continue;
				}
				case 2:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp71 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp71, source);
						value = tmp71;
					}
					int tmp72 = source.ReadInt32();
					value.Status = tmp72;
					continue;
				}
				case 3:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp73 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp73, source);
						value = tmp73;
					}
					// Each of the string fields 3 to 7 is assigned only when ReadString gives a
					// non-null result. A missing string keeps the property's prior content.
					string tmp74 = source.ReadString();
					if(tmp74 != null)
					{
						value.Name = tmp74;
					}
					continue;
				}
				case 4:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp75 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp75, source);
						value = tmp75;
					}
					string tmp76 = source.ReadString();
					if(tmp76 != null)
					{
						value.Desc = tmp76;
					}
					continue;
				}
				case 5:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp77 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp77, source);
						value = tmp77;
					}
					string tmp78 = source.ReadString();
					if(tmp78 != null)
					{
						value.Avatar = tmp78;
					}
					continue;
				}
				case 6:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp79 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp79, source);
						value = tmp79;
					}
					string tmp80 = source.ReadString();
					if(tmp80 != null)
					{
						value.QuestName = tmp80;
					}
					continue;
				}
				case 7:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp81 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp81, source);
						value = tmp81;
					}
					string tmp82 = source.ReadString();
					if(tmp82 != null)
					{
						value.Goal = tmp82;
					}
					continue;
				}
				case 8:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp83 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp83, source);
						value = tmp83;
					}
					// Counters follows the same in-place or newly created list rule as Items and
					// Forwards above. Only a list created during this read is assigned back to the
					// property.
					List<Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage> tmp84 = value.Counters;
					List<Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage> tmp85 = tmp84;
					if(tmp84 == null)
					{
						tmp84 = new List<Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage>();
					}
					int tmp86 = source.FieldNumber;
					do
					{
						List<Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage> tmp87 = tmp84;
						ProtoBuf.SubItemToken token87 = ProtoBuf.ProtoReader.StartSubItem(source);
						Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage tmpLoc88 = (Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage)null;
						// Each counter is read with a null target, so new MonsterCounterMessage
						// objects are added to the list one per field-8 entry.
						tmpLoc88 = Read((Transport.Messages.Responses.Quest.Faces.MonsterCounterMessage)null, source);
						ProtoBuf.ProtoReader.EndSubItem(token87, source);
						tmp87.Add(tmpLoc88);
					} while (source.TryReadFieldHeader(tmp86));
					tmp85 = (object.ReferenceEquals(tmp85, tmp84)) ? null : tmp84;
					if(tmp85 != null)
					{
						value.Counters = tmp85;
					}
					continue;
				}
				case 9:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp99 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp99, source);
						value = tmp99;
					}
					// Fields 9, 10 and 11 each set their nullable property to the value read. An
					// absent field leaves the property as it was, which matches the Write skipping
					// empty values.
					System.Nullable<int> tmp100 = new System.Nullable<int>(source.ReadInt32());
					value.TransferCost = tmp100;
					continue;
				}
				case 10:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp101 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp101, source);
						value = tmp101;
					}
					System.Nullable<int> tmp102 = new System.Nullable<int>(source.ReadInt32());
					value.NpcLocation = tmp102;
					continue;
				}
				case 11:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp103 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp103, source);
						value = tmp103;
					}
					System.Nullable<int> tmp104 = new System.Nullable<int>(source.ReadInt32());
					value.NpcId = tmp104;
					continue;
				}

				// An unrecognised field number is skipped after ensuring the object exists, so
				// newer fields on the wire do not break this reader.
				default:
				{
					if(value == null)
					{
						Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp105 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(tmp105, source);
						value = tmp105;
					}
					source.SkipField();
					continue;
				}
			}
		}
		// An empty message still yields a new, registered NpcFaceDetailResponseMessage rather than
		// null.
		if(value == null)
		{
			Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage tmp106 = new Transport.Messages.Responses.Quest.Faces.NpcFaceDetailResponseMessage();
			ProtoBuf.ProtoReader.NoteObject(tmp106, source);
			value = tmp106;
		}
		return value;
	}
}

/*
 * Converts hint, payment, quest-dialog and thing-related request messages to and from protocol
 * buffer wire format through protobuf-net's ProtoWriter and ProtoReader. Each Write overload first
 * rejects subtypes, then emits fields in ascending field number using the wire type that the
 * matching Read expects. Each Read overload loops over field headers, creates the message lazily
 * on the first field, skips unknown field numbers, and returns an instance even when the input
 * holds no fields. Nested messages are framed by a StartSubItem/EndSubItem token pair placed
 * around the nested Write or Read. Fields declared SignedVariant must use that encoding on both
 * sides.
 */
using ProtoBuf;
using ProtoBuf.Meta;
using System.Collections.Generic;
using Transport.Messages.Common.User;
using Transport.Messages.Requests.Common.Hints;
using Transport.Messages.Requests.Hints;
using Transport.Messages.Requests.Payments;
using Transport.Messages.Requests.Quest.Dialog;
using Transport.Messages.Requests.Things.Actions;
using Transport.Messages.Requests.Things.Thingtabs;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
	/// <summary>
	/// Reads fields until ReadFieldHeader returns 0, which marks the end of the current message or
	/// sub-item. A non-null message passed in is filled in place; a null one is created on first
	/// use.
	/// </summary>
	private static ContextHintRequestMessage Read(ContextHintRequestMessage message, ProtoReader reader)
	{
		int field;
		// Field numbers with no case here fall through to default and are skipped, so input from a
		// newer message layout still parses.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			int num;
			switch (field)
			{
				case 1:
					if (message == null)
					{
						// NoteObject registers the freshly created instance with the reader before
						// any field is assigned; the same guard is repeated in every case because
						// any field may arrive first.
						ProtoReader.NoteObject(message = new ContextHintRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.HintType = num;
					break;
				case 2:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new ContextHintRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.Id = num;
					break;
				case 3:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new ContextHintRequestMessage(), reader);
					}
					// Field 3 is zigzag-encoded, so the reader must be told before ReadInt32.
					// Without the hint, a value written as -1 (zigzag 1) would come back as 1.
					reader.Hint(WireType.SignedVariant);
					num = reader.ReadInt32();
					message.ContextWindow = num;
					break;
				case 4:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new ContextHintRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.SubId = new int?(num);
					break;
				default:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new ContextHintRequestMessage(), reader);
					}
					// SkipField consumes the unknown field's payload according to its wire type,
					// which keeps the reader aligned on the next header.
					reader.SkipField();
					break;
			}
		}
		// An empty payload never enters the loop, so a default instance is created here rather
		// than returning null.
		if (message == null)
		{
			ProtoReader.NoteObject(message = new ContextHintRequestMessage(), reader);
		}
		return message;
	}
	/// <summary>
	/// Writes HintType as field 1 and Id as field 2 unconditionally, so zero values still go on the
	/// wire. SubId goes to field 3 only when it has a value.
	/// </summary>
	private static void Write(DynamicHintRequestMessage message, ProtoWriter writer)
	{
		// Only the exact type is accepted; a derived instance would lose its extra members, so it
		// is rejected with an exception instead.
		if (message.GetType() != typeof(DynamicHintRequestMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(DynamicHintRequestMessage), message.GetType());
		}
		int hintType = message.HintType;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(hintType, writer);
		int num = message.Id;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(num, writer);
		int? subId = message.SubId;
		// A null SubId emits nothing, so on reading back SubId keeps whatever the fresh instance
		// starts with.
		if (subId.HasValue)
		{
			int value = subId.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value, writer);
		}
	}
	private static DynamicHintRequestMessage Read(DynamicHintRequestMessage message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			int num;
			switch (field)
			{
				case 1:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new DynamicHintRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.HintType = num;
					break;
				case 2:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new DynamicHintRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.Id = num;
					break;
				// Here SubId is field 3, whereas the context hint message above puts SubId at
				// field 4 and ContextWindow at field 3; the numbers are per message type.
				case 3:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new DynamicHintRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.SubId = new int?(num);
					break;
				default:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new DynamicHintRequestMessage(), reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (message == null)
		{
			ProtoReader.NoteObject(message = new DynamicHintRequestMessage(), reader);
		}
		return message;
	}
	/// <summary>
	/// Json becomes field 1 and Sign field 2, both length-delimited strings; a null string is
	/// simply omitted.
	/// </summary>
	private static void Write(MobilePurchaseRequestMessage message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(MobilePurchaseRequestMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(MobilePurchaseRequestMessage), message.GetType());
		}
		string json = message.Json;
		if (json != null)
		{
			ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
			ProtoWriter.WriteString(json, writer);
		}
		string sign = message.Sign;
		if (sign != null)
		{
			ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
			ProtoWriter.WriteString(sign, writer);
		}
	}
	private static MobilePurchaseRequestMessage Read(MobilePurchaseRequestMessage message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			string text;
			switch (field)
			{
				case 1:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new MobilePurchaseRequestMessage(), reader);
					}
					text = reader.ReadString();
					// A null result leaves the property untouched, so reading never overwrites a
					// value with null.
					if (text != null)
					{
						message.Json = text;
					}
					break;
				case 2:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new MobilePurchaseRequestMessage(), reader);
					}
					text = reader.ReadString();
					if (text != null)
					{
						message.Sign = text;
					}
					break;
				default:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new MobilePurchaseRequestMessage(), reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (message == null)
		{
			ProtoReader.NoteObject(message = new MobilePurchaseRequestMessage(), reader);
		}
		return message;
	}
	/// <summary>
	/// Each list element is written as its own length-delimited field 1 entry, which is the
	/// unpacked repeated-message layout. A null or empty list writes nothing.
	/// </summary>
	private static void Write(MobileConsumePurchasesRequestMessage message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(MobileConsumePurchasesRequestMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(MobileConsumePurchasesRequestMessage), message.GetType());
		}
		List<MobilePurchaseRequestMessage> items = message.Items;
		if (items != null)
		{
			using (List<MobilePurchaseRequestMessage>.Enumerator enumerator = items.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					MobilePurchaseRequestMessage current = enumerator.Current;
					ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
					// The token from StartSubItem marks where the nested message begins;
					// EndSubItem uses it to close the length prefix, so the nested Write must sit
					// between the two calls.
					SubItemToken token = ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}
	/// <summary>
	/// Reads the repeated field 1 into Items, appending to an existing list when one is already
	/// present; other field numbers are skipped.
	/// </summary>
	private static MobileConsumePurchasesRequestMessage Read(MobileConsumePurchasesRequestMessage message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (message == null)
				{
					ProtoReader.NoteObject(message = new MobileConsumePurchasesRequestMessage(), reader);
				}
				reader.SkipField();
				continue;
			}
			if (message == null)
			{
				ProtoReader.NoteObject(message = new MobileConsumePurchasesRequestMessage(), reader);
			}
			List<MobilePurchaseRequestMessage> items = message.Items;
			List<MobilePurchaseRequestMessage> list = items;
			// list keeps the original reference so the code can later tell whether a new list was
			// created. Example: Items is null, so a new list is built and assigned; Items already
			// holds 2 entries, so 3 more are appended to it in place.
			if (items == null)
			{
				items = new List<MobilePurchaseRequestMessage>();
			}
			// The field number is captured so that TryReadFieldHeader keeps consuming only
			// consecutive entries of this same field in one pass; a later run of field 1 re-enters
			// this branch and appends again.
			int fieldNumber = reader.FieldNumber;
			do
			{
				SubItemToken token = ProtoReader.StartSubItem(reader);
				// Passing null makes each element a new instance rather than merging into an
				// existing one.
				MobilePurchaseRequestMessage item = Read((MobilePurchaseRequestMessage)null, reader);
				ProtoReader.EndSubItem(token, reader);
				items.Add(item);
			}
			while (reader.TryReadFieldHeader(fieldNumber));
			// Reassignment happens only when a new list was created; when the original list was
			// extended in place, list becomes null and the property is left as is.
			list = list == items ? null : items;
			if (list != null)
			{
				message.Items = list;
			}
		}
		if (message == null)
		{
			ProtoReader.NoteObject(message = new MobileConsumePurchasesRequestMessage(), reader);
		}
		return message;
	}
	/// <summary>
	/// All three integer fields are written unconditionally as plain varints, so a value of 0 still
	/// produces a header and payload.
	/// </summary>
	private static void Write(PayByPaymentDialogRequestMessage message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(PayByPaymentDialogRequestMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PayByPaymentDialogRequestMessage), message.GetType());
		}
		// Plain Variant encoding sign-extends negative int32 values, so a negative field costs 10
		// bytes on the wire.
		int paymentClientType = message.PaymentClientType;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(paymentClientType, writer);
		int paymentDialogType = message.PaymentDialogType;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(paymentDialogType, writer);
		int buttonId = message.ButtonId;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(buttonId, writer);
	}
	private static PayByPaymentDialogRequestMessage Read(PayByPaymentDialogRequestMessage message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			int num;
			switch (field)
			{
				case 1:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new PayByPaymentDialogRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.PaymentClientType = num;
					break;
				case 2:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new PayByPaymentDialogRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.PaymentDialogType = num;
					break;
				case 3:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new PayByPaymentDialogRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.ButtonId = num;
					break;
				default:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new PayByPaymentDialogRequestMessage(), reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (message == null)
		{
			ProtoReader.NoteObject(message = new PayByPaymentDialogRequestMessage(), reader);
		}
		return message;
	}
	/// <summary>
	/// Writes NpcId, Fid, ForwardType and QuestId as fields 1 to 4, always present and plainly
	/// varint-encoded; the Read below maps the same numbers back.
	/// </summary>
	private static void Write(QuestDialogRequestMessage message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(QuestDialogRequestMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(QuestDialogRequestMessage), message.GetType());
		}
		int npcId = message.NpcId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(npcId, writer);
		int fid = message.Fid;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(fid, writer);
		int forwardType = message.ForwardType;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(forwardType, writer);
		int questId = message.QuestId;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteInt32(questId, writer);
	}
	/// <summary>
	/// Fields may arrive in any order and a repeated field number simply overwrites the earlier
	/// value.
	/// </summary>
	private static QuestDialogRequestMessage Read(QuestDialogRequestMessage message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			int num;
			switch (field)
			{
				case 1:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new QuestDialogRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.NpcId = num;
					break;
				case 2:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new QuestDialogRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.Fid = num;
					break;
				case 3:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new QuestDialogRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.ForwardType = num;
					break;
				case 4:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new QuestDialogRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.QuestId = num;
					break;
				default:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new QuestDialogRequestMessage(), reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (message == null)
		{
			ProtoReader.NoteObject(message = new QuestDialogRequestMessage(), reader);
		}
		return message;
	}
	/// <summary>
	/// Mixes encodings: WindowId uses zigzag, Quantity and SingleLot are optional, and Cash is a
	/// nested message written through the UserCashMessage overload.
	/// </summary>
	private static void Write(ThingContextActionRequestMessage message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(ThingContextActionRequestMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(ThingContextActionRequestMessage), message.GetType());
		}
		int id = message.Id;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(id, writer);
		int buttonId = message.ButtonId;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(buttonId, writer);
		int windowId = message.WindowId;
		// Zigzag encoding keeps small negative window ids short, for example -1 becomes 1 and 1
		// becomes 2, each a single byte; Read must hint SignedVariant for field 3 to match.
		ProtoWriter.WriteFieldHeader(3, WireType.SignedVariant, writer);
		ProtoWriter.WriteInt32(windowId, writer);
		int tabId = message.TabId;
		ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
		ProtoWriter.WriteInt32(tabId, writer);
		// Quantity goes on the wire only when it has a value, which lets the reader distinguish
		// "not sent" from 0.
		int? quantity = message.Quantity;
		if (quantity.HasValue)
		{
			int value = quantity.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(5, WireType.Variant, writer);
			ProtoWriter.WriteInt32(value, writer);
		}
		UserCashMessage cash = message.Cash;
		if (cash != null)
		{
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			// Cash is framed as a length-delimited sub-item under field 6 and is omitted entirely
			// when null.
			SubItemToken token = ProtoWriter.StartSubItem(cash, writer);
			Write(cash, writer);
			ProtoWriter.EndSubItem(token, writer);
		}
		// A set SingleLot is written as a varint 0 or 1; null writes nothing.
		bool? singleLot = message.SingleLot;
		if (singleLot.HasValue)
		{
			bool value2 = singleLot.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(7, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(value2, writer);
		}
	}
	/// <summary>
	/// Reads fields 1 to 7 back with the same encodings the Write above uses; nullable fields
	/// become set only when their field is present.
	/// </summary>
	private static ThingContextActionRequestMessage Read(ThingContextActionRequestMessage message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			int num;
			switch (field)
			{
				case 1:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new ThingContextActionRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.Id = num;
					break;
				case 2:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new ThingContextActionRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.ButtonId = num;
					break;
				case 3:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new ThingContextActionRequestMessage(), reader);
					}
					// Must match the SignedVariant header written for WindowId, or negative ids
					// decode incorrectly.
					reader.Hint(WireType.SignedVariant);
					num = reader.ReadInt32();
					message.WindowId = num;
					break;
				case 4:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new ThingContextActionRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.TabId = num;
					break;
				case 5:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new ThingContextActionRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.Quantity = new int?(num);
					break;
				case 6:
					{
						if (message == null)
						{
							ProtoReader.NoteObject(message = new ThingContextActionRequestMessage(), reader);
						}
						// The existing Cash is passed into the nested Read so a present instance
						// is filled rather than replaced; the result is assigned back only when
						// non-null.
						UserCashMessage cash = message.Cash;
						SubItemToken token = ProtoReader.StartSubItem(reader);
						UserCashMessage userCashMessage = Read(cash, reader);
						ProtoReader.EndSubItem(token, reader);
						if (userCashMessage != null)
						{
							message.Cash = userCashMessage;
						}
						break;
					}
				case 7:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new ThingContextActionRequestMessage(), reader);
					}
					// Presence of field 7 always produces a non-null SingleLot, even when the
					// encoded value is false.
					message.SingleLot = new bool?(reader.ReadBoolean());
					break;
				default:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new ThingContextActionRequestMessage(), reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (message == null)
		{
			ProtoReader.NoteObject(message = new ThingContextActionRequestMessage(), reader);
		}
		return message;
	}
	/// <summary>
	/// TabNumber is always written as field 1; WindowId is optional and zigzag-encoded as field 2.
	/// </summary>
	private static void Write(GetTabContentRequestMessage message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(GetTabContentRequestMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GetTabContentRequestMessage), message.GetType());
		}
		int tabNumber = message.TabNumber;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(tabNumber, writer);
		int? windowId = message.WindowId;
		if (windowId.HasValue)
		{
			int value = windowId.GetValueOrDefault();
			// Zigzag encoding is used for field 2, matching the SignedVariant hint in the Read
			// below.
			ProtoWriter.WriteFieldHeader(2, WireType.SignedVariant, writer);
			ProtoWriter.WriteInt32(value, writer);
		}
	}
	/// <summary>
	/// A missing field 2 leaves WindowId unset, which the Write above produces whenever WindowId is
	/// null.
	/// </summary>
	private static GetTabContentRequestMessage Read(GetTabContentRequestMessage message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			int num;
			switch (field)
			{
				case 1:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new GetTabContentRequestMessage(), reader);
					}
					num = reader.ReadInt32();
					message.TabNumber = num;
					break;
				case 2:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new GetTabContentRequestMessage(), reader);
					}
					// Without this hint a zigzag value would be read as a plain varint; for
					// example an encoded 3 (which stands for -2) would come back as 3.
					reader.Hint(WireType.SignedVariant);
					num = reader.ReadInt32();
					message.WindowId = new int?(num);
					break;
				default:
					if (message == null)
					{
						ProtoReader.NoteObject(message = new GetTabContentRequestMessage(), reader);
					}
					reader.SkipField();
					break;
			}
		}
		if (message == null)
		{
			ProtoReader.NoteObject(message = new GetTabContentRequestMessage(), reader);
		}
		return message;
	}
	/// <summary>
	/// The only field is an optional zigzag-encoded WindowId; a null WindowId yields an empty
	/// message body.
	/// </summary>
	private static void Write(GetThingsTabsByLocationRequestMessage message, ProtoWriter writer)
	{
		if (message.GetType() != typeof(GetThingsTabsByLocationRequestMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(GetThingsTabsByLocationRequestMessage), message.GetType());
		}
		int? windowId = message.WindowId;
		if (windowId.HasValue)
		{
			int value = windowId.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(1, WireType.SignedVariant, writer);
			ProtoWriter.WriteInt32(value, writer);
		}
	}
	/// <summary>
	/// Handles a single known field; any other field number is skipped so the reader stays aligned.
	/// </summary>
	private static GetThingsTabsByLocationRequestMessage Read(GetThingsTabsByLocationRequestMessage message, ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (message == null)
				{
					ProtoReader.NoteObject(message = new GetThingsTabsByLocationRequestMessage(), reader);
				}
				reader.SkipField();
				continue;
			}
			if (message == null)
			{
				ProtoReader.NoteObject(message = new GetThingsTabsByLocationRequestMessage(), reader);
			}
			// The hint must precede ReadInt32 so the zigzag value written as field 1 decodes back
			// to the original signed id.
			reader.Hint(WireType.SignedVariant);
			int num = reader.ReadInt32();
			message.WindowId = new int?(num);
		}
		// An empty body, which Write produces for a null WindowId, still yields a new instance
		// here.
		if (message == null)
		{
			ProtoReader.NoteObject(message = new GetThingsTabsByLocationRequestMessage(), reader);
		}
		return message;
	}
}

/*
 * Static protobuf-net read and write routines for several response messages: a summoned creature,
 * a teleport, a wear update, a daily task list, daily task progress, and single daily task
 * entries. Each Read method loops over field headers until the reader reports the end of the
 * current message. It creates the target object only when it first needs one and registers it with
 * NoteObject, then fills properties by field number. Each Write method first rejects subclasses,
 * then emits fields in ascending number order. Nested messages and list elements are written
 * between StartSubItem and EndSubItem, which call the other Read and Write overloads of this
 * partial class.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Transport.Messages.Common.List;
using Transport.Messages.Common.User.Wear;
using Transport.Messages.Responses.Combat;
using Transport.Messages.Responses.Gui.Dailytasks;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
	
	/// <summary>
	/// Fills a SummonCreatureResponseMessage from the reader, or builds a new one when the caller
	/// passes null. Fields 1 to 23 map one-to-one onto properties, and any other field number is
	/// skipped. When the stream repeats a field, the last value read wins, because each case simply
	/// overwrites the property.
	/// </summary>
	static SummonCreatureResponseMessage Read(SummonCreatureResponseMessage instance, ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns zero at the end of the current message or sub-item, which ends
		// the loop. Any positive value is a field number.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				// Every case repeats this lazy creation so the property assignment below never
				// sees a null instance, whichever field arrives first. NoteObject hands the new
				// object to the reader, which protobuf-net uses for its object tracking.
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage, reader);
					instance = summonCreatureResponseMessage;
				}
				int num2 = reader.ReadInt32();
				instance.ElementId = num2;
				continue;
			}
				
			case 2:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage2 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage2, reader);
					instance = summonCreatureResponseMessage2;
				}
				int num3 = reader.ReadInt32();
				instance.Level = num3;
				continue;
			}
				
			case 3:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage3 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage3, reader);
					instance = summonCreatureResponseMessage3;
				}
				int num4 = reader.ReadInt32();
				instance.Team = num4;
				continue;
			}
				
			case 4:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage4 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage4, reader);
					instance = summonCreatureResponseMessage4;
				}
				// UserId is zigzag-encoded, so the hint makes ReadInt32 undo the zigzag mapping
				// instead of reading a plain varint. For example, a wire value of 3 decodes to -2,
				// and 4 decodes to 2. Dropping the hint would turn every stored value into a
				// different number.
				reader.Hint(WireType.SignedVariant);
				int num5 = reader.ReadInt32();
				instance.UserId = num5;
				continue;
			}
				
			case 5:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage5 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage5, reader);
					instance = summonCreatureResponseMessage5;
				}
				int num6 = reader.ReadInt32();
				instance.Gender = num6;
				continue;
			}
				
			case 6:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage6 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage6, reader);
					instance = summonCreatureResponseMessage6;
				}
				int num7 = reader.ReadInt32();
				instance.Race = num7;
				continue;
			}
				
			case 7:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage7 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage7, reader);
					instance = summonCreatureResponseMessage7;
				}
				bool flag = reader.ReadBoolean();
				instance.Bot = flag;
				continue;
			}
				
			case 8:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage8 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage8, reader);
					instance = summonCreatureResponseMessage8;
				}
				// CurrentLife uses the same zigzag decoding as UserId, which keeps small negative
				// life values short on the wire. Every other int field here is read as a plain
				// varint.
				reader.Hint(WireType.SignedVariant);
				int num8 = reader.ReadInt32();
				instance.CurrentLife = num8;
				continue;
			}
				
			case 9:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage9 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage9, reader);
					instance = summonCreatureResponseMessage9;
				}
				int num9 = reader.ReadInt32();
				instance.MaxLife = num9;
				continue;
			}
				
			case 10:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage10 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage10, reader);
					instance = summonCreatureResponseMessage10;
				}
				int num10 = reader.ReadInt32();
				instance.CurrentMana = num10;
				continue;
			}
				
			case 11:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage11 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage11, reader);
					instance = summonCreatureResponseMessage11;
				}
				int num11 = reader.ReadInt32();
				instance.MaxMana = num11;
				continue;
			}
				
			case 12:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage12 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage12, reader);
					instance = summonCreatureResponseMessage12;
				}
				int num12 = reader.ReadInt32();
				instance.CurrentStamina = num12;
				continue;
			}
				
			case 13:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage13 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage13, reader);
					instance = summonCreatureResponseMessage13;
				}
				int num13 = reader.ReadInt32();
				instance.MaxStamina = num13;
				continue;
			}
				
			case 14:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage14 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage14, reader);
					instance = summonCreatureResponseMessage14;
				}
				int num14 = reader.ReadInt32();
				instance.CurrentExpower = num14;
				continue;
			}
				
			case 15:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage15 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage15, reader);
					instance = summonCreatureResponseMessage15;
				}
				int num15 = reader.ReadInt32();
				instance.MaxExpower = num15;
				continue;
			}
				
			case 16:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage16 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage16, reader);
					instance = summonCreatureResponseMessage16;
				}
				int num16 = reader.ReadInt32();
				instance.X = num16;
				continue;
			}
				
			case 17:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage17 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage17, reader);
					instance = summonCreatureResponseMessage17;
				}
				int num17 = reader.ReadInt32();
				instance.Y = num17;
				continue;
			}
				
			case 18:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage18 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage18, reader);
					instance = summonCreatureResponseMessage18;
				}
				// Login is assigned only when ReadString returns a non-null string, so any value
				// already on a passed-in instance is kept otherwise.
				string text = reader.ReadString();
				if (text != null)
				{
					instance.Login = text;
				}
				continue;
			}
				
			case 19:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage19 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage19, reader);
					instance = summonCreatureResponseMessage19;
				}
				string text2 = reader.ReadString();
				if (text2 != null)
				{
					instance.Avatar = text2;
				}
				continue;
			}
				
			case 20:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage20 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage20, reader);
					instance = summonCreatureResponseMessage20;
				}
				// Receiving this field always produces a nullable with a value. Fitment stays at
				// its previous state, often null on a new object, only when field 20 is absent
				// from the stream.
				bool? fitment = reader.ReadBoolean();
				instance.Fitment = fitment;
				continue;
			}
				
			case 21:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage21 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage21, reader);
					instance = summonCreatureResponseMessage21;
				}
				// Range is nullable in the same way as Fitment: it gains a value only when field
				// 21 appears.
				int? range = reader.ReadInt32();
				instance.Range = range;
				continue;
			}
				
			case 22:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage22 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage22, reader);
					instance = summonCreatureResponseMessage22;
				}
				bool? goodEffect = reader.ReadBoolean();
				instance.GoodEffect = goodEffect;
				continue;
			}
				
			case 23:
			{
				if (instance == null)
				{
					SummonCreatureResponseMessage summonCreatureResponseMessage23 = new SummonCreatureResponseMessage();
					ProtoReader.NoteObject(summonCreatureResponseMessage23, reader);
					instance = summonCreatureResponseMessage23;
				}
				string text3 = reader.ReadString();
				if (text3 != null)
				{
					instance.AssetBundle = text3;
				}
				continue;
			}
				
			}
			// Field numbers with no case fall out of the switch to here. The instance is still
			// created, so a message made only of unknown fields returns an empty object rather
			// than null. SkipField consumes that field's payload so the next header read starts at
			// the right byte.
			if (instance == null)
			{
				SummonCreatureResponseMessage summonCreatureResponseMessage24 = new SummonCreatureResponseMessage();
				ProtoReader.NoteObject(summonCreatureResponseMessage24, reader);
				instance = summonCreatureResponseMessage24;
			}
			reader.SkipField();
		}
		// Reached when the stream held no fields at all. The caller still gets a registered,
		// default-valued object, never null.
		if (instance == null)
		{
			SummonCreatureResponseMessage summonCreatureResponseMessage25 = new SummonCreatureResponseMessage();
			ProtoReader.NoteObject(summonCreatureResponseMessage25, reader);
			instance = summonCreatureResponseMessage25;
		}
		return instance;
	}

	/// <summary>
	/// Serializes a TeleportResponseMessage as three fields, each written even when its value is
	/// zero. The exact-type check makes a derived class throw through ThrowUnexpectedSubtype
	/// instead of being written silently as its base.
	/// </summary>
	static void Write(TeleportResponseMessage instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(TeleportResponseMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(TeleportResponseMessage), instance.GetType());
		}
		int userId = instance.UserId;
		// Field 1 uses SignedVariant, the zigzag form that the matching Read expects through its
		// hint. For example, -5 is sent as 9 and 5 as 10, each taking one byte.
		ProtoWriter.WriteFieldHeader(1, WireType.SignedVariant, writer);
		ProtoWriter.WriteInt32(userId, writer);
		int x = instance.X;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(x, writer);
		int y = instance.Y;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(y, writer);
	}

	/// <summary>
	/// Mirror of the teleport writer: field 1 is decoded with zigzag, and fields 2 and 3 are plain
	/// varints. Unknown fields are skipped, and an empty stream yields a new instance.
	/// </summary>
	static TeleportResponseMessage Read(TeleportResponseMessage instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					TeleportResponseMessage teleportResponseMessage = new TeleportResponseMessage();
					ProtoReader.NoteObject(teleportResponseMessage, reader);
					instance = teleportResponseMessage;
				}
				reader.Hint(WireType.SignedVariant);
				int num2 = reader.ReadInt32();
				instance.UserId = num2;
				continue;
			}
				
			case 2:
			{
				if (instance == null)
				{
					TeleportResponseMessage teleportResponseMessage2 = new TeleportResponseMessage();
					ProtoReader.NoteObject(teleportResponseMessage2, reader);
					instance = teleportResponseMessage2;
				}
				int num3 = reader.ReadInt32();
				instance.X = num3;
				continue;
			}
				
			case 3:
			{
				if (instance == null)
				{
					TeleportResponseMessage teleportResponseMessage3 = new TeleportResponseMessage();
					ProtoReader.NoteObject(teleportResponseMessage3, reader);
					instance = teleportResponseMessage3;
				}
				int num4 = reader.ReadInt32();
				instance.Y = num4;
				continue;
			}
				
			}
			if (instance == null)
			{
				TeleportResponseMessage teleportResponseMessage4 = new TeleportResponseMessage();
				ProtoReader.NoteObject(teleportResponseMessage4, reader);
				instance = teleportResponseMessage4;
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			TeleportResponseMessage teleportResponseMessage5 = new TeleportResponseMessage();
			ProtoReader.NoteObject(teleportResponseMessage5, reader);
			instance = teleportResponseMessage5;
		}
		return instance;
	}

	/// <summary>
	/// Writes UserId as a plain varint, unlike the teleport message, and the wear Read reads it
	/// without a hint, so the two must stay in step. Each slot becomes its own field-2 entry, and a
	/// null or empty Slots list writes nothing. ExchangeWeapon is written only when it has a value.
	/// </summary>
	static void Write(WearResponseMessage instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(WearResponseMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(WearResponseMessage), instance.GetType());
		}
		int userId = instance.UserId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(userId, writer);
		List<InventorySlotMessage> slots = instance.Slots;
		if (slots != null)
		{
			List<InventorySlotMessage> list = slots;
			foreach (InventorySlotMessage inventorySlotMessage in list)
			{
				ProtoWriter.WriteFieldHeader(2, WireType.String, writer);
				// StartSubItem and EndSubItem wrap the nested Write so the slot is framed as one
				// length-delimited field-2 value. Every StartSubItem needs its matching EndSubItem
				// before the next field header, or the framing of the outer message breaks.
				SubItemToken subItemToken = ProtoWriter.StartSubItem(inventorySlotMessage, writer);
				Write(inventorySlotMessage, writer);
				ProtoWriter.EndSubItem(subItemToken, writer);
			}
		}
		bool? exchangeWeapon = instance.ExchangeWeapon;
		if (exchangeWeapon != null)
		{
			// GetValueOrDefault inside the null check simply yields the stored value.
			bool value = exchangeWeapon.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(value, writer);
		}
	}

	/// <summary>
	/// Reads UserId, the repeated Slots entries and the optional ExchangeWeapon. Repeated fields
	/// are appended to any list the instance already holds rather than replacing it.
	/// </summary>
	static WearResponseMessage Read(WearResponseMessage instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					WearResponseMessage wearResponseMessage = new WearResponseMessage();
					ProtoReader.NoteObject(wearResponseMessage, reader);
					instance = wearResponseMessage;
				}
				int num2 = reader.ReadInt32();
				instance.UserId = num2;
				continue;
			}
				
			case 2:
			{
				if (instance == null)
				{
					WearResponseMessage wearResponseMessage2 = new WearResponseMessage();
					ProtoReader.NoteObject(wearResponseMessage2, reader);
					instance = wearResponseMessage2;
				}
				// list2 remembers the list the instance held before this read. When Slots was
				// null, a new list is built. For example, if Slots already has 2 items and the
				// stream brings 3 slot entries, the same list ends with 5 items. If Slots was
				// null, a new 3-item list is assigned.
				List<InventorySlotMessage> list = instance.Slots;
				List<InventorySlotMessage> list2 = list;
				if (list == null)
				{
					list = new List<InventorySlotMessage>();
				}
				// TryReadFieldHeader consumes the next header only when it carries this same field
				// number, so a run of consecutive slot entries is read in one pass. A slot entry
				// appearing later, after some other field, comes back through the switch and is
				// appended through this same path.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<InventorySlotMessage> list3 = list;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					// Passing null makes each slot a new InventorySlotMessage instead of merging
					// into an existing element.
					InventorySlotMessage inventorySlotMessage = Read((InventorySlotMessage)null, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					list3.Add(inventorySlotMessage);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// The setter is called only when a new list was created. When the existing list
				// was reused, the items were already appended in place.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					instance.Slots = list2;
				}
				continue;
			}
				
			case 3:
			{
				if (instance == null)
				{
					WearResponseMessage wearResponseMessage3 = new WearResponseMessage();
					ProtoReader.NoteObject(wearResponseMessage3, reader);
					instance = wearResponseMessage3;
				}
				// As in the summon reader, the field's presence alone gives ExchangeWeapon a
				// value.
				bool? exchangeWeapon = reader.ReadBoolean();
				instance.ExchangeWeapon = exchangeWeapon;
				continue;
			}
				
			}
			if (instance == null)
			{
				WearResponseMessage wearResponseMessage4 = new WearResponseMessage();
				ProtoReader.NoteObject(wearResponseMessage4, reader);
				instance = wearResponseMessage4;
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			WearResponseMessage wearResponseMessage5 = new WearResponseMessage();
			ProtoReader.NoteObject(wearResponseMessage5, reader);
			instance = wearResponseMessage5;
		}
		return instance;
	}

	/// <summary>
	/// Both flags are always written, so a false value still takes up a field on the wire. Each
	/// daily task is framed as its own field-3 sub-message, and a null list emits nothing.
	/// </summary>
	static void Write(DailyTaskListResponseMessage instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(DailyTaskListResponseMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(DailyTaskListResponseMessage), instance.GetType());
		}
		bool canRefuse = instance.CanRefuse;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(canRefuse, writer);
		bool requestByButton = instance.RequestByButton;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteBoolean(requestByButton, writer);
		List<DailyTaskMessage> dailyTasks = instance.DailyTasks;
		if (dailyTasks != null)
		{
			List<DailyTaskMessage> list = dailyTasks;
			foreach (DailyTaskMessage dailyTaskMessage in list)
			{
				ProtoWriter.WriteFieldHeader(3, WireType.String, writer);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(dailyTaskMessage, writer);
				Write(dailyTaskMessage, writer);
				ProtoWriter.EndSubItem(subItemToken, writer);
			}
		}
	}

	/// <summary>
	/// Decodes the two flags and appends field-3 entries to DailyTasks with the same
	/// reuse-or-create list logic as the wear reader. Other fields are skipped.
	/// </summary>
	static DailyTaskListResponseMessage Read(DailyTaskListResponseMessage instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
			{
				if (instance == null)
				{
					DailyTaskListResponseMessage dailyTaskListResponseMessage = new DailyTaskListResponseMessage();
					ProtoReader.NoteObject(dailyTaskListResponseMessage, reader);
					instance = dailyTaskListResponseMessage;
				}
				bool canRefuse = reader.ReadBoolean();
				instance.CanRefuse = canRefuse;
				continue;
			}
				
			case 2:
			{
				if (instance == null)
				{
					DailyTaskListResponseMessage dailyTaskListResponseMessage2 = new DailyTaskListResponseMessage();
					ProtoReader.NoteObject(dailyTaskListResponseMessage2, reader);
					instance = dailyTaskListResponseMessage2;
				}
				bool requestByButton = reader.ReadBoolean();
				instance.RequestByButton = requestByButton;
				continue;
			}
				
			case 3:
			{
				if (instance == null)
				{
					DailyTaskListResponseMessage dailyTaskListResponseMessage3 = new DailyTaskListResponseMessage();
					ProtoReader.NoteObject(dailyTaskListResponseMessage3, reader);
					instance = dailyTaskListResponseMessage3;
				}
				// When DailyTasks already holds items, new entries are added after them. The
				// setter runs only if a new list had to be created.
				List<DailyTaskMessage> list = instance.DailyTasks;
				List<DailyTaskMessage> list2 = list;
				if (list == null)
				{
					list = new List<DailyTaskMessage>();
				}
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<DailyTaskMessage> list3 = list;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					DailyTaskMessage dailyTaskMessage = Read((DailyTaskMessage)null, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					list3.Add(dailyTaskMessage);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					instance.DailyTasks = list2;
				}
				continue;
			}
				
			}
			if (instance == null)
			{
				DailyTaskListResponseMessage dailyTaskListResponseMessage4 = new DailyTaskListResponseMessage();
				ProtoReader.NoteObject(dailyTaskListResponseMessage4, reader);
				instance = dailyTaskListResponseMessage4;
			}
			reader.SkipField();
		}
		if (instance == null)
		{
			DailyTaskListResponseMessage dailyTaskListResponseMessage5 = new DailyTaskListResponseMessage();
			ProtoReader.NoteObject(dailyTaskListResponseMessage5, reader);
			instance = dailyTaskListResponseMessage5;
		}
		return instance;
	}

	static void Write(DailyTasksProgressResponseMessage instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(DailyTasksProgressResponseMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(DailyTasksProgressResponseMessage), instance.GetType());
		}
		List<DailyTaskMessage> progressTasks = instance.ProgressTasks;
		if (progressTasks != null)
		{
			List<DailyTaskMessage> list = progressTasks;
			foreach (DailyTaskMessage dailyTaskMessage in list)
			{
				ProtoWriter.WriteFieldHeader(1, WireType.String, writer);
				SubItemToken subItemToken = ProtoWriter.StartSubItem(dailyTaskMessage, writer);
				Write(dailyTaskMessage, writer);
				ProtoWriter.EndSubItem(subItemToken, writer);
			}
		}
	}

	/// <summary>
	/// Has only one known field, so a plain if/else takes the place of a switch. Any number other
	/// than 1 is skipped, and field 1 entries are appended to ProgressTasks.
	/// </summary>
	static DailyTasksProgressResponseMessage Read(DailyTasksProgressResponseMessage instance, ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance == null)
				{
					DailyTasksProgressResponseMessage dailyTasksProgressResponseMessage = new DailyTasksProgressResponseMessage();
					ProtoReader.NoteObject(dailyTasksProgressResponseMessage, reader);
					instance = dailyTasksProgressResponseMessage;
				}
				reader.SkipField();
			}
			else
			{
				if (instance == null)
				{
					DailyTasksProgressResponseMessage dailyTasksProgressResponseMessage2 = new DailyTasksProgressResponseMessage();
					ProtoReader.NoteObject(dailyTasksProgressResponseMessage2, reader);
					instance = dailyTasksProgressResponseMessage2;
				}
				List<DailyTaskMessage> list = instance.ProgressTasks;
				List<DailyTaskMessage> list2 = list;
				if (list == null)
				{
					list = new List<DailyTaskMessage>();
				}
				// Consecutive field-1 headers are consumed inside this do-while. A field-1 entry
				// after some other field re-enters the else branch and appends to the same list.
				int fieldNumber = reader.FieldNumber;
				do
				{
					List<DailyTaskMessage> list3 = list;
					SubItemToken subItemToken = ProtoReader.StartSubItem(reader);
					DailyTaskMessage dailyTaskMessage = Read((DailyTaskMessage)null, reader);
					ProtoReader.EndSubItem(subItemToken, reader);
					list3.Add(dailyTaskMessage);
				}
				while (reader.TryReadFieldHeader(fieldNumber));
				// An existing ProgressTasks list is grown in place without calling the setter
				// again. A list built here is assigned to the property.
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					instance.ProgressTasks = list2;
				}
			}
		}
		if (instance == null)
		{
			DailyTasksProgressResponseMessage dailyTasksProgressResponseMessage3 = new DailyTasksProgressResponseMessage();
			ProtoReader.NoteObject(dailyTasksProgressResponseMessage3, reader);
			instance = dailyTasksProgressResponseMessage3;
		}
		return instance;
	}

	/// <summary>
	/// Writes one daily task: TaskId, Counter and MaxCounter are always present as plain varints.
	/// NewTask is written only when it has a value, and the two reward sub-messages only when they
	/// are non-null. The calls to Write pick the overload matching each reward's static type.
	/// </summary>
	static void Write(DailyTaskMessage instance, ProtoWriter writer)
	{
		if (instance.GetType() != typeof(DailyTaskMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(DailyTaskMessage), instance.GetType());
		}
		int taskId = instance.TaskId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, writer);
		ProtoWriter.WriteInt32(taskId, writer);
		int counter = instance.Counter;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, writer);
		ProtoWriter.WriteInt32(counter, writer);
		int maxCounter = instance.MaxCounter;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, writer);
		ProtoWriter.WriteInt32(maxCounter, writer);
		bool? newTask = instance.NewTask;
		if (newTask != null)
		{
			bool value = newTask.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(4, WireType.Variant, writer);
			ProtoWriter.WriteBoolean(value, writer);
		}
		ThingRewardMessage thingReward = instance.ThingReward;
		if (thingReward != null)
		{
			// The thing reward is nested as length-delimited field 5. A null reward leaves the
			// field out, so a reader sees no field 5 at all.
			ProtoWriter.WriteFieldHeader(5, WireType.String, writer);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(thingReward, writer);
			Write(thingReward, writer);
			ProtoWriter.EndSubItem(subItemToken, writer);
		}
		TwoIntMessage currencyReward = instance.CurrencyReward;
		if (currencyReward != null)
		{
			// The currency reward goes into field 6, framed the same way as the thing reward
			// above.
			ProtoWriter.WriteFieldHeader(6, WireType.String, writer);
			SubItemToken subItemToken = ProtoWriter.StartSubItem(currencyReward, writer);
			Write(currencyReward, writer);
			ProtoWriter.EndSubItem(subItemToken, writer);
		}
	}
}

/*
 * Serialises and deserialises combat protobuf messages with protobuf-net's low-level ProtoWriter
 * and ProtoReader. The messages are new-round data, player descriptions, inventory ranges, time
 * units and per-user state groups. Each Write first rejects any runtime type other than the exact
 * message type, then emits fields in fixed field-number order. Each Read loops over field headers
 * until none remain, creates the instance lazily when it is null, and skips unknown field numbers.
 * Nested and repeated messages are framed by StartSubItem/EndSubItem token pairs, and list readers
 * call the element Read with null so each entry gets a fresh object.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;
using Transport.Messages.Responses.Combat;
using Transport.Messages.Responses.Combat.States;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
	/// <summary>
	/// Fills a NewRoundResponseMessage from the reader, creating one when null is passed; fields 1
	/// to 6 are all Int32 varints, and any field missing from the stream leaves its property
	/// untouched.
	/// </summary>
	private static NewRoundResponseMessage Read(NewRoundResponseMessage instance, ProtoReader source)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which is what
		// ends this loop.
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				// The same null check opens every case, so the object is built on the first field
				// that arrives and registered with the reader through NoteObject before any
				// property is assigned.
				if (instance == null)
				{
					instance = new NewRoundResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.RoundNum = source.ReadInt32();
				continue;
			case 2:
				if (instance == null)
				{
					instance = new NewRoundResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.Time = source.ReadInt32();
				continue;
			case 3:
				if (instance == null)
				{
					instance = new NewRoundResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.RoundType = source.ReadInt32();
				continue;
			case 4:
				if (instance == null)
				{
					instance = new NewRoundResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.MovementTimeUnits = source.ReadInt32();
				continue;
			case 5:
				if (instance == null)
				{
					instance = new NewRoundResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.ActionTimeUnits = source.ReadInt32();
				continue;
			case 6:
				if (instance == null)
				{
					instance = new NewRoundResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.MaxTimeUnits = source.ReadInt32();
				continue;
			}
			// Field numbers not handled above fall out of the switch to here and are skipped, so
			// payloads carrying extra fields still parse.
			if (instance == null)
			{
				instance = new NewRoundResponseMessage();
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		// An empty payload with no field headers still returns a new default instance rather than
		// null.
		if (instance == null)
		{
			instance = new NewRoundResponseMessage();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// The exact-type check makes a subclass instance throw through ThrowUnexpectedSubtype, because
	/// this writer knows only this type's field layout.
	/// </summary>
	private static void Write(PlayersDescResponseMessage instance, ProtoWriter dest)
	{
		if ((object)instance.GetType() != typeof(PlayersDescResponseMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayersDescResponseMessage), instance.GetType());
		}
		List<PlayerDescMessage> players = instance.Players;
		// A null Players list writes nothing, and an empty list also writes nothing, so the reader
		// cannot tell the two apart.
		if (players == null)
		{
			return;
		}
		List<PlayerDescMessage> list = players;
		using List<PlayerDescMessage>.Enumerator enumerator = list.GetEnumerator();
		while (enumerator.MoveNext())
		{
			PlayerDescMessage current = enumerator.Current;
			// Each player goes out as its own length-delimited field 1 entry, not a packed block.
			// StartSubItem opens the length frame and EndSubItem closes it, so every token must be
			// ended in the order it was started.
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(current, dest);
			Write(current, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Reads repeated field 1 into Players, appending to an existing list when the property already
	/// holds one; other field numbers are skipped.
	/// </summary>
	private static PlayersDescResponseMessage Read(PlayersDescResponseMessage instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance == null)
				{
					instance = new PlayersDescResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
				continue;
			}
			if (instance == null)
			{
				instance = new PlayersDescResponseMessage();
				ProtoReader.NoteObject(instance, source);
			}
			List<PlayerDescMessage> list = instance.Players;
			// list2 keeps the property's original reference so that, after the loop, the code can
			// tell whether a new list was created.
			List<PlayerDescMessage> list2 = list;
			if (list == null)
			{
				list = new List<PlayerDescMessage>();
			}
			// The field number is captured so the do-while keeps consuming adjacent entries;
			// TryReadFieldHeader consumes the next header only when it carries this same number.
			int fieldNumber = source.FieldNumber;
			do
			{
				List<PlayerDescMessage> obj = list;
				SubItemToken token = ProtoReader.StartSubItem(source);
				// Passing null makes the element reader create a separate PlayerDescMessage for
				// every entry.
				PlayerDescMessage item = Read((PlayerDescMessage)null, source);
				ProtoReader.EndSubItem(token, source);
				obj.Add(item);
			}
			while (source.TryReadFieldHeader(fieldNumber));
			// When the list is still the property's own object, items were appended in place and
			// no reassignment is needed. For example, with Players null and three entries, a new
			// three-item list is assigned. With Players already holding two, three more entries
			// grow that same list to five. A later, non-adjacent field 1 re-enters here and
			// appends again.
			list2 = ((list2 == list) ? null : list);
			if (list2 != null)
			{
				instance.Players = list2;
			}
		}
		if (instance == null)
		{
			instance = new PlayersDescResponseMessage();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Fields 1 to 9 are always written, even when zero or false, while fields 10 to 14 are written
	/// only when the string is non-null or the nullable has a value.
	/// </summary>
	private static void Write(PlayerDescMessage instance, ProtoWriter dest)
	{
		if ((object)instance.GetType() != typeof(PlayerDescMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(PlayerDescMessage), instance.GetType());
		}
		int elementId = instance.ElementId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteInt32(elementId, dest);
		int level = instance.Level;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteInt32(level, dest);
		int team = instance.Team;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
		ProtoWriter.WriteInt32(team, dest);
		int userId = instance.UserId;
		// UserId uses SignedVariant (zigzag), so -1 encodes as 1 and 1 as 2; the reader must give
		// the same hint for field 4 or it would decode the value wrongly.
		ProtoWriter.WriteFieldHeader(4, WireType.SignedVariant, dest);
		ProtoWriter.WriteInt32(userId, dest);
		int gender = instance.Gender;
		ProtoWriter.WriteFieldHeader(5, WireType.Variant, dest);
		ProtoWriter.WriteInt32(gender, dest);
		int race = instance.Race;
		ProtoWriter.WriteFieldHeader(6, WireType.Variant, dest);
		ProtoWriter.WriteInt32(race, dest);
		bool bot = instance.Bot;
		ProtoWriter.WriteFieldHeader(7, WireType.Variant, dest);
		ProtoWriter.WriteBoolean(bot, dest);
		int x = instance.X;
		ProtoWriter.WriteFieldHeader(8, WireType.Variant, dest);
		ProtoWriter.WriteInt32(x, dest);
		int y = instance.Y;
		ProtoWriter.WriteFieldHeader(9, WireType.Variant, dest);
		ProtoWriter.WriteInt32(y, dest);
		string login = instance.Login;
		// A null Login is omitted entirely, but an empty string is still written as a zero-length
		// field.
		if (login != null)
		{
			ProtoWriter.WriteFieldHeader(10, WireType.String, dest);
			ProtoWriter.WriteString(login, dest);
		}
		string avatar = instance.Avatar;
		if (avatar != null)
		{
			ProtoWriter.WriteFieldHeader(11, WireType.String, dest);
			ProtoWriter.WriteString(avatar, dest);
		}
		// Nullable fields are emitted only when HasValue is true; the local fitment is reused
		// below for GoodEffect, which is also a bool?.
		bool? fitment = instance.Fitment;
		if (fitment.HasValue)
		{
			bool num = fitment.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(12, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(num, dest);
		}
		int? range = instance.Range;
		if (range.HasValue)
		{
			int num2 = range.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(13, WireType.Variant, dest);
			ProtoWriter.WriteInt32(num2, dest);
		}
		fitment = instance.GoodEffect;
		if (fitment.HasValue)
		{
			bool num3 = fitment.GetValueOrDefault();
			ProtoWriter.WriteFieldHeader(14, WireType.Variant, dest);
			ProtoWriter.WriteBoolean(num3, dest);
		}
	}

	/// <summary>
	/// Reads a PlayerDescMessage field by field; each case assigns exactly one property, and
	/// unknown numbers are skipped after the switch.
	/// </summary>
	private static PlayerDescMessage Read(PlayerDescMessage instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.ElementId = source.ReadInt32();
				continue;
			case 2:
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.Level = source.ReadInt32();
				continue;
			case 3:
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.Team = source.ReadInt32();
				continue;
			case 4:
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				// Hint switches the pending Variant wire type to SignedVariant so ReadInt32 undoes
				// the zigzag encoding written by the matching Write; without it a stored 1 would
				// come back as 1 instead of -1.
				source.Hint(WireType.SignedVariant);
				instance.UserId = source.ReadInt32();
				continue;
			case 5:
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.Gender = source.ReadInt32();
				continue;
			case 6:
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.Race = source.ReadInt32();
				continue;
			case 7:
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.Bot = source.ReadBoolean();
				continue;
			case 8:
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.X = source.ReadInt32();
				continue;
			case 9:
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.Y = source.ReadInt32();
				continue;
			case 10:
			{
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				string text2 = source.ReadString();
				// The null check keeps any existing Login when ReadString yields null.
				if (text2 != null)
				{
					instance.Login = text2;
				}
				continue;
			}
			case 11:
			{
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				string text = source.ReadString();
				if (text != null)
				{
					instance.Avatar = text;
				}
				continue;
			}
			case 12:
			{
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				// The bool read is wrapped into bool?, so a field present on the wire always sets
				// a value, even false; an absent field 12 leaves Fitment as it was.
				bool? fitment2 = source.ReadBoolean();
				instance.Fitment = fitment2;
				continue;
			}
			case 13:
			{
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				// As with Fitment, Range gets a value only when field 13 is present in the stream.
				int? range = source.ReadInt32();
				instance.Range = range;
				continue;
			}
			case 14:
			{
				if (instance == null)
				{
					instance = new PlayerDescMessage();
					ProtoReader.NoteObject(instance, source);
				}
				bool? fitment = source.ReadBoolean();
				instance.GoodEffect = fitment;
				continue;
			}
			}
			if (instance == null)
			{
				instance = new PlayerDescMessage();
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (instance == null)
		{
			instance = new PlayerDescMessage();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Mirrors the players writer: each InventoryRange is a separate length-delimited field 1
	/// sub-message, and a null Ranges list writes nothing.
	/// </summary>
	private static void Write(RefreshRangeResponseMessage instance, ProtoWriter dest)
	{
		if ((object)instance.GetType() != typeof(RefreshRangeResponseMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RefreshRangeResponseMessage), instance.GetType());
		}
		List<InventoryRange> ranges = instance.Ranges;
		if (ranges == null)
		{
			return;
		}
		List<InventoryRange> list = ranges;
		using List<InventoryRange>.Enumerator enumerator = list.GetEnumerator();
		while (enumerator.MoveNext())
		{
			InventoryRange current = enumerator.Current;
			ProtoWriter.WriteFieldHeader(1, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(current, dest);
			Write(current, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Uses the same merge rule as the players reader: entries are appended to an existing Ranges
	/// list, or stored in a new list that is assigned only when the property was null.
	/// </summary>
	private static RefreshRangeResponseMessage Read(RefreshRangeResponseMessage instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (instance == null)
				{
					instance = new RefreshRangeResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				source.SkipField();
				continue;
			}
			if (instance == null)
			{
				instance = new RefreshRangeResponseMessage();
				ProtoReader.NoteObject(instance, source);
			}
			List<InventoryRange> list = instance.Ranges;
			List<InventoryRange> list2 = list;
			if (list == null)
			{
				list = new List<InventoryRange>();
			}
			int fieldNumber = source.FieldNumber;
			do
			{
				List<InventoryRange> obj = list;
				SubItemToken token = ProtoReader.StartSubItem(source);
				InventoryRange item = Read((InventoryRange)null, source);
				ProtoReader.EndSubItem(token, source);
				obj.Add(item);
			}
			while (source.TryReadFieldHeader(fieldNumber));
			list2 = ((list2 == list) ? null : list);
			if (list2 != null)
			{
				instance.Ranges = list2;
			}
		}
		if (instance == null)
		{
			instance = new RefreshRangeResponseMessage();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Both values are always written as plain varints, so a zero still appears on the wire.
	/// </summary>
	private static void Write(InventoryRange instance, ProtoWriter dest)
	{
		if ((object)instance.GetType() != typeof(InventoryRange))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(InventoryRange), instance.GetType());
		}
		int inventoryId = instance.InventoryId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteInt32(inventoryId, dest);
		int range = instance.Range;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteInt32(range, dest);
	}

	/// <summary>
	/// Reads InventoryId from field 1 and Range from field 2; the element is framed by the caller's
	/// StartSubItem, so ReadFieldHeader returns 0 at its end.
	/// </summary>
	private static InventoryRange Read(InventoryRange instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new InventoryRange();
					ProtoReader.NoteObject(instance, source);
				}
				instance.InventoryId = source.ReadInt32();
				continue;
			case 2:
				if (instance == null)
				{
					instance = new InventoryRange();
					ProtoReader.NoteObject(instance, source);
				}
				instance.Range = source.ReadInt32();
				continue;
			}
			if (instance == null)
			{
				instance = new InventoryRange();
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (instance == null)
		{
			instance = new InventoryRange();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Carries the same three time-unit values as fields 4 to 6 of the new-round message, but
	/// numbered 1 to 3 here.
	/// </summary>
	private static void Write(RefreshTimeUnitsResponseMessage instance, ProtoWriter dest)
	{
		if ((object)instance.GetType() != typeof(RefreshTimeUnitsResponseMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(RefreshTimeUnitsResponseMessage), instance.GetType());
		}
		int movementTimeUnits = instance.MovementTimeUnits;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteInt32(movementTimeUnits, dest);
		int actionTimeUnits = instance.ActionTimeUnits;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteInt32(actionTimeUnits, dest);
		int maxTimeUnits = instance.MaxTimeUnits;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
		ProtoWriter.WriteInt32(maxTimeUnits, dest);
	}

	/// <summary>
	/// Reads the three time-unit varints, skips any other field, and returns a default instance for
	/// an empty payload.
	/// </summary>
	private static RefreshTimeUnitsResponseMessage Read(RefreshTimeUnitsResponseMessage instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new RefreshTimeUnitsResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.MovementTimeUnits = source.ReadInt32();
				continue;
			case 2:
				if (instance == null)
				{
					instance = new RefreshTimeUnitsResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.ActionTimeUnits = source.ReadInt32();
				continue;
			case 3:
				if (instance == null)
				{
					instance = new RefreshTimeUnitsResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				instance.MaxTimeUnits = source.ReadInt32();
				continue;
			}
			if (instance == null)
			{
				instance = new RefreshTimeUnitsResponseMessage();
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (instance == null)
		{
			instance = new RefreshTimeUnitsResponseMessage();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// UserId is always written first as a zigzag field 1; a null Groups list then ends the message
	/// after that field.
	/// </summary>
	private static void Write(StateGroupsOnUserResponseMessage instance, ProtoWriter dest)
	{
		if ((object)instance.GetType() != typeof(StateGroupsOnUserResponseMessage))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(StateGroupsOnUserResponseMessage), instance.GetType());
		}
		int userId = instance.UserId;
		ProtoWriter.WriteFieldHeader(1, WireType.SignedVariant, dest);
		ProtoWriter.WriteInt32(userId, dest);
		List<StateGroup> groups = instance.Groups;
		if (groups == null)
		{
			return;
		}
		List<StateGroup> list = groups;
		using List<StateGroup>.Enumerator enumerator = list.GetEnumerator();
		while (enumerator.MoveNext())
		{
			StateGroup current = enumerator.Current;
			// Each StateGroup is its own length-delimited field 2 entry, framed by a token pair
			// around the nested Write.
			ProtoWriter.WriteFieldHeader(2, WireType.String, dest);
			SubItemToken token = ProtoWriter.StartSubItem(current, dest);
			Write(current, dest);
			ProtoWriter.EndSubItem(token, dest);
		}
	}

	/// <summary>
	/// Handles a zigzag UserId in field 1 and repeated StateGroup entries in field 2, merging them
	/// into any existing Groups list.
	/// </summary>
	private static StateGroupsOnUserResponseMessage Read(StateGroupsOnUserResponseMessage instance, ProtoReader source)
	{
		int num;
		while ((num = source.ReadFieldHeader()) > 0)
		{
			switch (num)
			{
			case 1:
				if (instance == null)
				{
					instance = new StateGroupsOnUserResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				// The hint must match the SignedVariant used by the writer for field 1.
				source.Hint(WireType.SignedVariant);
				instance.UserId = source.ReadInt32();
				continue;
			case 2:
			{
				if (instance == null)
				{
					instance = new StateGroupsOnUserResponseMessage();
					ProtoReader.NoteObject(instance, source);
				}
				List<StateGroup> list = instance.Groups;
				List<StateGroup> list2 = list;
				if (list == null)
				{
					list = new List<StateGroup>();
				}
				int fieldNumber = source.FieldNumber;
				do
				{
					List<StateGroup> obj = list;
					SubItemToken token = ProtoReader.StartSubItem(source);
					StateGroup item = Read((StateGroup)null, source);
					ProtoReader.EndSubItem(token, source);
					obj.Add(item);
				}
				while (source.TryReadFieldHeader(fieldNumber));
				list2 = ((list2 == list) ? null : list);
				if (list2 != null)
				{
					instance.Groups = list2;
				}
				// continue returns to the header loop so the SkipField below is reached only for
				// unknown field numbers.
				continue;
			}
			}
			if (instance == null)
			{
				instance = new StateGroupsOnUserResponseMessage();
				ProtoReader.NoteObject(instance, source);
			}
			source.SkipField();
		}
		if (instance == null)
		{
			instance = new StateGroupsOnUserResponseMessage();
			ProtoReader.NoteObject(instance, source);
		}
		return instance;
	}

	/// <summary>
	/// Writes three always-present Int32 varints, fields 1 to 3, with no nullable or optional
	/// parts.
	/// </summary>
	private static void Write(StateGroup instance, ProtoWriter dest)
	{
		if ((object)instance.GetType() != typeof(StateGroup))
		{
			TypeModel.ThrowUnexpectedSubtype(typeof(StateGroup), instance.GetType());
		}
		int stateId = instance.StateId;
		ProtoWriter.WriteFieldHeader(1, WireType.Variant, dest);
		ProtoWriter.WriteInt32(stateId, dest);
		int stateType = instance.StateType;
		ProtoWriter.WriteFieldHeader(2, WireType.Variant, dest);
		ProtoWriter.WriteInt32(stateType, dest);
		int highlighting = instance.Highlighting;
		ProtoWriter.WriteFieldHeader(3, WireType.Variant, dest);
		ProtoWriter.WriteInt32(highlighting, dest);
	}
}

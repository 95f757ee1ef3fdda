/*
 * Converts three user response messages to and from the protobuf wire format, using protobuf-net's
 * ProtoWriter and ProtoReader inside a partial TypeModel. Each Write overload checks the message's
 * exact runtime type and then emits its fields in ascending field-number order, leaving out null
 * optional values. Repeated and nested messages go out as length-delimited sub-items that call the
 * Write overload for the nested type. Each Read overload loops over field headers, creates the
 * target object on first need, dispatches on the field number, and skips fields it does not know.
 * GetKeyImpl maps a Type to its key through the knownTypes lookup.
 */
#pragma warning disable CS0612, CS0618, CS1570, CS1591, CS1573, CS1712
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
	/// <summary>
	/// Writes fields 1 to 12 as varints or sub-items. Level, DialogType and SelectedClass are
	/// written on every call, even when they are zero. The seven D-prefixed nullable fields are
	/// written only when they hold a value. The message must be non-null, because GetType is called
	/// on it before anything is written.
	/// </summary>
	private static void Write(Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage message, ProtoBuf.ProtoWriter writer)
	{
		object o;
		o = ((object) message);
		// Only the exact declared type is accepted, since this method knows only that type's
		// fields. A derived instance is sent to ThrowUnexpectedSubtype instead of being written
		// without its extra members.
		if (o.GetType() != typeof(Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage), o.GetType());
		int num;
		num = message.Level;
		// A field header packs the field number and wire type as (number << 3) | type. For
		// example, Level = 5 becomes the byte 0x08 (field 1, varint) followed by 0x05. Negative
		// Int32 values are sign-extended by protobuf and take ten varint bytes.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)num, writer);
		int num2;
		num2 = message.DialogType;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)num2, writer);
		int num3;
		num3 = message.SelectedClass;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)num3, writer);
		// Presence on the wire follows HasValue, not the number itself. DStrength = 0 still writes
		// a header and a zero byte, but a null DStrength writes nothing, so the reader leaves that
		// property untouched.
		int? nullable = message.DStrength;
		if (nullable.HasValue)
		{
			int num4 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num4, writer);
		}
		nullable = message.DDexterity;
		if (nullable.HasValue)
		{
			int num5 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num5, writer);
		}
		nullable = message.DConstitution;
		if (nullable.HasValue)
		{
			int num6 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num6, writer);
		}
		nullable = message.DIntelligence;
		if (nullable.HasValue)
		{
			int num7 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num7, writer);
		}
		nullable = message.DWisdom;
		if (nullable.HasValue)
		{
			int num8 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num8, writer);
		}
		nullable = message.DLuck;
		if (nullable.HasValue)
		{
			int num9 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num9, writer);
		}
		nullable = message.DReaction;
		if (nullable.HasValue)
		{
			int num10 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num10, writer);
		}
		// Each list element gets its own field-11 header with wire type String, so the list is
		// written unpacked. A null list and an empty list both produce no bytes, and the reader
		// cannot tell them apart.
		List<Transport.Messages.Common.User.UserMasteryMessage> list;
		list = message.ForceMasteries;
		if (list != null)
		{
			using (List<Transport.Messages.Common.User.UserMasteryMessage>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Transport.Messages.Common.User.UserMasteryMessage userMasteryMessage;
					userMasteryMessage = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, writer);
					SubItemToken token;
					// StartSubItem and EndSubItem bracket the nested message so the writer can
					// emit its length prefix. The token from one must be passed to the other, and
					// each pair must close before the next field header is written.
					token = global::ProtoBuf.ProtoWriter.StartSubItem(userMasteryMessage, (ProtoWriter) writer);
					Write(userMasteryMessage, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
		// SelectableMasteries goes out the same way as ForceMasteries but under field 12. Both
		// lists hold the same element type, so the field number alone tells the reader which list
		// an element belongs to.
		List<Transport.Messages.Common.User.UserMasteryMessage> list2;
		list2 = message.SelectableMasteries;
		if (list2 != null)
		{
			using (List<Transport.Messages.Common.User.UserMasteryMessage>.Enumerator enumerator = list2.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Transport.Messages.Common.User.UserMasteryMessage userMasteryMessage;
					userMasteryMessage = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, writer);
					SubItemToken token2;
					token2 = global::ProtoBuf.ProtoWriter.StartSubItem(userMasteryMessage, (ProtoWriter) writer);
					Write(userMasteryMessage, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token2, writer);
				}
			}
		}
	}

	/// <summary>
	/// Reads fields into the message it is given, or into a new one when message is null, and
	/// returns the result. Fields not present on the wire keep whatever value the passed-in
	/// instance or the constructor gave them. The nested if/else chain is a dispatch on field
	/// numbers 1 to 12.
	/// </summary>
	private static Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage Read(Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage message, ProtoBuf.ProtoReader reader)
	{
		int num;
		// ReadFieldHeader returns 0 when the current message or sub-item ends, which stops the
		// loop. Any positive number is a field to handle or skip.
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (num != 7)
									{
										if (num != 8)
										{
											if (num != 9)
											{
												if (num != 10)
												{
													if (num != 11)
													{
														if (num != 12)
														{
															// A field number outside 1 to 12 still causes the
															// instance to be created, so input made only of
															// unknown fields yields a non-null message.
															// SkipField then consumes the value according to its
															// wire type, keeping the reader aligned for the next
															// header.
															if (message == null)
															{
																object obj;
																Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage;
																obj = (userLevelUpGetDialogResponseMessage = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
																// The new instance is handed to the reader through
																// NoteObject before any property is set on it. Each
																// branch repeats this same lazy-creation step, so
																// creation happens at most once per call.
																global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
																message = userLevelUpGetDialogResponseMessage;
															}
															reader.SkipField();
														}
														else
														{
															if (message == null)
															{
																object obj2;
																Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage2;
																obj2 = (userLevelUpGetDialogResponseMessage2 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
																global::ProtoBuf.ProtoReader.NoteObject(obj2, reader);
																message = userLevelUpGetDialogResponseMessage2;
															}
															// Field 12 appends to any SelectableMasteries list
															// already on the message, so later elements merge
															// into it instead of replacing it. A fresh list is
															// created only when the property is null.
															List<Transport.Messages.Common.User.UserMasteryMessage> selectableMasteries;
															List<Transport.Messages.Common.User.UserMasteryMessage> list;
															selectableMasteries = (list = message.SelectableMasteries);
															if (list == null)
															{
																list = new List<Transport.Messages.Common.User.UserMasteryMessage>();
															}
															int fieldNumber;
															// The field number is captured so that
															// TryReadFieldHeader keeps consuming headers only
															// while the same field follows. For example, fields
															// 12, 12, 11, 12 read two elements in one pass, then
															// handle field 11, then return here and append the
															// third element to the list already stored on the
															// message.
															fieldNumber = reader.FieldNumber;
															do
															{
																List<Transport.Messages.Common.User.UserMasteryMessage> list4 = list;
																SubItemToken token;
																token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
																Transport.Messages.Common.User.UserMasteryMessage item;
																// Each element is read from a null target, so the
																// nested Read builds a new instance for every
																// element instead of merging into a previous one.
																item = Read((Transport.Messages.Common.User.UserMasteryMessage)null, reader);
																global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
																list4.Add(item);
															}
															while (reader.TryReadFieldHeader(fieldNumber));
															// When the existing list was reused it is already
															// attached, so the comparison yields null and no
															// assignment happens. When the property was null,
															// selectableMasteries is null and the new list
															// differs from it, so the new list is assigned.
															selectableMasteries = (((object) selectableMasteries == list) ? null : list);
															if (selectableMasteries != null) message.SelectableMasteries = selectableMasteries;
														}
													}
													else
													{
														if (message == null)
														{
															object obj3;
															Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage3;
															obj3 = (userLevelUpGetDialogResponseMessage3 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
															global::ProtoBuf.ProtoReader.NoteObject(obj3, reader);
															message = userLevelUpGetDialogResponseMessage3;
														}
														// Field 11 follows the same append-and-attach steps
														// as field 12, but works on ForceMasteries.
														List<Transport.Messages.Common.User.UserMasteryMessage> forceMasteries;
														List<Transport.Messages.Common.User.UserMasteryMessage> list5;
														forceMasteries = (list5 = message.ForceMasteries);
														if (list5 == null)
														{
															list5 = new List<Transport.Messages.Common.User.UserMasteryMessage>();
														}
														int fieldNumber2;
														fieldNumber2 = reader.FieldNumber;
														do
														{
															List<Transport.Messages.Common.User.UserMasteryMessage> list8 = list5;
															SubItemToken token2;
															token2 = global::ProtoBuf.ProtoReader.StartSubItem(reader);
															Transport.Messages.Common.User.UserMasteryMessage item2;
															item2 = Read((Transport.Messages.Common.User.UserMasteryMessage)null, reader);
															global::ProtoBuf.ProtoReader.EndSubItem(token2, reader);
															list8.Add(item2);
														}
														while (reader.TryReadFieldHeader(fieldNumber2));
														forceMasteries = (((object) forceMasteries == list5) ? null : list5);
														if (forceMasteries != null) message.ForceMasteries = forceMasteries;
													}
												}
												else
												{
													if (message == null)
													{
														object obj4;
														Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage4;
														obj4 = (userLevelUpGetDialogResponseMessage4 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
														global::ProtoBuf.ProtoReader.NoteObject(obj4, reader);
														message = userLevelUpGetDialogResponseMessage4;
													}
													int? num11;
													// Any occurrence of this field on the wire sets
													// DReaction, including 0. If the field appears more
													// than once, the last value read wins.
													num11 = reader.ReadInt32();
													message.DReaction = num11;
												}
											}
											else
											{
												if (message == null)
												{
													object obj5;
													Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage5;
													obj5 = (userLevelUpGetDialogResponseMessage5 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
													global::ProtoBuf.ProtoReader.NoteObject(obj5, reader);
													message = userLevelUpGetDialogResponseMessage5;
												}
												int? num12;
												num12 = reader.ReadInt32();
												message.DLuck = num12;
											}
										}
										else
										{
											if (message == null)
											{
												object obj6;
												Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage6;
												obj6 = (userLevelUpGetDialogResponseMessage6 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
												global::ProtoBuf.ProtoReader.NoteObject(obj6, reader);
												message = userLevelUpGetDialogResponseMessage6;
											}
											int? num13;
											num13 = reader.ReadInt32();
											message.DWisdom = num13;
										}
									}
									else
									{
										if (message == null)
										{
											object obj7;
											Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage7;
											obj7 = (userLevelUpGetDialogResponseMessage7 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
											global::ProtoBuf.ProtoReader.NoteObject(obj7, reader);
											message = userLevelUpGetDialogResponseMessage7;
										}
										int? num14;
										num14 = reader.ReadInt32();
										message.DIntelligence = num14;
									}
								}
								else
								{
									if (message == null)
									{
										object obj8;
										Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage8;
										obj8 = (userLevelUpGetDialogResponseMessage8 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
										global::ProtoBuf.ProtoReader.NoteObject(obj8, reader);
										message = userLevelUpGetDialogResponseMessage8;
									}
									int? num15;
									num15 = reader.ReadInt32();
									message.DConstitution = num15;
								}
							}
							else
							{
								if (message == null)
								{
									object obj9;
									Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage9;
									obj9 = (userLevelUpGetDialogResponseMessage9 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
									global::ProtoBuf.ProtoReader.NoteObject(obj9, reader);
									message = userLevelUpGetDialogResponseMessage9;
								}
								int? num16;
								num16 = reader.ReadInt32();
								message.DDexterity = num16;
							}
						}
						else
						{
							if (message == null)
							{
								object obj10;
								Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage10;
								obj10 = (userLevelUpGetDialogResponseMessage10 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
								global::ProtoBuf.ProtoReader.NoteObject(obj10, reader);
								message = userLevelUpGetDialogResponseMessage10;
							}
							int? num17;
							num17 = reader.ReadInt32();
							message.DStrength = num17;
						}
					}
					else
					{
						if (message == null)
						{
							object obj11;
							Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage11;
							obj11 = (userLevelUpGetDialogResponseMessage11 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
							global::ProtoBuf.ProtoReader.NoteObject(obj11, reader);
							message = userLevelUpGetDialogResponseMessage11;
						}
						int num18;
						num18 = reader.ReadInt32();
						// SelectedClass, DialogType and Level are plain ints, so a missing field
						// leaves the existing value, and repeated occurrences overwrite it in wire
						// order.
						message.SelectedClass = num18;
					}
				}
				else
				{
					if (message == null)
					{
						object obj12;
						Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage12;
						obj12 = (userLevelUpGetDialogResponseMessage12 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
						global::ProtoBuf.ProtoReader.NoteObject(obj12, reader);
						message = userLevelUpGetDialogResponseMessage12;
					}
					int num19;
					num19 = reader.ReadInt32();
					message.DialogType = num19;
				}
			}
			else
			{
				if (message == null)
				{
					object obj13;
					Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage13;
					obj13 = (userLevelUpGetDialogResponseMessage13 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
					global::ProtoBuf.ProtoReader.NoteObject(obj13, reader);
					message = userLevelUpGetDialogResponseMessage13;
				}
				int num20;
				num20 = reader.ReadInt32();
				message.Level = num20;
			}
		}
		// An empty payload with no fields at all still returns a new instance, registered with
		// NoteObject, rather than null. Callers therefore always receive a non-null message.
		if (message == null)
		{
			object obj14;
			Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage14;
			obj14 = (userLevelUpGetDialogResponseMessage14 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
			global::ProtoBuf.ProtoReader.NoteObject(obj14, reader);
			message = userLevelUpGetDialogResponseMessage14;
		}
		return message;
	}
	/// <summary>
	/// Every field of this message is optional. Login and Avatar are written only when non-null.
	/// Level (int?) and Exp and NextLevelExp (long?) are written only when they hold a value. Cash
	/// is written as a nested sub-item under field 6.
	/// </summary>
	private static void Write(Transport.Messages.Responses.User.UserPanelResponceMessage message, ProtoBuf.ProtoWriter writer)
	{
		object o;
		o = ((object) message);
		if (o.GetType() != typeof(Transport.Messages.Responses.User.UserPanelResponceMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.User.UserPanelResponceMessage), o.GetType());
		string login;
		login = message.Login;
		if (login != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString((string)login, writer);
		}
		string avatar;
		avatar = message.Avatar;
		if (avatar != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
			global::ProtoBuf.ProtoWriter.WriteString((string)avatar, writer);
		}
		int? nullable = message.Level;
		if (nullable.HasValue)
		{
			int num;
			num = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num, writer);
		}
		// For a long?, the != null test is the same as HasValue. For example, Exp = 300 writes
		// header 0x20 (field 4, varint) and then the varint bytes 0xAC 0x02.
		long? nullable2 = message.Exp;
		if (nullable2 != null)
		{
			long num2;
			num2 = nullable2.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64((long)num2, writer);
		}
		nullable2 = message.NextLevelExp;
		if (nullable2 != null)
		{
			long num3;
			num3 = nullable2.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, writer);
			global::ProtoBuf.ProtoWriter.WriteInt64((long)num3, writer);
		}
		Transport.Messages.Common.User.UserCashMessage cash;
		cash = message.Cash;
		if (cash != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, writer);
			SubItemToken token;
			// The Cash sub-item is bracketed the same way as the list elements above. The nested
			// Write for the cash type fills in the body between StartSubItem and EndSubItem.
			token = global::ProtoBuf.ProtoWriter.StartSubItem(cash, (ProtoWriter) writer);
			Write(cash, writer);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
		}
	}

	/// <summary>
	/// Fields are dispatched by number as in the level-up reader. Strings are read from
	/// length-delimited fields, Level is read as Int32, and Exp and NextLevelExp as Int64. Unknown
	/// fields are skipped after the instance is ensured.
	/// </summary>
	private static Transport.Messages.Responses.User.UserPanelResponceMessage Read(Transport.Messages.Responses.User.UserPanelResponceMessage message, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (num != 3)
					{
						if (num != 4)
						{
							if (num != 5)
							{
								if (num != 6)
								{
									if (message == null)
									{
										object obj;
										Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage;
										obj = (userPanelResponceMessage = new Transport.Messages.Responses.User.UserPanelResponceMessage());
										global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
										message = userPanelResponceMessage;
									}
									reader.SkipField();
								}
								else
								{
									if (message == null)
									{
										object obj2;
										Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage2;
										obj2 = (userPanelResponceMessage2 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
										global::ProtoBuf.ProtoReader.NoteObject(obj2, reader);
										message = userPanelResponceMessage2;
									}
									Transport.Messages.Common.User.UserCashMessage cash;
									// Any existing Cash object is passed into the nested Read, so
									// data from a later field 6 merges into the same embedded
									// message instead of starting fresh. This matches protobuf's
									// rule for embedded messages.
									cash = message.Cash;
									SubItemToken token;
									token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
									Transport.Messages.Common.User.UserCashMessage userCashMessage;
									userCashMessage = Read(cash, reader);
									global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
									Transport.Messages.Common.User.UserCashMessage userCashMessage2;
									userCashMessage2 = userCashMessage;
									// The result is assigned back only when it is non-null, so a
									// null result leaves the current Cash in place.
									if (userCashMessage2 != null) message.Cash = userCashMessage2;
								}
							}
							else
							{
								if (message == null)
								{
									object obj3;
									Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage3;
									obj3 = (userPanelResponceMessage3 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
									global::ProtoBuf.ProtoReader.NoteObject(obj3, reader);
									message = userPanelResponceMessage3;
								}
								long num2;
								num2 = reader.ReadInt64();
								// NextLevelExp and Exp receive a long from ReadInt64, which sets
								// the nullable to a value. A zero on the wire therefore becomes 0,
								// not null.
								message.NextLevelExp = num2;
							}
						}
						else
						{
							if (message == null)
							{
								object obj4;
								Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage4;
								obj4 = (userPanelResponceMessage4 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
								global::ProtoBuf.ProtoReader.NoteObject(obj4, reader);
								message = userPanelResponceMessage4;
							}
							long num3;
							num3 = reader.ReadInt64();
							message.Exp = num3;
						}
					}
					else
					{
						if (message == null)
						{
							object obj5;
							Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage5;
							obj5 = (userPanelResponceMessage5 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
							global::ProtoBuf.ProtoReader.NoteObject(obj5, reader);
							message = userPanelResponceMessage5;
						}
						int? num4;
						num4 = reader.ReadInt32();
						message.Level = num4;
					}
				}
				else
				{
					if (message == null)
					{
						object obj6;
						Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage6;
						obj6 = (userPanelResponceMessage6 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
						global::ProtoBuf.ProtoReader.NoteObject(obj6, reader);
						message = userPanelResponceMessage6;
					}
					string avatar;
					avatar = reader.ReadString();
					// The null check means a null from ReadString leaves Avatar as it was.
					// Otherwise the last occurrence on the wire replaces the property.
					if (avatar != null) message.Avatar = avatar;
				}
			}
			else
			{
				if (message == null)
				{
					object obj7;
					Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage7;
					obj7 = (userPanelResponceMessage7 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
					global::ProtoBuf.ProtoReader.NoteObject(obj7, reader);
					message = userPanelResponceMessage7;
				}
				string login;
				login = reader.ReadString();
				if (login != null) message.Login = login;
			}
		}
		// A panel payload with no fields still produces an empty, non-null instance.
		if (message == null)
		{
			object obj8;
			Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage8;
			obj8 = (userPanelResponceMessage8 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
			global::ProtoBuf.ProtoReader.NoteObject(obj8, reader);
			message = userPanelResponceMessage8;
		}
		return message;
	}
	/// <summary>
	/// Selector is written as field 1 on every call, even when it is zero. Items are written
	/// unpacked as repeated field 2, and each ThreeIntMessage is its own length-delimited sub-item.
	/// A null or empty Items list writes nothing.
	/// </summary>
	private static void Write(Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage message, ProtoBuf.ProtoWriter writer)
	{
		object o;
		o = ((object) message);
		if (o.GetType() != typeof(Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage), o.GetType());
		int selector;
		selector = message.Selector;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, writer);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)selector, writer);
		List<Transport.Messages.Common.List.ThreeIntMessage> items;
		items = message.Items;
		if (items != null)
		{
			List<Transport.Messages.Common.List.ThreeIntMessage> list;
			list = items;
			using (List<Transport.Messages.Common.List.ThreeIntMessage>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Transport.Messages.Common.List.ThreeIntMessage threeIntMessage;
					threeIntMessage = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, writer);
					SubItemToken token;
					token = global::ProtoBuf.ProtoWriter.StartSubItem(threeIntMessage, (ProtoWriter) writer);
					Write(threeIntMessage, writer);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// Field 1 sets Selector, field 2 appends to Items, and all other fields are skipped. The
	/// instance is created on first need, as in the readers above.
	/// </summary>
	private static Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage Read(Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage message, ProtoBuf.ProtoReader reader)
	{
		int num;
		while ((num = reader.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (message == null)
					{
						object obj;
						Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage userSpellbookDodgesListResponseMessage;
						obj = (userSpellbookDodgesListResponseMessage = new Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage());
						global::ProtoBuf.ProtoReader.NoteObject(obj, reader);
						message = userSpellbookDodgesListResponseMessage;
					}
					reader.SkipField();
				}
				else
				{
					if (message == null)
					{
						object obj2;
						Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage userSpellbookDodgesListResponseMessage2;
						obj2 = (userSpellbookDodgesListResponseMessage2 = new Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage());
						global::ProtoBuf.ProtoReader.NoteObject(obj2, reader);
						message = userSpellbookDodgesListResponseMessage2;
					}
					List<Transport.Messages.Common.List.ThreeIntMessage> items;
					List<Transport.Messages.Common.List.ThreeIntMessage> list;
					items = (list = message.Items);
					if (list == null)
					{
						list = new List<Transport.Messages.Common.List.ThreeIntMessage>();
					}
					int fieldNumber;
					// Adjacent field-2 headers are consumed inside the do/while loop. A later,
					// non-adjacent field 2 re-enters this branch and appends to the list already
					// stored on the message.
					fieldNumber = reader.FieldNumber;
					do
					{
						List<Transport.Messages.Common.List.ThreeIntMessage> list4 = list;
						SubItemToken token;
						token = global::ProtoBuf.ProtoReader.StartSubItem(reader);
						Transport.Messages.Common.List.ThreeIntMessage item;
						item = Read((Transport.Messages.Common.List.ThreeIntMessage)null, reader);
						global::ProtoBuf.ProtoReader.EndSubItem(token, reader);
						list4.Add(item);
					}
					while (reader.TryReadFieldHeader(fieldNumber));
					// Items is assigned only when a new list was created. A reused list is already
					// attached to the message, so no assignment is needed.
					items = (((object) items == list) ? null : list);
					if (items != null) message.Items = items;
				}
			}
			else
			{
				if (message == null)
				{
					object obj3;
					Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage userSpellbookDodgesListResponseMessage3;
					obj3 = (userSpellbookDodgesListResponseMessage3 = new Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage());
					global::ProtoBuf.ProtoReader.NoteObject(obj3, reader);
					message = userSpellbookDodgesListResponseMessage3;
				}
				int num2;
				num2 = reader.ReadInt32();
				message.Selector = num2;
			}
		}
		// An empty payload still yields a new, non-null instance.
		if (message == null)
		{
			object obj4;
			Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage userSpellbookDodgesListResponseMessage4;
			obj4 = (userSpellbookDodgesListResponseMessage4 = new Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage());
			global::ProtoBuf.ProtoReader.NoteObject(obj4, reader);
			message = userSpellbookDodgesListResponseMessage4;
		}
		return message;
	}

	/// <summary>
	/// Looks up the exact Type in knownTypes and returns the stored key. Base or derived types are
	/// not matched unless they are keys themselves. The method returns -1 when the type has no
	/// entry.
	/// </summary>
	protected override int GetKeyImpl(global::System.Type message)
	{
		int result;
		if (knownTypes.TryGetValue(message, out result)) return result;
		return -1;
	}
}
#pragma warning restore CS0612, CS0618, CS1570, CS1591, CS1573, CS1712

#pragma warning disable CS0612, CS0618, CS1570, CS1591, CS1573, CS1712
using System.Collections.Generic;
using ProtoBuf;
using ProtoBuf.Meta;

namespace PBSerializator;
public sealed partial class PBSerializator : TypeModel
{
	/// <summary>
	/// Writes the level-up dialog response field by field.
	/// </summary>
	private static void Write(Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage a, ProtoBuf.ProtoWriter b)
	{
		object o;
		o = ((object) a);
		// Only the exact type is accepted. A subclass is rejected rather than written with just
		// these fields, because this method writes no members beyond the ones listed here.
		if (o.GetType() != typeof(Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage), o.GetType());
		int num;
		num = a.Level;
		// Fields 1 to 3 are written even when zero, because these properties are not nullable. The
		// numbers 1 to 12 must match the cases in Read below, or data written by one side lands in
		// the wrong property on the other.
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
		// A negative int32 is sign-extended to 64 bits in a protobuf varint. For example, -1 takes
		// ten bytes while 1 takes one.
		global::ProtoBuf.ProtoWriter.WriteInt32((int)num, b);
		int num2;
		num2 = a.DialogType;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, b);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)num2, b);
		int num3;
		num3 = a.SelectedClass;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)num3, b);
		// Attribute gains 4 to 10 are written only when they have a value. An absent field leaves
		// the property untouched on read, so null survives a round trip into a new object, and an
		// explicit 0 comes back as 0, not null.
		int? nullable = a.DStrength;
		if (nullable.HasValue)
		{
			int num4 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num4, b);
		}
		nullable = a.DDexterity;
		if (nullable.HasValue)
		{
			int num5 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num5, b);
		}
		nullable = a.DConstitution;
		if (nullable.HasValue)
		{
			int num6 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num6, b);
		}
		nullable = a.DIntelligence;
		if (nullable.HasValue)
		{
			int num7 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(7, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num7, b);
		}
		nullable = a.DWisdom;
		if (nullable.HasValue)
		{
			int num8 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(8, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num8, b);
		}
		nullable = a.DLuck;
		if (nullable.HasValue)
		{
			int num9 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(9, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num9, b);
		}
		nullable = a.DReaction;
		if (nullable.HasValue)
		{
			int num10 = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(10, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num10, b);
		}
		List<Transport.Messages.Common.User.UserMasteryMessage> list;
		list = a.ForceMasteries;
		// A null list and an empty list both produce no bytes. On read, both leave the property as
		// it was.
		if (list != null)
		{
			using (List<Transport.Messages.Common.User.UserMasteryMessage>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Transport.Messages.Common.User.UserMasteryMessage userMasteryMessage;
					userMasteryMessage = enumerator.Current;
					// Each mastery is its own field-11 entry with a length-prefixed body, not a
					// packed block. EndSubItem completes the prefix, so the header, StartSubItem,
					// Write and EndSubItem calls must stay in this order.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(11, global::ProtoBuf.WireType.String, b);
					SubItemToken token;
					token = global::ProtoBuf.ProtoWriter.StartSubItem(userMasteryMessage, (ProtoWriter) b);
					Write(userMasteryMessage, b);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
				}
			}
		}
		List<Transport.Messages.Common.User.UserMasteryMessage> list2;
		list2 = a.SelectableMasteries;
		if (list2 != null)
		{
			using (List<Transport.Messages.Common.User.UserMasteryMessage>.Enumerator enumerator = list2.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Transport.Messages.Common.User.UserMasteryMessage userMasteryMessage;
					userMasteryMessage = enumerator.Current;
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(12, global::ProtoBuf.WireType.String, b);
					SubItemToken token2;
					token2 = global::ProtoBuf.ProtoWriter.StartSubItem(userMasteryMessage, (ProtoWriter) b);
					Write(userMasteryMessage, b);
					global::ProtoBuf.ProtoWriter.EndSubItem(token2, b);
				}
			}
		}
	}

	/// <summary>
	/// Fills a when it is given, otherwise creates the instance when the first field arrives.
	/// Scalar fields overwrite, and list fields append.
	/// </summary>
	private static Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage Read(Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage a, ProtoBuf.ProtoReader b)
	{
		int num;
		// ReadFieldHeader returns 0 at the end of the current stream or sub-item, which ends the
		// loop. Fields are accepted in any order.
		while ((num = b.ReadFieldHeader()) > 0)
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
															// Unknown field numbers are skipped, not rejected,
															// so extra fields from a newer sender do not break
															// reading. The instance is still created first, so a
															// payload of only unknown fields still gives an
															// object.
															if (a == null)
															{
																object obj;
																Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage;
																obj = (userLevelUpGetDialogResponseMessage = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
																// The new instance is registered with the reader
																// through NoteObject before any of its fields are
																// applied. Keep creation ahead of the field read.
																global::ProtoBuf.ProtoReader.NoteObject(obj, b);
																a = userLevelUpGetDialogResponseMessage;
															}
															b.SkipField();
														}
														else
														{
															if (a == null)
															{
																object obj2;
																Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage2;
																obj2 = (userLevelUpGetDialogResponseMessage2 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
																global::ProtoBuf.ProtoReader.NoteObject(obj2, b);
																a = userLevelUpGetDialogResponseMessage2;
															}
															List<Transport.Messages.Common.User.UserMasteryMessage> selectableMasteries;
															List<Transport.Messages.Common.User.UserMasteryMessage> list;
															selectableMasteries = (list = a.SelectableMasteries);
															if (list == null)
															{
																list = new List<Transport.Messages.Common.User.UserMasteryMessage>();
															}
															int fieldNumber;
															fieldNumber = b.FieldNumber;
															// Consumes every consecutive field-12 entry in one
															// pass. TryReadFieldHeader advances only when the
															// next header has this same number; any other field
															// goes back to the outer loop.
															do
															{
																List<Transport.Messages.Common.User.UserMasteryMessage> list4 = list;
																SubItemToken token;
																token = global::ProtoBuf.ProtoReader.StartSubItem(b);
																Transport.Messages.Common.User.UserMasteryMessage item;
																// Each element is read into a new instance because
																// the target is null. It is never merged into an
																// existing element.
																item = Read((Transport.Messages.Common.User.UserMasteryMessage)null, b);
																global::ProtoBuf.ProtoReader.EndSubItem(token, b);
																list4.Add(item);
															}
															while (b.TryReadFieldHeader(fieldNumber));
															// The list is assigned only when it was created
															// here. If the property already held a list, the
															// items were appended to it in place. So reading
															// into an object that already has masteries adds to
															// them, and a later field-12 run in the same stream
															// appends to this list.
															selectableMasteries = (((object) selectableMasteries == list) ? null : list);
															if (selectableMasteries != null) a.SelectableMasteries = selectableMasteries;
														}
													}
													else
													{
														if (a == null)
														{
															object obj3;
															Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage3;
															obj3 = (userLevelUpGetDialogResponseMessage3 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
															global::ProtoBuf.ProtoReader.NoteObject(obj3, b);
															a = userLevelUpGetDialogResponseMessage3;
														}
														List<Transport.Messages.Common.User.UserMasteryMessage> forceMasteries;
														List<Transport.Messages.Common.User.UserMasteryMessage> list5;
														forceMasteries = (list5 = a.ForceMasteries);
														if (list5 == null)
														{
															list5 = new List<Transport.Messages.Common.User.UserMasteryMessage>();
														}
														int fieldNumber2;
														fieldNumber2 = b.FieldNumber;
														do
														{
															List<Transport.Messages.Common.User.UserMasteryMessage> list8 = list5;
															SubItemToken token2;
															token2 = global::ProtoBuf.ProtoReader.StartSubItem(b);
															Transport.Messages.Common.User.UserMasteryMessage item2;
															item2 = Read((Transport.Messages.Common.User.UserMasteryMessage)null, b);
															global::ProtoBuf.ProtoReader.EndSubItem(token2, b);
															list8.Add(item2);
														}
														while (b.TryReadFieldHeader(fieldNumber2));
														// As with field 12, ForceMasteries is reassigned
														// only for a newly created list. An existing list
														// grows in place.
														forceMasteries = (((object) forceMasteries == list5) ? null : list5);
														if (forceMasteries != null) a.ForceMasteries = forceMasteries;
													}
												}
												else
												{
													if (a == null)
													{
														object obj4;
														Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage4;
														obj4 = (userLevelUpGetDialogResponseMessage4 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
														global::ProtoBuf.ProtoReader.NoteObject(obj4, b);
														a = userLevelUpGetDialogResponseMessage4;
													}
													int? num11;
													// A field present on the wire makes HasValue true
													// even when the value is 0.
													num11 = b.ReadInt32();
													a.DReaction = num11;
												}
											}
											else
											{
												if (a == null)
												{
													object obj5;
													Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage5;
													obj5 = (userLevelUpGetDialogResponseMessage5 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
													global::ProtoBuf.ProtoReader.NoteObject(obj5, b);
													a = userLevelUpGetDialogResponseMessage5;
												}
												int? num12;
												num12 = b.ReadInt32();
												a.DLuck = num12;
											}
										}
										else
										{
											if (a == null)
											{
												object obj6;
												Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage6;
												obj6 = (userLevelUpGetDialogResponseMessage6 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
												global::ProtoBuf.ProtoReader.NoteObject(obj6, b);
												a = userLevelUpGetDialogResponseMessage6;
											}
											int? num13;
											num13 = b.ReadInt32();
											a.DWisdom = num13;
										}
									}
									else
									{
										if (a == null)
										{
											object obj7;
											Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage7;
											obj7 = (userLevelUpGetDialogResponseMessage7 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
											global::ProtoBuf.ProtoReader.NoteObject(obj7, b);
											a = userLevelUpGetDialogResponseMessage7;
										}
										int? num14;
										num14 = b.ReadInt32();
										a.DIntelligence = num14;
									}
								}
								else
								{
									if (a == null)
									{
										object obj8;
										Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage8;
										obj8 = (userLevelUpGetDialogResponseMessage8 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
										global::ProtoBuf.ProtoReader.NoteObject(obj8, b);
										a = userLevelUpGetDialogResponseMessage8;
									}
									int? num15;
									num15 = b.ReadInt32();
									a.DConstitution = num15;
								}
							}
							else
							{
								if (a == null)
								{
									object obj9;
									Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage9;
									obj9 = (userLevelUpGetDialogResponseMessage9 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
									global::ProtoBuf.ProtoReader.NoteObject(obj9, b);
									a = userLevelUpGetDialogResponseMessage9;
								}
								int? num16;
								num16 = b.ReadInt32();
								a.DDexterity = num16;
							}
						}
						else
						{
							if (a == null)
							{
								object obj10;
								Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage10;
								obj10 = (userLevelUpGetDialogResponseMessage10 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
								global::ProtoBuf.ProtoReader.NoteObject(obj10, b);
								a = userLevelUpGetDialogResponseMessage10;
							}
							int? num17;
							num17 = b.ReadInt32();
							a.DStrength = num17;
						}
					}
					else
					{
						if (a == null)
						{
							object obj11;
							Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage11;
							obj11 = (userLevelUpGetDialogResponseMessage11 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
							global::ProtoBuf.ProtoReader.NoteObject(obj11, b);
							a = userLevelUpGetDialogResponseMessage11;
						}
						int num18;
						num18 = b.ReadInt32();
						a.SelectedClass = num18;
					}
				}
				else
				{
					if (a == null)
					{
						object obj12;
						Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage12;
						obj12 = (userLevelUpGetDialogResponseMessage12 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
						global::ProtoBuf.ProtoReader.NoteObject(obj12, b);
						a = userLevelUpGetDialogResponseMessage12;
					}
					int num19;
					num19 = b.ReadInt32();
					a.DialogType = num19;
				}
			}
			else
			{
				if (a == null)
				{
					object obj13;
					Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage13;
					obj13 = (userLevelUpGetDialogResponseMessage13 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
					global::ProtoBuf.ProtoReader.NoteObject(obj13, b);
					a = userLevelUpGetDialogResponseMessage13;
				}
				int num20;
				// If a scalar field appears more than once, each read overwrites the previous one,
				// so the last value wins.
				num20 = b.ReadInt32();
				a.Level = num20;
			}
		}
		// An empty stream or sub-item still yields a new instance, so this method never returns
		// null.
		if (a == null)
		{
			object obj14;
			Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage userLevelUpGetDialogResponseMessage14;
			obj14 = (userLevelUpGetDialogResponseMessage14 = new Transport.Messages.Responses.User.UserLevelUpGetDialogResponseMessage());
			global::ProtoBuf.ProtoReader.NoteObject(obj14, b);
			a = userLevelUpGetDialogResponseMessage14;
		}
		return a;
	}
	private static void Write(Transport.Messages.Responses.User.UserPanelResponceMessage a, ProtoBuf.ProtoWriter b)
	{
		object o;
		o = ((object) a);
		if (o.GetType() != typeof(Transport.Messages.Responses.User.UserPanelResponceMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.User.UserPanelResponceMessage), o.GetType());
		string login;
		login = a.Login;
		// Null strings are omitted. An empty string is still written, with zero length, and reads
		// back as an empty string rather than null.
		if (login != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString((string)login, b);
		}
		string avatar;
		avatar = a.Avatar;
		if (avatar != null)
		{
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
			global::ProtoBuf.ProtoWriter.WriteString((string)avatar, b);
		}
		int? nullable = a.Level;
		if (nullable.HasValue)
		{
			int num;
			num = nullable.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt32((int)num, b);
		}
		// Exp and NextLevelExp are written as 64-bit varints, and the reader uses ReadInt64 for
		// fields 4 and 5 to match.
		long? nullable2 = a.Exp;
		if (nullable2 != null)
		{
			long num2;
			num2 = nullable2.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt64((long)num2, b);
		}
		nullable2 = a.NextLevelExp;
		if (nullable2 != null)
		{
			long num3;
			num3 = nullable2.GetValueOrDefault();
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, b);
			global::ProtoBuf.ProtoWriter.WriteInt64((long)num3, b);
		}
		Transport.Messages.Common.User.UserCashMessage cash;
		cash = a.Cash;
		if (cash != null)
		{
			// Cash is written as a length-prefixed sub-message under field 6 only when it is not
			// null.
			global::ProtoBuf.ProtoWriter.WriteFieldHeader(6, global::ProtoBuf.WireType.String, b);
			SubItemToken token;
			token = global::ProtoBuf.ProtoWriter.StartSubItem(cash, (ProtoWriter) b);
			Write(cash, b);
			global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
		}
	}

	private static Transport.Messages.Responses.User.UserPanelResponceMessage Read(Transport.Messages.Responses.User.UserPanelResponceMessage a, ProtoBuf.ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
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
									if (a == null)
									{
										object obj;
										Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage;
										obj = (userPanelResponceMessage = new Transport.Messages.Responses.User.UserPanelResponceMessage());
										global::ProtoBuf.ProtoReader.NoteObject(obj, b);
										a = userPanelResponceMessage;
									}
									b.SkipField();
								}
								else
								{
									if (a == null)
									{
										object obj2;
										Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage2;
										obj2 = (userPanelResponceMessage2 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
										global::ProtoBuf.ProtoReader.NoteObject(obj2, b);
										a = userPanelResponceMessage2;
									}
									Transport.Messages.Common.User.UserCashMessage cash;
									cash = a.Cash;
									SubItemToken token;
									token = global::ProtoBuf.ProtoReader.StartSubItem(b);
									Transport.Messages.Common.User.UserCashMessage userCashMessage;
									// The current Cash, possibly null, is passed as the read
									// target.
									userCashMessage = Read(cash, b);
									global::ProtoBuf.ProtoReader.EndSubItem(token, b);
									Transport.Messages.Common.User.UserCashMessage userCashMessage2;
									userCashMessage2 = userCashMessage;
									// Cash is reassigned only when the read produced a non-null
									// instance.
									if (userCashMessage2 != null) a.Cash = userCashMessage2;
								}
							}
							else
							{
								if (a == null)
								{
									object obj3;
									Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage3;
									obj3 = (userPanelResponceMessage3 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
									global::ProtoBuf.ProtoReader.NoteObject(obj3, b);
									a = userPanelResponceMessage3;
								}
								long num2;
								num2 = b.ReadInt64();
								a.NextLevelExp = num2;
							}
						}
						else
						{
							if (a == null)
							{
								object obj4;
								Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage4;
								obj4 = (userPanelResponceMessage4 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
								global::ProtoBuf.ProtoReader.NoteObject(obj4, b);
								a = userPanelResponceMessage4;
							}
							long num3;
							num3 = b.ReadInt64();
							a.Exp = num3;
						}
					}
					else
					{
						if (a == null)
						{
							object obj5;
							Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage5;
							obj5 = (userPanelResponceMessage5 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
							global::ProtoBuf.ProtoReader.NoteObject(obj5, b);
							a = userPanelResponceMessage5;
						}
						int? num4;
						num4 = b.ReadInt32();
						a.Level = num4;
					}
				}
				else
				{
					if (a == null)
					{
						object obj6;
						Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage6;
						obj6 = (userPanelResponceMessage6 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
						global::ProtoBuf.ProtoReader.NoteObject(obj6, b);
						a = userPanelResponceMessage6;
					}
					string avatar;
					avatar = b.ReadString();
					if (avatar != null) a.Avatar = avatar;
				}
			}
			else
			{
				if (a == null)
				{
					object obj7;
					Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage7;
					obj7 = (userPanelResponceMessage7 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
					global::ProtoBuf.ProtoReader.NoteObject(obj7, b);
					a = userPanelResponceMessage7;
				}
				string login;
				login = b.ReadString();
				if (login != null) a.Login = login;
			}
		}
		if (a == null)
		{
			object obj8;
			Transport.Messages.Responses.User.UserPanelResponceMessage userPanelResponceMessage8;
			obj8 = (userPanelResponceMessage8 = new Transport.Messages.Responses.User.UserPanelResponceMessage());
			global::ProtoBuf.ProtoReader.NoteObject(obj8, b);
			a = userPanelResponceMessage8;
		}
		return a;
	}
	private static void Write(Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage a, ProtoBuf.ProtoWriter b)
	{
		object o;
		o = ((object) a);
		if (o.GetType() != typeof(Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage), o.GetType());
		// Selector is written unconditionally, including zero.
		int selector;
		selector = a.Selector;
		global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, b);
		global::ProtoBuf.ProtoWriter.WriteInt32((int)selector, b);
		List<Transport.Messages.Common.List.ThreeIntMessage> items;
		items = a.Items;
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
					// One field-2 entry is written per item, each a length-prefixed sub-message.
					// As with masteries, the header, StartSubItem, Write and EndSubItem calls keep
					// this order.
					global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, b);
					SubItemToken token;
					token = global::ProtoBuf.ProtoWriter.StartSubItem(threeIntMessage, (ProtoWriter) b);
					Write(threeIntMessage, b);
					global::ProtoBuf.ProtoWriter.EndSubItem(token, b);
				}
			}
		}
	}

	private static Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage Read(Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage a, ProtoBuf.ProtoReader b)
	{
		int num;
		while ((num = b.ReadFieldHeader()) > 0)
		{
			if (num != 1)
			{
				if (num != 2)
				{
					if (a == null)
					{
						object obj;
						Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage userSpellbookDodgesListResponseMessage;
						obj = (userSpellbookDodgesListResponseMessage = new Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage());
						global::ProtoBuf.ProtoReader.NoteObject(obj, b);
						a = userSpellbookDodgesListResponseMessage;
					}
					b.SkipField();
				}
				else
				{
					if (a == null)
					{
						object obj2;
						Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage userSpellbookDodgesListResponseMessage2;
						obj2 = (userSpellbookDodgesListResponseMessage2 = new Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage());
						global::ProtoBuf.ProtoReader.NoteObject(obj2, b);
						a = userSpellbookDodgesListResponseMessage2;
					}
					List<Transport.Messages.Common.List.ThreeIntMessage> items;
					List<Transport.Messages.Common.List.ThreeIntMessage> list;
					items = (list = a.Items);
					if (list == null)
					{
						list = new List<Transport.Messages.Common.List.ThreeIntMessage>();
					}
					int fieldNumber;
					fieldNumber = b.FieldNumber;
					do
					{
						List<Transport.Messages.Common.List.ThreeIntMessage> list4 = list;
						SubItemToken token;
						token = global::ProtoBuf.ProtoReader.StartSubItem(b);
						Transport.Messages.Common.List.ThreeIntMessage item;
						// Every item is read into a new ThreeIntMessage and appended in wire
						// order.
						item = Read((Transport.Messages.Common.List.ThreeIntMessage)null, b);
						global::ProtoBuf.ProtoReader.EndSubItem(token, b);
						list4.Add(item);
					}
					while (b.TryReadFieldHeader(fieldNumber));
					// Items is set only when the list was created here. An existing Items list is
					// appended to, not replaced.
					items = (((object) items == list) ? null : list);
					if (items != null) a.Items = items;
				}
			}
			else
			{
				if (a == null)
				{
					object obj3;
					Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage userSpellbookDodgesListResponseMessage3;
					obj3 = (userSpellbookDodgesListResponseMessage3 = new Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage());
					global::ProtoBuf.ProtoReader.NoteObject(obj3, b);
					a = userSpellbookDodgesListResponseMessage3;
				}
				int num2;
				num2 = b.ReadInt32();
				a.Selector = num2;
			}
		}
		if (a == null)
		{
			object obj4;
			Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage userSpellbookDodgesListResponseMessage4;
			obj4 = (userSpellbookDodgesListResponseMessage4 = new Transport.Messages.Responses.User.UserSpellbookDodgesListResponseMessage());
			global::ProtoBuf.ProtoReader.NoteObject(obj4, b);
			a = userSpellbookDodgesListResponseMessage4;
		}
		return a;
	}

	/// <summary>
	/// Types absent from knownTypes get -1.
	/// </summary>
	protected override int GetKeyImpl(global::System.Type a)
	{
		int result;
		if (knownTypes.TryGetValue(a, out result)) return result;
		return -1;
	}
}
#pragma warning restore CS0612, CS0618, CS1570, CS1591, CS1573, CS1712

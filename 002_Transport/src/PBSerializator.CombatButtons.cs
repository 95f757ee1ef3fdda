/*
 * Converts combat button and combat info response messages to and from the protobuf wire format,
 * with one Write and one Read overload for each message type. Each Write checks that the object is
 * exactly the expected type and then emits its fields in ascending field-number order. Required
 * ints and bools are always written, while nullable values and null strings are left out. Each
 * Read loops over field headers until the reader reports the end, creates the instance on first
 * need, registers it with the reader, skips unknown numbers and always returns a non-null object.
 * UpdateButtonsResponseMessage nests its buttons as sub-items, calling the UpdateButtonMessage
 * overloads between StartSubItem and EndSubItem.
 */
using System.Collections.Generic;
using Transport.Messages.Responses.Combat;
using Transport.Messages.Responses.Combat.Buttons;

namespace PBSerializator;
public sealed partial class PBSerializator : ProtoBuf.Meta.TypeModel
{
	/// <summary>
	/// Writes the button list as repeated field 1, and each element is a length-delimited
	/// sub-message. A null list and an empty list both produce no bytes, so a reader cannot tell
	/// them apart and gets back an instance with whatever Buttons its constructor sets.
	/// </summary>
	private static void Write(UpdateButtonsResponseMessage message, ProtoBuf.ProtoWriter writer)
	{
		// The check requires the exact runtime type, so a derived class is rejected rather than
		// written with only the base fields. The message must be non-null, because calling GetType
		// on null throws before any output.
		if (message.GetType() != typeof(UpdateButtonsResponseMessage))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UpdateButtonsResponseMessage), message.GetType());
		}
		List<UpdateButtonMessage> buttons = message.Buttons;
		if (buttons != null)
		{
			List<Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage> list = buttons;
			// Elements are written in list order, and Read appends them in that same order. A null
			// element would fail the type check in the per-button Write, because GetType is called
			// on it.
			using (List<Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage>.Enumerator enumerator = list.GetEnumerator())
			{
				while (enumerator.MoveNext())
				{
					Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage current = enumerator.Current;
					// The header combines field 1 with wire type String (2) as (1 << 3) | 2 =
					// 0x0A. String is the length-delimited wire type, which is how protobuf
					// carries embedded messages.
					ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.String, writer);
					// The token from StartSubItem must be passed to EndSubItem after the nested
					// fields are written, so that the writer can place the sub-message's length.
					// Writing anything else for this message between the two calls would end up
					// inside the button's bytes.
					ProtoBuf.SubItemToken token = ProtoBuf.ProtoWriter.StartSubItem(current, writer);
					Write(current, writer);
					ProtoBuf.ProtoWriter.EndSubItem(token, writer);
				}
			}
		}
	}

	/// <summary>
	/// Rebuilds the response from the current reader position. When message is non-null, decoded
	/// buttons are added to its existing list instead of replacing it. When message is null, an
	/// instance is created the first time one is needed.
	/// </summary>
	private static UpdateButtonsResponseMessage Read(UpdateButtonsResponseMessage message, ProtoBuf.ProtoReader reader)
	{
		int field;
		// ReadFieldHeader returns 0 at the end of the current message or sub-item, which ends the
		// loop.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			// Any field number other than 1 is consumed with SkipField and ignored. The instance
			// is still created first, so a payload that holds only unknown fields yields an empty
			// message rather than null.
			if (field != 1)
			{
				if (message == null)
				{
					UpdateButtonsResponseMessage created = new UpdateButtonsResponseMessage();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				reader.SkipField();
				continue;
			}
			if (message == null)
			{
				UpdateButtonsResponseMessage created = new UpdateButtonsResponseMessage();
				ProtoBuf.ProtoReader.NoteObject(created, reader);
				message = created;
			}
			// An existing list is reused, so decoding into a populated message appends to it. A
			// new list is made only when Buttons is null.
			List<Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage> buttons = message.Buttons;
			List<Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage> original = buttons;
			if (buttons == null)
			{
				buttons = new List<Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage>();
			}
			// The field number is saved so that TryReadFieldHeader can consume following headers
			// with the same number. A run of consecutive buttons is therefore read in one pass of
			// this do-while loop.
			int fieldNumber = reader.FieldNumber;
			do
			{
				List<Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage> list = buttons;
				// Each element is length-delimited. StartSubItem limits the reader to that
				// element's bytes, so the nested Read stops at the element's end instead of
				// reading into the next field.
				ProtoBuf.SubItemToken token = ProtoBuf.ProtoReader.StartSubItem(reader);
				// Passing null makes the per-button Read create a fresh instance for each element,
				// so elements never share an object.
				Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage item = Read((Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage)null, reader);
				ProtoBuf.ProtoReader.EndSubItem(token, reader);
				list.Add(item);
			}
			while (reader.TryReadFieldHeader(fieldNumber));
			// Buttons is assigned only when a new list was created here. An existing list has
			// already been filled in place, so assigning it again would be a no-op.
			List<Transport.Messages.Responses.Combat.Buttons.UpdateButtonMessage> assigned = (original == buttons) ? null : buttons;
			if (assigned != null)
			{
				message.Buttons = assigned;
			}
		}
		// An input with no fields at all, such as a zero-length sub-item, still produces a new,
		// registered instance rather than null.
		if (message == null)
		{
			UpdateButtonsResponseMessage created = new UpdateButtonsResponseMessage();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// Writes the button state. Fields 1 (Id) and 2 (RefreshType) are always emitted, even when
	/// they are 0. Fields 3 to 15 are emitted only when they hold a value, so a null nullable and a
	/// missing field mean the same thing on the wire.
	/// </summary>
	private static void Write(UpdateButtonMessage message, ProtoBuf.ProtoWriter writer)
	{
		if (message.GetType() != typeof(UpdateButtonMessage))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UpdateButtonMessage), message.GetType());
		}
		// WriteInt32 encodes a negative value as a ten-byte varint, while a small non-negative Id
		// such as 5 takes one byte after its header byte 0x08.
		int id = message.Id;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		int refreshType = message.RefreshType;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(refreshType, writer);
		// The local named phase is reused for every optional int below, so after this point it
		// holds whichever property is currently being written. Each value is written only when
		// HasValue is true.
		int? phase = message.Phase;
		if (phase.HasValue)
		{
			int phaseValue = phase.GetValueOrDefault();
			// Field 3 with wire type Variant (0) gives the header byte (3 << 3) | 0 = 0x18.
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(phaseValue, writer);
		}
		phase = message.Target;
		if (phase.HasValue)
		{
			int targetValue = phase.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(targetValue, writer);
		}
		phase = message.TargetCondition;
		if (phase.HasValue)
		{
			int targetConditionValue = phase.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(targetConditionValue, writer);
		}
		phase = message.StaminaCost;
		if (phase.HasValue)
		{
			int staminaCostValue = phase.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(staminaCostValue, writer);
		}
		phase = message.ExpowerCost;
		if (phase.HasValue)
		{
			int expowerCostValue = phase.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(expowerCostValue, writer);
		}
		phase = message.Count;
		if (phase.HasValue)
		{
			int countValue = phase.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(countValue, writer);
		}
		phase = message.Recharge;
		if (phase.HasValue)
		{
			int rechargeValue = phase.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(9, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(rechargeValue, writer);
		}
		// The local canActivate is reused for the Enabled flag further down. Booleans are written
		// as varints, where true is 1 and false is 0.
		bool? canActivate = message.CanActivate;
		if (canActivate.HasValue)
		{
			bool canActivateValue = canActivate.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(10, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(canActivateValue, writer);
		}
		phase = message.Turn;
		if (phase.HasValue)
		{
			int turnValue = phase.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(11, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(turnValue, writer);
		}
		canActivate = message.Enabled;
		if (canActivate.HasValue)
		{
			bool enabledValue = canActivate.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(12, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(enabledValue, writer);
		}
		// A null DisableCause writes nothing, while an empty string is still written as field 13
		// with length 0. Its header byte is (13 << 3) | 2 = 0x6A.
		string disableCause = message.DisableCause;
		if (disableCause != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(13, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(disableCause, writer);
		}
		phase = message.Unity3DcombatIconAtlasId;
		if (phase.HasValue)
		{
			int atlasIdValue = phase.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(14, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(atlasIdValue, writer);
		}
		// Field 15 is the highest number written here. Its header byte is (15 << 3) | 0 = 0x78,
		// and numbers above 15 would need a two-byte header.
		phase = message.Unity3DDescriptionId;
		if (phase.HasValue)
		{
			int descriptionIdValue = phase.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(15, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(descriptionIdValue, writer);
		}
	}

	/// <summary>
	/// Decodes one button. The nested comparisons route each field number from 1 to 15 to its
	/// property, and any other number is skipped. Fields can arrive in any order. A repeated number
	/// overwrites the earlier value, so the last one wins. Properties whose fields are absent keep
	/// the values the instance already has.
	/// </summary>
	private static UpdateButtonMessage Read(UpdateButtonMessage message, ProtoBuf.ProtoReader reader)
	{
		int field;
		// When this Read runs inside a sub-item started by the list Read, the loop ends at the
		// button's length boundary rather than at the end of the stream.
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			int intValue;
			if (field != 1)
			{
				if (field != 2)
				{
					int? phase;
					if (field != 3)
					{
						int? target;
						if (field != 4)
						{
							if (field != 5)
							{
								int? expowerCost;
								if (field != 6)
								{
									if (field != 7)
									{
										int? recharge;
										if (field != 8)
										{
											if (field != 9)
											{
												bool? canActivate;
												if (field != 10)
												{
													int? turn;
													if (field != 11)
													{
														bool? enabled;
														if (field != 12)
														{
															if (field != 13)
															{
																int? unity3DcombatIconAtlasId;
																if (field != 14)
																{
																	int? unity3DDescriptionId;
																	if (field != 15)
																	{
																		// Unknown field numbers, including any above 15,
																		// land here. The field is consumed so that the next
																		// header lines up correctly.
																		if (message == null)
																		{
																			UpdateButtonMessage created = new UpdateButtonMessage();
																			ProtoBuf.ProtoReader.NoteObject(created, reader);
																			message = created;
																		}
																		reader.SkipField();
																	}
																	else
																	{
																		if (message == null)
																		{
																			UpdateButtonMessage created = new UpdateButtonMessage();
																			ProtoBuf.ProtoReader.NoteObject(created, reader);
																			message = created;
																		}
																		// A present field always becomes a non-null
																		// nullable. Null results only from the field being
																		// absent, matching Write, which leaves nulls out.
																		unity3DDescriptionId = new int?(reader.ReadInt32());
																		message.Unity3DDescriptionId = unity3DDescriptionId;
																	}
																}
																else
																{
																	if (message == null)
																	{
																		UpdateButtonMessage created = new UpdateButtonMessage();
																		ProtoBuf.ProtoReader.NoteObject(created, reader);
																		message = created;
																	}
																	unity3DcombatIconAtlasId = new int?(reader.ReadInt32());
																	message.Unity3DcombatIconAtlasId = unity3DcombatIconAtlasId;
																}
															}
															else
															{
																if (message == null)
																{
																	UpdateButtonMessage created = new UpdateButtonMessage();
																	ProtoBuf.ProtoReader.NoteObject(created, reader);
																	message = created;
																}
																// DisableCause is assigned only when the read
																// produced a non-null string, so an existing value
																// is never replaced with null.
																string text = reader.ReadString();
																if (text != null)
																{
																	message.DisableCause = text;
																}
															}
														}
														else
														{
															if (message == null)
															{
																UpdateButtonMessage created = new UpdateButtonMessage();
																ProtoBuf.ProtoReader.NoteObject(created, reader);
																message = created;
															}
															enabled = new bool?(reader.ReadBoolean());
															message.Enabled = enabled;
														}
													}
													else
													{
														if (message == null)
														{
															UpdateButtonMessage created = new UpdateButtonMessage();
															ProtoBuf.ProtoReader.NoteObject(created, reader);
															message = created;
														}
														turn = new int?(reader.ReadInt32());
														message.Turn = turn;
													}
												}
												else
												{
													if (message == null)
													{
														UpdateButtonMessage created = new UpdateButtonMessage();
														ProtoBuf.ProtoReader.NoteObject(created, reader);
														message = created;
													}
													canActivate = new bool?(reader.ReadBoolean());
													message.CanActivate = canActivate;
												}
											}
											else
											{
												if (message == null)
												{
													UpdateButtonMessage created = new UpdateButtonMessage();
													ProtoBuf.ProtoReader.NoteObject(created, reader);
													message = created;
												}
												// Both this branch and the one for field 8 use the
												// local recharge. Here it holds Recharge, while in
												// the field 8 branch it holds Count.
												recharge = new int?(reader.ReadInt32());
												message.Recharge = recharge;
											}
										}
										else
										{
											if (message == null)
											{
												UpdateButtonMessage created = new UpdateButtonMessage();
												ProtoBuf.ProtoReader.NoteObject(created, reader);
												message = created;
											}
											recharge = new int?(reader.ReadInt32());
											message.Count = recharge;
										}
									}
									else
									{
										if (message == null)
										{
											UpdateButtonMessage created = new UpdateButtonMessage();
											ProtoBuf.ProtoReader.NoteObject(created, reader);
											message = created;
										}
										expowerCost = new int?(reader.ReadInt32());
										message.ExpowerCost = expowerCost;
									}
								}
								else
								{
									if (message == null)
									{
										UpdateButtonMessage created = new UpdateButtonMessage();
										ProtoBuf.ProtoReader.NoteObject(created, reader);
										message = created;
									}
									// The local expowerCost holds StaminaCost for field 6 and
									// ExpowerCost for field 7. The assignment that follows decides
									// which property receives the value.
									expowerCost = new int?(reader.ReadInt32());
									message.StaminaCost = expowerCost;
								}
							}
							else
							{
								if (message == null)
								{
									UpdateButtonMessage created = new UpdateButtonMessage();
									ProtoBuf.ProtoReader.NoteObject(created, reader);
									message = created;
								}
								target = new int?(reader.ReadInt32());
								message.TargetCondition = target;
							}
						}
						else
						{
							if (message == null)
							{
								UpdateButtonMessage created = new UpdateButtonMessage();
								ProtoBuf.ProtoReader.NoteObject(created, reader);
								message = created;
							}
							target = new int?(reader.ReadInt32());
							message.Target = target;
						}
					}
					else
					{
						if (message == null)
						{
							UpdateButtonMessage created = new UpdateButtonMessage();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							message = created;
						}
						phase = new int?(reader.ReadInt32());
						message.Phase = phase;
					}
				}
				else
				{
					if (message == null)
					{
						UpdateButtonMessage created = new UpdateButtonMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					intValue = reader.ReadInt32();
					message.RefreshType = intValue;
				}
			}
			else
			{
				if (message == null)
				{
					UpdateButtonMessage created = new UpdateButtonMessage();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				intValue = reader.ReadInt32();
				message.Id = intValue;
			}
		}
		// Creates the object when the sub-item was empty, so that the list Read always adds a
		// non-null button.
		if (message == null)
		{
			UpdateButtonMessage created = new UpdateButtonMessage();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// Writes all four fields unconditionally. A default message with 0, 0, 0 and false still
	/// produces four headers and four zero bytes, eight bytes in total.
	/// </summary>
	private static void Write(UseButtonResponseMessage message, ProtoBuf.ProtoWriter writer)
	{
		if (message.GetType() != typeof(UseButtonResponseMessage))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(UseButtonResponseMessage), message.GetType());
		}
		int roundNum = message.RoundNum;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(roundNum, writer);
		int quickButtonType = message.QuickButtonType;
		ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(quickButtonType, writer);
		int buttonId = message.ButtonId;
		ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(buttonId, writer);
		// Field 4 is a bool on the wire, so a reader expecting an int would see 0 or 1.
		bool refreshIndicators = message.RefreshIndicators;
		ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteBoolean(refreshIndicators, writer);
	}

	/// <summary>
	/// Field 1 maps to RoundNum, 2 to QuickButtonType, 3 to ButtonId and 4 to RefreshIndicators.
	/// Because Write always emits all four, a properly written payload sets every property, and a
	/// field missing from the input leaves that property at the instance's current value.
	/// </summary>
	private static UseButtonResponseMessage Read(UseButtonResponseMessage message, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			int intValue;
			if (field != 1)
			{
				if (field != 2)
				{
					if (field != 3)
					{
						if (field != 4)
						{
							if (message == null)
							{
								UseButtonResponseMessage created = new UseButtonResponseMessage();
								ProtoBuf.ProtoReader.NoteObject(created, reader);
								message = created;
							}
							// Skipping unknown numbers lets this reader accept a payload that
							// carries extra fields it does not know.
							reader.SkipField();
						}
						else
						{
							if (message == null)
							{
								UseButtonResponseMessage created = new UseButtonResponseMessage();
								ProtoBuf.ProtoReader.NoteObject(created, reader);
								message = created;
							}
							// ReadBoolean treats the varint as a flag, where 0 is false and 1 is
							// true.
							bool refreshIndicators = reader.ReadBoolean();
							message.RefreshIndicators = refreshIndicators;
						}
					}
					else
					{
						if (message == null)
						{
							UseButtonResponseMessage created = new UseButtonResponseMessage();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							message = created;
						}
						intValue = reader.ReadInt32();
						message.ButtonId = intValue;
					}
				}
				else
				{
					if (message == null)
					{
						UseButtonResponseMessage created = new UseButtonResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					intValue = reader.ReadInt32();
					message.QuickButtonType = intValue;
				}
			}
			else
			{
				if (message == null)
				{
					UseButtonResponseMessage created = new UseButtonResponseMessage();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				intValue = reader.ReadInt32();
				message.RoundNum = intValue;
			}
		}
		if (message == null)
		{
			UseButtonResponseMessage created = new UseButtonResponseMessage();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// Value is always written as field 1. Error is written as field 2 only when it is non-null, so
	/// a success response with no error is just the header byte 0x08 and the value's varint.
	/// </summary>
	private static void Write(BuyExpowerResponseMessage message, ProtoBuf.ProtoWriter writer)
	{
		if (message.GetType() != typeof(BuyExpowerResponseMessage))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(BuyExpowerResponseMessage), message.GetType());
		}
		int value = message.Value;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(value, writer);
		string error = message.Error;
		if (error != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(error, writer);
		}
	}

	/// <summary>
	/// A missing field 2 leaves Error as the instance holds it. When a caller passes in an existing
	/// message, an earlier Error survives a payload that omits it.
	/// </summary>
	private static BuyExpowerResponseMessage Read(BuyExpowerResponseMessage message, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			if (field != 1)
			{
				if (field != 2)
				{
					if (message == null)
					{
						BuyExpowerResponseMessage created = new BuyExpowerResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					reader.SkipField();
				}
				else
				{
					if (message == null)
					{
						BuyExpowerResponseMessage created = new BuyExpowerResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					// As in the other Reads, Error is assigned only for a non-null string.
					string text = reader.ReadString();
					if (text != null)
					{
						message.Error = text;
					}
				}
			}
			else
			{
				if (message == null)
				{
					BuyExpowerResponseMessage created = new BuyExpowerResponseMessage();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				int value = reader.ReadInt32();
				message.Value = value;
			}
		}
		if (message == null)
		{
			BuyExpowerResponseMessage created = new BuyExpowerResponseMessage();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}

	/// <summary>
	/// Id is always written as field 1. The two strings (Desc and Time), the three optional ints
	/// (FighterCount, MinLevel and MaxLevel) and the two optional flags (WithoutArts and
	/// WithoutEnchantments) are written only when present, in ascending field order from 2 to 8.
	/// </summary>
	private static void Write(CombatInfoResponseMessage message, ProtoBuf.ProtoWriter writer)
	{
		if (message.GetType() != typeof(CombatInfoResponseMessage))
		{
			ProtoBuf.Meta.TypeModel.ThrowUnexpectedSubtype(typeof(CombatInfoResponseMessage), message.GetType());
		}
		int id = message.Id;
		ProtoBuf.ProtoWriter.WriteFieldHeader(1, ProtoBuf.WireType.Variant, writer);
		ProtoBuf.ProtoWriter.WriteInt32(id, writer);
		string desc = message.Desc;
		if (desc != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(2, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(desc, writer);
		}
		// The local fighterCount is reused for MinLevel and MaxLevel, and withoutArts is reused
		// for WithoutEnchantments. Each value is written only when HasValue is true.
		int? fighterCount = message.FighterCount;
		if (fighterCount.HasValue)
		{
			int fighterCountValue = fighterCount.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(3, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(fighterCountValue, writer);
		}
		// Time travels as a string with wire type String. Its header byte for field 4 is (4 << 3)
		// | 2 = 0x22, and this code does not parse or check its content.
		string time = message.Time;
		if (time != null)
		{
			ProtoBuf.ProtoWriter.WriteFieldHeader(4, ProtoBuf.WireType.String, writer);
			ProtoBuf.ProtoWriter.WriteString(time, writer);
		}
		fighterCount = message.MinLevel;
		if (fighterCount.HasValue)
		{
			int minLevelValue = fighterCount.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(5, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(minLevelValue, writer);
		}
		fighterCount = message.MaxLevel;
		if (fighterCount.HasValue)
		{
			int maxLevelValue = fighterCount.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(6, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteInt32(maxLevelValue, writer);
		}
		bool? withoutArts = message.WithoutArts;
		if (withoutArts.HasValue)
		{
			bool withoutArtsValue = withoutArts.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(7, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(withoutArtsValue, writer);
		}
		withoutArts = message.WithoutEnchantments;
		if (withoutArts.HasValue)
		{
			bool withoutEnchantmentsValue = withoutArts.GetValueOrDefault();
			ProtoBuf.ProtoWriter.WriteFieldHeader(8, ProtoBuf.WireType.Variant, writer);
			ProtoBuf.ProtoWriter.WriteBoolean(withoutEnchantmentsValue, writer);
		}
	}

	/// <summary>
	/// Mirrors the CombatInfo Write field for field. Strings are assigned only when non-null,
	/// nullable fields become non-null when present, and numbers outside 1 to 8 are skipped.
	/// </summary>
	private static CombatInfoResponseMessage Read(CombatInfoResponseMessage message, ProtoBuf.ProtoReader reader)
	{
		int field;
		while ((field = reader.ReadFieldHeader()) > 0)
		{
			int intValue;
			if (field != 1)
			{
				string text;
				if (field != 2)
				{
					int? number;
					if (field != 3)
					{
						if (field != 4)
						{
							bool? withoutArts;
							if (field != 5)
							{
								if (field != 6)
								{
									if (field != 7)
									{
										if (field != 8)
										{
											if (message == null)
											{
												CombatInfoResponseMessage created = new CombatInfoResponseMessage();
												ProtoBuf.ProtoReader.NoteObject(created, reader);
												message = created;
											}
											reader.SkipField();
										}
										else
										{
											if (message == null)
											{
												CombatInfoResponseMessage created = new CombatInfoResponseMessage();
												ProtoBuf.ProtoReader.NoteObject(created, reader);
												message = created;
											}
											// Field 8 sets WithoutEnchantments even though the
											// local is named withoutArts, because the same local
											// serves both flags.
											withoutArts = new bool?(reader.ReadBoolean());
											message.WithoutEnchantments = withoutArts;
										}
									}
									else
									{
										if (message == null)
										{
											CombatInfoResponseMessage created = new CombatInfoResponseMessage();
											ProtoBuf.ProtoReader.NoteObject(created, reader);
											message = created;
										}
										withoutArts = new bool?(reader.ReadBoolean());
										message.WithoutArts = withoutArts;
									}
								}
								else
								{
									if (message == null)
									{
										CombatInfoResponseMessage created = new CombatInfoResponseMessage();
										ProtoBuf.ProtoReader.NoteObject(created, reader);
										message = created;
									}
									number = new int?(reader.ReadInt32());
									message.MaxLevel = number;
								}
							}
							else
							{
								if (message == null)
								{
									CombatInfoResponseMessage created = new CombatInfoResponseMessage();
									ProtoBuf.ProtoReader.NoteObject(created, reader);
									message = created;
								}
								number = new int?(reader.ReadInt32());
								message.MinLevel = number;
							}
						}
						else
						{
							if (message == null)
							{
								CombatInfoResponseMessage created = new CombatInfoResponseMessage();
								ProtoBuf.ProtoReader.NoteObject(created, reader);
								message = created;
							}
							text = reader.ReadString();
							if (text != null)
							{
								message.Time = text;
							}
						}
					}
					else
					{
						if (message == null)
						{
							CombatInfoResponseMessage created = new CombatInfoResponseMessage();
							ProtoBuf.ProtoReader.NoteObject(created, reader);
							message = created;
						}
						// The local number carries FighterCount here, and MinLevel and MaxLevel in
						// the branches for fields 5 and 6.
						number = new int?(reader.ReadInt32());
						message.FighterCount = number;
					}
				}
				else
				{
					if (message == null)
					{
						CombatInfoResponseMessage created = new CombatInfoResponseMessage();
						ProtoBuf.ProtoReader.NoteObject(created, reader);
						message = created;
					}
					text = reader.ReadString();
					if (text != null)
					{
						message.Desc = text;
					}
				}
			}
			else
			{
				if (message == null)
				{
					CombatInfoResponseMessage created = new CombatInfoResponseMessage();
					ProtoBuf.ProtoReader.NoteObject(created, reader);
					message = created;
				}
				intValue = reader.ReadInt32();
				message.Id = intValue;
			}
		}
		// Ensures a non-null result for empty input, the same as the other Read overloads.
		if (message == null)
		{
			CombatInfoResponseMessage created = new CombatInfoResponseMessage();
			ProtoBuf.ProtoReader.NoteObject(created, reader);
			message = created;
		}
		return message;
	}
}

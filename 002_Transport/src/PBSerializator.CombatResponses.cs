/*
 * Converts combat response messages to and from the protobuf wire format with protobuf-net's
 * ProtoWriter and ProtoReader, through static Write and Read overloads in the partial
 * PBSerializator type model. Each Write checks the exact runtime type, then emits fields in
 * ascending field-number order; nested messages and list elements go through the matching Write
 * overload inside a StartSubItem/EndSubItem pair. Each Read loops over field headers until the
 * current message ends, creates its target object on demand, skips fields it does not know, and
 * collects repeated fields into lists. Both directions must agree on each field number and wire
 * type, including the zigzag encoding chosen for two indicator fields.
 */
#pragma warning disable 1591
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

namespace PBSerializator;
public sealed partial class PBSerializator:TypeModel
{
 /// <summary>
 /// Writes WinnerTeam unconditionally, then one field entry per list element. A null list and an
 /// empty list both produce no bytes, so after a round trip a fresh object has a null list in
 /// either case.
 /// </summary>
 static void Write(global::Transport.Messages.Responses.Combat.CombatResultResponseMessage obj, global::ProtoBuf.ProtoWriter writer)
 {
  // Exact type equality, not "is", so an instance of a derived class goes to
  // ThrowUnexpectedSubtype with the expected and actual types instead of being written with only
  // this type's fields.
  if ( obj.GetType()!=typeof(global::Transport.Messages.Responses.Combat.CombatResultResponseMessage) )
   ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.CombatResultResponseMessage),obj.GetType());
  // WinnerTeam
  {
   var value=obj.WinnerTeam;
   // The header for field 1 with wire type Variant is the single byte 8, that is (1<<3)|0. Because
   // there is no default-value check, a WinnerTeam of 0 is still written. A negative value written
   // as Variant is sign-extended to 64 bits and takes ten bytes.
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(1,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // Participants
  if ( obj.Participants!=null )
  {
   var value=obj.Participants;
   // Precondition: Participants must hold a List<T> at runtime. Any other collection type makes
   // this cast throw InvalidCastException.
   var list=(global::System.Collections.Generic.List<global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage>)value;
   foreach(var item in list)
   {
    // Each element gets its own header for field 2 with the length-delimited wire type (byte
    // 0x12). Three participants therefore give three separate field-2 entries, which Read's
    // do/while loop gathers back into one list.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(2,global::ProtoBuf.WireType.String,writer);
    // StartSubItem and EndSubItem wrap the nested Write so the element becomes a length-prefixed
    // block. The token from StartSubItem must reach the matching EndSubItem after the nested
    // fields are written, and the calls must stay balanced.
    var token=global::ProtoBuf.ProtoWriter.StartSubItem(item,writer);
    Write(item,writer);
    global::ProtoBuf.ProtoWriter.EndSubItem(token,writer);
   }
  }
  // Items
  if ( obj.Items!=null )
  {
   var value=obj.Items;
   var list=(global::System.Collections.Generic.List<global::Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage>)value;
   foreach(var item in list)
   {
    // Field 3 with the length-delimited wire type has header byte 26. The elements are encoded
    // exactly like Participants, just under a different number.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(3,global::ProtoBuf.WireType.String,writer);
    var token=global::ProtoBuf.ProtoWriter.StartSubItem(item,writer);
    Write(item,writer);
    global::ProtoBuf.ProtoWriter.EndSubItem(token,writer);
   }
  }
  // WearWarningInventory
  if ( obj.WearWarningInventory!=null )
  {
   var value=obj.WearWarningInventory;
   var list=(global::System.Collections.Generic.List<global::Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage>)value;
   foreach(var item in list)
   {
    // Field 4 (header byte 34) has the same element type as Items. Only the distinct field number
    // keeps the two lists apart when they are read back.
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(4,global::ProtoBuf.WireType.String,writer);
    var token=global::ProtoBuf.ProtoWriter.StartSubItem(item,writer);
    Write(item,writer);
    global::ProtoBuf.ProtoWriter.EndSubItem(token,writer);
   }
  }
 }
 /// <summary>
 /// If obj is non-null, incoming fields are merged into that instance: scalars are overwritten and
 /// lists are appended to. If obj is null, a new instance is created when the first field arrives,
 /// or at the end if no field arrives.
 /// </summary>
 static global::Transport.Messages.Responses.Combat.CombatResultResponseMessage Read(global::Transport.Messages.Responses.Combat.CombatResultResponseMessage obj, global::ProtoBuf.ProtoReader reader)
 {
  // ReadFieldHeader returns 0 at the end of the current message. For a nested element that end is
  // the boundary set by StartSubItem, so the loop does not run into the parent's bytes.
  int field; while((field=reader.ReadFieldHeader())>0)
   switch(field)
   {
    case 1:
    {
     // Every case repeats this lazy creation, because any field number may be the first on the
     // wire. NoteObject registers the new instance with the reader so reference tracking can refer
     // back to it.
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatResultResponseMessage created=new global::Transport.Messages.Responses.Combat.CombatResultResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadInt32();
      // If field 1 occurs twice, the later value overwrites the earlier one, so the last value on
      // the wire wins.
      obj.WinnerTeam=value;
      break;
     }
    }
    case 2:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatResultResponseMessage created=new global::Transport.Messages.Responses.Combat.CombatResultResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      // An existing list on obj is kept and appended to. A new list is created only when the
      // property is null.
      var list=obj.Participants;
      var original=list;
      if ( list==null ) list=new global::System.Collections.Generic.List<global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage>();
      // Records the field number just read so the loop below keeps consuming consecutive entries
      // of the same repeated field.
      var fieldNumber=reader.FieldNumber;
      do
      {
       var target=list;
       // Passing null makes the nested Read build a fresh participant for every element, so no two
       // list entries share an instance.
       var token=global::ProtoBuf.ProtoReader.StartSubItem(reader); var item=Read((global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage)null,reader);
       global::ProtoBuf.ProtoReader.EndSubItem(token,reader);
       target.Add(item);
      }
      while(reader.TryReadFieldHeader(fieldNumber));
      // The property is set only when this call created the list. A pre-existing list was filled
      // in place and needs no reassignment.
      if ( !ReferenceEquals(original,list) ) obj.Participants=list;
      break;
     }
    }
    case 3:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatResultResponseMessage created=new global::Transport.Messages.Responses.Combat.CombatResultResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var list=obj.Items;
      var original=list;
      if ( list==null ) list=new global::System.Collections.Generic.List<global::Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage>();
      var fieldNumber=reader.FieldNumber;
      do
      {
       var target=list;
       var token=global::ProtoBuf.ProtoReader.StartSubItem(reader); var item=Read((global::Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage)null,reader);
       global::ProtoBuf.ProtoReader.EndSubItem(token,reader);
       target.Add(item);
      }
      while(reader.TryReadFieldHeader(fieldNumber));
      // Same rule as for Participants: Items is reassigned only when it was null on entry.
      if ( !ReferenceEquals(original,list) ) obj.Items=list;
      break;
     }
    }
    case 4:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatResultResponseMessage created=new global::Transport.Messages.Responses.Combat.CombatResultResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var list=obj.WearWarningInventory;
      var original=list;
      if ( list==null ) list=new global::System.Collections.Generic.List<global::Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage>();
      var fieldNumber=reader.FieldNumber;
      do
      {
       var target=list;
       var token=global::ProtoBuf.ProtoReader.StartSubItem(reader); var item=Read((global::Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage)null,reader);
       global::ProtoBuf.ProtoReader.EndSubItem(token,reader);
       target.Add(item);
      }
      while(reader.TryReadFieldHeader(fieldNumber));
      // WearWarningInventory follows the same create-or-append rule, and it stays separate from
      // Items only by field number 4.
      if ( !ReferenceEquals(original,list) ) obj.WearWarningInventory=list;
      break;
     }
    }
    // Unknown field numbers are skipped rather than rejected, so input carrying extra fields still
    // reads. The object is created here too, so such input yields an instance.
    default:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatResultResponseMessage created=new global::Transport.Messages.Responses.Combat.CombatResultResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     reader.SkipField();
     break;
    }
   }
  // Zero-length input enters no loop iteration, and this guard still returns a new, empty
  // instance, so Read never returns null.
  if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatResultResponseMessage created=new global::Transport.Messages.Responses.Combat.CombatResultResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
  return obj;
 }

 /// <summary>
 /// Id, Team and Exp are written as plain varints, Login only when it is non-null, and Cash as a
 /// fixed eight-byte double. Id, Team, Cash and Exp are written even when they are zero.
 /// </summary>
 static void Write(global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage obj, global::ProtoBuf.ProtoWriter writer)
 {
  if ( obj.GetType()!=typeof(global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage) )
   ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage),obj.GetType());
  // Id
  {
   var value=obj.Id;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(1,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // Login
  if ( obj.Login!=null )
  {
   var value=obj.Login;
   
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(2,global::ProtoBuf.WireType.String,writer);
   global::ProtoBuf.ProtoWriter.WriteString(value,writer);
  }
  // Team
  {
   var value=obj.Team;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(3,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // Cash
  {
   var value=obj.Cash;
   // Fixed64 gives header byte 33, that is (4<<3)|1, followed by the eight IEEE-754 bytes of the
   // double. The size is the same for every value, including 0.0.
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(4,global::ProtoBuf.WireType.Fixed64,writer);
   global::ProtoBuf.ProtoWriter.WriteDouble(value,writer);
  }
  // Exp
  {
   var value=obj.Exp;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(5,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
 }
 static global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage Read(global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage obj, global::ProtoBuf.ProtoReader reader)
 {
  int field; while((field=reader.ReadFieldHeader())>0)
   switch(field)
   {
    case 1:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage created=new global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadInt32();
      obj.Id=value;
      break;
     }
    }
    case 2:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage created=new global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadString();
      // A null result leaves any existing Login on a merged object untouched instead of clearing
      // it.
      if ( value!=null ) obj.Login=value;
      break;
     }
    }
    case 3:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage created=new global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadInt32();
      obj.Team=value;
      break;
     }
    }
    case 4:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage created=new global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      // ReadDouble consumes the eight bytes written by WriteDouble. The two sides must agree on
      // Fixed64 for field 4.
      var value=reader.ReadDouble();
      obj.Cash=value;
      break;
     }
    }
    case 5:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage created=new global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadInt32();
      obj.Exp=value;
      break;
     }
    }
    default:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage created=new global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     reader.SkipField();
     break;
    }
   }
  if ( obj==null ) { global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage created=new global::Transport.Messages.Responses.Combat.CombatParticipantResultMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
  return obj;
 }

 /// <summary>
 /// UserId and Status are always written. X, Y and Haunting are nullable and written only when they
 /// hold a value, so on the wire "no value" is expressed by leaving the field out.
 /// </summary>
 static void Write(global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage obj, global::ProtoBuf.ProtoWriter writer)
 {
  if ( obj.GetType()!=typeof(global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage) )
   ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage),obj.GetType());
  // UserId
  {
   var value=obj.UserId;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(1,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // Status
  {
   var value=obj.Status;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(2,global::ProtoBuf.WireType.Variant,writer);
   // A bool is written as a varint 0 or 1, so a false Status still takes two bytes: header 16 and
   // value 0.
   global::ProtoBuf.ProtoWriter.WriteBoolean(value,writer);
  }
  // X
  if ( obj.X!=null )
  {
   var value=obj.X;
   // The value is unwrapped with GetValueOrDefault, and HasValue is checked again before writing.
   // Trace: X = 0 writes header 24 and byte 0, while X = null writes nothing, so the two stay
   // distinguishable.
   var plain=value.GetValueOrDefault();
   if ( value!=null ) {
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(3,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(plain,writer);
  }
  }
  // Y
  if ( obj.Y!=null )
  {
   var value=obj.Y;
   var plain=value.GetValueOrDefault();
   if ( value!=null ) {
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(4,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(plain,writer);
  }
  }
  // Haunting
  if ( obj.Haunting!=null )
  {
   var value=obj.Haunting;
   var plain=value.GetValueOrDefault();
   if ( value!=null ) {
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(5,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteBoolean(plain,writer);
  }
  }
 }
 static global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage Read(global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage obj, global::ProtoBuf.ProtoReader reader)
 {
  int field; while((field=reader.ReadFieldHeader())>0)
   switch(field)
   {
    case 1:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage created=new global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadInt32();
      obj.UserId=value;
      break;
     }
    }
    case 2:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage created=new global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadBoolean();
      obj.Status=value;
      break;
     }
    }
    case 3:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage created=new global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      // The int? cast wraps the value that was present. When field 3 is absent this case never
      // runs, so X keeps its prior value, which is null on a newly created object.
      var value=(int?)reader.ReadInt32();
      obj.X=value;
      break;
     }
    }
    case 4:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage created=new global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=(int?)reader.ReadInt32();
      obj.Y=value;
      break;
     }
    }
    case 5:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage created=new global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      // Haunting is set only when field 5 appears, so false read from the wire and "not sent"
      // remain different states.
      var value=(bool?)reader.ReadBoolean();
      obj.Haunting=value;
      break;
     }
    }
    default:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage created=new global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     reader.SkipField();
     break;
    }
   }
  if ( obj==null ) { global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage created=new global::Transport.Messages.Responses.Combat.ConfirmMoveResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
  return obj;
 }

 /// <summary>
 /// The message has one repeated field: each CharacterIndicatorsMessage is written as its own
 /// length-delimited field-1 entry (header byte 10).
 /// </summary>
 static void Write(global::Transport.Messages.Responses.Combat.IndicatorsResponseMessage obj, global::ProtoBuf.ProtoWriter writer)
 {
  if ( obj.GetType()!=typeof(global::Transport.Messages.Responses.Combat.IndicatorsResponseMessage) )
   ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.IndicatorsResponseMessage),obj.GetType());
  // Indicators
  if ( obj.Indicators!=null )
  {
   var value=obj.Indicators;
   var list=(global::System.Collections.Generic.List<global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage>)value;
   foreach(var item in list)
   {
    global::ProtoBuf.ProtoWriter.WriteFieldHeader(1,global::ProtoBuf.WireType.String,writer);
    var token=global::ProtoBuf.ProtoWriter.StartSubItem(item,writer);
    Write(item,writer);
    global::ProtoBuf.ProtoWriter.EndSubItem(token,writer);
   }
  }
 }
 /// <summary>
 /// Rebuilds the Indicators list from consecutive field-1 entries. The null-creation, append and
 /// reassignment rules are the same as in the combat result reader.
 /// </summary>
 static global::Transport.Messages.Responses.Combat.IndicatorsResponseMessage Read(global::Transport.Messages.Responses.Combat.IndicatorsResponseMessage obj, global::ProtoBuf.ProtoReader reader)
 {
  int field; while((field=reader.ReadFieldHeader())>0)
   switch(field)
   {
    case 1:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.IndicatorsResponseMessage created=new global::Transport.Messages.Responses.Combat.IndicatorsResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var list=obj.Indicators;
      var original=list;
      if ( list==null ) list=new global::System.Collections.Generic.List<global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage>();
      var fieldNumber=reader.FieldNumber;
      do
      {
       var target=list;
       // Each element is read from a fresh object within its own sub-item boundary. A malformed
       // element therefore cannot consume fields that belong to the parent message.
       var token=global::ProtoBuf.ProtoReader.StartSubItem(reader); var item=Read((global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage)null,reader);
       global::ProtoBuf.ProtoReader.EndSubItem(token,reader);
       target.Add(item);
      }
      while(reader.TryReadFieldHeader(fieldNumber));
      // The property is reassigned only when this call created the list, because an existing list
      // was appended to in place.
      if ( !ReferenceEquals(original,list) ) obj.Indicators=list;
      break;
     }
    }
    default:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.IndicatorsResponseMessage created=new global::Transport.Messages.Responses.Combat.IndicatorsResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     reader.SkipField();
     break;
    }
   }
  if ( obj==null ) { global::Transport.Messages.Responses.Combat.IndicatorsResponseMessage created=new global::Transport.Messages.Responses.Combat.IndicatorsResponseMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
  return obj;
 }

 /// <summary>
 /// UserId and CurrentLife use SignedVariant, which is zigzag encoding, while the other counters
 /// use plain Variant. Dead and Decayed are optional and written only when they hold a value.
 /// </summary>
 static void Write(global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage obj, global::ProtoBuf.ProtoWriter writer)
 {
  if ( obj.GetType()!=typeof(global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage) )
   ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage),obj.GetType());
  // UserId
  {
   var value=obj.UserId;
   // Zigzag maps 0→0, -1→1, 1→2 and -5→9, so small negative values take one byte instead of the
   // ten a sign-extended plain varint needs. The bytes are still an ordinary varint, so the reader
   // must be told to undo the zigzag.
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(1,global::ProtoBuf.WireType.SignedVariant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // CurrentLife
  {
   var value=obj.CurrentLife;
   // CurrentLife is zigzag-encoded like UserId, so a value that has dropped below zero stays one
   // byte long for small magnitudes.
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(2,global::ProtoBuf.WireType.SignedVariant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // MaxLife
  {
   var value=obj.MaxLife;
   // From MaxLife onward the encoding is plain Variant, and the reader gives no hint for these
   // fields. Changing either side's encoding for one of them would decode a different number.
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(3,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // CurrentMana
  {
   var value=obj.CurrentMana;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(4,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // MaxMana
  {
   var value=obj.MaxMana;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(5,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // CurrentStamina
  {
   var value=obj.CurrentStamina;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(6,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // MaxStamina
  {
   var value=obj.MaxStamina;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(7,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // CurrentExpower
  {
   var value=obj.CurrentExpower;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(8,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // MaxExpower
  {
   var value=obj.MaxExpower;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(9,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // Dead
  if ( obj.Dead!=null )
  {
   var value=obj.Dead;
   var plain=value.GetValueOrDefault();
   if ( value!=null ) {
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(10,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteBoolean(plain,writer);
  }
  }
  // Decayed
  if ( obj.Decayed!=null )
  {
   var value=obj.Decayed;
   var plain=value.GetValueOrDefault();
   if ( value!=null ) {
   // Field 11 with wire type Variant has header byte 88. Like Dead, Decayed is written only when
   // it has a value.
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(11,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteBoolean(plain,writer);
  }
  }
 }
 static global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage Read(global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage obj, global::ProtoBuf.ProtoReader reader)
 {
  int field; while((field=reader.ReadFieldHeader())>0)
   switch(field)
   {
    case 1:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     // Hint must come before ReadInt32 so the varint is zigzag-decoded. Without it, a CurrentLife
     // of -5 sent as 9 would read back as 9.
     reader.Hint(global::ProtoBuf.WireType.SignedVariant);
     {
      var value=reader.ReadInt32();
      obj.UserId=value;
      break;
     }
    }
    case 2:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     reader.Hint(global::ProtoBuf.WireType.SignedVariant);
     {
      var value=reader.ReadInt32();
      obj.CurrentLife=value;
      break;
     }
    }
    case 3:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      // There is no hint here, which matches the plain Variant the writer uses for MaxLife.
      var value=reader.ReadInt32();
      obj.MaxLife=value;
      break;
     }
    }
    case 4:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadInt32();
      obj.CurrentMana=value;
      break;
     }
    }
    case 5:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadInt32();
      obj.MaxMana=value;
      break;
     }
    }
    case 6:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadInt32();
      obj.CurrentStamina=value;
      break;
     }
    }
    case 7:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadInt32();
      obj.MaxStamina=value;
      break;
     }
    }
    case 8:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadInt32();
      obj.CurrentExpower=value;
      break;
     }
    }
    case 9:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=reader.ReadInt32();
      obj.MaxExpower=value;
      break;
     }
    }
    case 10:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      // Wrapping in bool? marks Dead as present. A newly created object whose input lacks field 10
      // keeps Dead null.
      var value=(bool?)reader.ReadBoolean();
      obj.Dead=value;
      break;
     }
    }
    case 11:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     {
      var value=(bool?)reader.ReadBoolean();
      // Decayed follows the same rule as Dead: it is set only when field 11 is on the wire.
      obj.Decayed=value;
      break;
     }
    }
    default:
    {
     if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
     reader.SkipField();
     break;
    }
   }
  // As in the other readers, input with no fields still produces a non-null instance.
  if ( obj==null ) { global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage created=new global::Transport.Messages.Responses.Combat.CharacterIndicatorsMessage(); global::ProtoBuf.ProtoReader.NoteObject(created,reader); obj=created; }
  return obj;
 }

 /// <summary>
 /// Writes six int32 counters as fields 1 to 6 with plain Variant encoding and no default-value
 /// checks, so zero counts are sent explicitly. Their header bytes are 8, 16, 24, 32, 40 and 48.
 /// </summary>
 static void Write(global::Transport.Messages.Responses.Combat.NewRoundResponseMessage obj, global::ProtoBuf.ProtoWriter writer)
 {
  if ( obj.GetType()!=typeof(global::Transport.Messages.Responses.Combat.NewRoundResponseMessage) )
   ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Responses.Combat.NewRoundResponseMessage),obj.GetType());
  // RoundNum
  {
   var value=obj.RoundNum;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(1,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // Time
  {
   var value=obj.Time;
   // Time uses plain Variant, so a negative Time would be sign-extended to ten bytes on the wire.
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(2,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // RoundType
  {
   var value=obj.RoundType;
   // RoundType is sent as a raw int32. Any meaning of its values is left to the code that builds
   // and consumes the message.
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(3,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // MovementTimeUnits
  {
   var value=obj.MovementTimeUnits;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(4,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // ActionTimeUnits
  {
   var value=obj.ActionTimeUnits;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(5,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
  // MaxTimeUnits
  {
   // MaxTimeUnits is the last field. Written after ActionTimeUnits, it keeps the fields in
   // ascending order, although a protobuf reader that switches on field number does not depend on
   // that order.
   var value=obj.MaxTimeUnits;
   global::ProtoBuf.ProtoWriter.WriteFieldHeader(6,global::ProtoBuf.WireType.Variant,writer);
   global::ProtoBuf.ProtoWriter.WriteInt32(value,writer);
  }
 }
}

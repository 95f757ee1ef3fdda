/*
 * Converts authentication, chat and combat-action request messages to and from the protocol buffer
 * wire format, using protobuf-net's ProtoReader and ProtoWriter through per-type static Write and
 * Read overloads. Each Write checks the exact runtime type, then emits fields in ascending
 * field-number order: it always writes plain int and bool members, and skips reference and
 * nullable members that are null. Each Read loops over field headers until the reader reports the
 * end of the message. It creates the target object on first need, assigns each known field and
 * skips unknown numbers. CastSpellRequestMessage nests CastSpellTargetMessageItem values as
 * length-delimited sub-messages by calling the item's own Write and Read overloads.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using global::System;
using global::System.Collections.Generic;
using global::ProtoBuf.Meta;

namespace PBSerializator;
public sealed partial class PBSerializator : global::ProtoBuf.Meta.TypeModel
{
    #region Implementation of Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage
    /// <summary>
    /// Fills a CreateCharacterRequestMessage from source, or builds a new one when instance is
    /// null, and returns it. The field map is 1 RaceId, 2 Login, 3 Gender, 4 ClassId, 5 GameKey and
    /// 6 DeviceIdentificator. A field that appears twice in the stream is simply assigned twice, so
    /// the last value read wins.
    /// </summary>
    private static global::Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage Read(global::Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        // ReadFieldHeader returns 0 at the end of the current message or sub-message, which ends
        // the loop. Any positive value is a field number, and the switch dispatches on it.
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    // The object is created lazily, inside whichever case runs first. NoteObject
                    // registers the new object with the reader before any field is assigned. Every
                    // case repeats this guard because any field number may arrive first.
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.RaceId = source.ReadInt32();
                    break;
                case 2:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    string login = source.ReadString();
                    // A null result does not overwrite Login, so a value already on a passed-in
                    // instance survives. An empty string is non-null and does replace it.
                    if(login != null) instance.Login = login;
                    break;
                case 3:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // Gender is read as a plain int32 varint with no range check, so any int value
                    // is accepted here.
                    instance.Gender = source.ReadInt32();
                    break;
                case 4:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.ClassId = source.ReadInt32();
                    break;
                case 5:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    string gameKey = source.ReadString();
                    if(gameKey != null) instance.GameKey = gameKey;
                    break;
                case 6:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    string deviceIdentificator = source.ReadString();
                    if(deviceIdentificator != null) instance.DeviceIdentificator = deviceIdentificator;
                    break;
                // Unknown field numbers still force the instance into existence. SkipField then
                // consumes that field's payload according to its wire type, so a sender with extra
                // fields can still be parsed.
                default:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        // This covers an empty payload: the loop never runs, yet a non-null object is still
        // returned. For example, a zero-length sub-message passed with instance null yields a new
        // CreateCharacterRequestMessage whose members are at their defaults.
        if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.CreateCharacterRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    #endregion

    #region Implementation of Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage
    /// <summary>
    /// Writes GetAccountCharactersRequestMessage as two optional strings: GameKey as field 1 and
    /// DeviceIdentificator as field 2. It pairs with the Read overload below, which uses the same
    /// numbers.
    /// </summary>
    private static void Write(global::Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        // Only the exact type is accepted. An instance of a derived type makes
        // ThrowUnexpectedSubtype throw, rather than being written with only the base fields and
        // losing the rest.
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage), ((object)instance).GetType());
        // A null string is omitted entirely, and the matching Read then leaves the property at
        // whatever the object already held. An empty string is not null, so it is written as a
        // header plus a zero length.
        if(instance.GameKey != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(instance.GameKey, dest);
        }
        if(instance.DeviceIdentificator != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(instance.DeviceIdentificator, dest);
        }
    }

    /// <summary>
    /// Reads GetAccountCharactersRequestMessage with the same lazy-creation and skip-unknown
    /// pattern as the other Read overloads. It returns a non-null object even when the stream holds
    /// no fields.
    /// </summary>
    private static global::Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage Read(global::Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    string gameKey = source.ReadString();
                    if(gameKey != null) instance.GameKey = gameKey;
                    break;
                case 2:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    string deviceIdentificator = source.ReadString();
                    if(deviceIdentificator != null) instance.DeviceIdentificator = deviceIdentificator;
                    break;
                default:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.GetAccountCharactersRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    #endregion

    #region Implementation of Transport.Messages.Requests.Authentication.LoginRequestMessage
    /// <summary>
    /// Writes LoginRequestMessage in this order: GameKey (1) and DeviceIdentificator (2) as
    /// optional strings, UserId (3) always, then Debug (4) and Platform (5) only when they have a
    /// value.
    /// </summary>
    private static void Write(global::Transport.Messages.Requests.Authentication.LoginRequestMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Requests.Authentication.LoginRequestMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Requests.Authentication.LoginRequestMessage), ((object)instance).GetType());
        if(instance.GameKey != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(instance.GameKey, dest);
        }
        if(instance.DeviceIdentificator != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(instance.DeviceIdentificator, dest);
        }
        // UserId is a plain int, so it is written even when it is 0. With the standard varint
        // encoding, UserId 0 costs two bytes: the header 0x18, which is field 3 shifted left by 3
        // with wire type 0, followed by 0x00.
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(instance.UserId, dest);
        // Debug is nullable. When it is null nothing is written, and Read leaves the property
        // untouched. That keeps "not sent" distinct from an explicit false, which is written as
        // field 4 with value 0.
        if(instance.Debug != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteBoolean(instance.Debug.Value, dest);
        }
        if(instance.Platform != null)
        {
            // Platform follows the same optional rule as Debug. A negative value written as a
            // plain varint int32 takes ten bytes on the wire.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(5, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(instance.Platform.Value, dest);
        }
    }

    /// <summary>
    /// Reads LoginRequestMessage. Fields 4 and 5 become non-null only if they appear in the stream,
    /// so an instance built here from a stream without them keeps Debug and Platform null.
    /// </summary>
    private static global::Transport.Messages.Requests.Authentication.LoginRequestMessage Read(global::Transport.Messages.Requests.Authentication.LoginRequestMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.LoginRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    string gameKey = source.ReadString();
                    if(gameKey != null) instance.GameKey = gameKey;
                    break;
                case 2:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.LoginRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    string deviceIdentificator = source.ReadString();
                    if(deviceIdentificator != null) instance.DeviceIdentificator = deviceIdentificator;
                    break;
                case 3:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.LoginRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.UserId = source.ReadInt32();
                    break;
                case 4:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.LoginRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // Assigning the bool read from the stream to the nullable Debug marks it as
                    // present. A round trip of false therefore comes back as false and not as
                    // null.
                    instance.Debug = source.ReadBoolean();
                    break;
                case 5:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.LoginRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.Platform = source.ReadInt32();
                    break;
                default:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.LoginRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.LoginRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    #endregion

    #region Implementation of Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage
    /// <summary>
    /// Writes SocialAuthorizationStoreGamekeyMessage with the same two optional string fields as
    /// GetAccountCharactersRequestMessage, numbered 1 and 2.
    /// </summary>
    private static void Write(global::Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage), ((object)instance).GetType());
        if(instance.GameKey != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(instance.GameKey, dest);
        }
        if(instance.DeviceIdentificator != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(instance.DeviceIdentificator, dest);
        }
    }

    /// <summary>
    /// Reads SocialAuthorizationStoreGamekeyMessage. Field 1 goes to GameKey and field 2 to
    /// DeviceIdentificator, and anything else is skipped.
    /// </summary>
    private static global::Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage Read(global::Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    string gameKey = source.ReadString();
                    if(gameKey != null) instance.GameKey = gameKey;
                    break;
                case 2:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    string deviceIdentificator = source.ReadString();
                    if(deviceIdentificator != null) instance.DeviceIdentificator = deviceIdentificator;
                    break;
                default:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if(instance == null) { instance = new global::Transport.Messages.Requests.Authentication.SocialAuthorizationStoreGamekeyMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    #endregion

    #region Implementation of Transport.Messages.Requests.Chat.ChatRequestMessage
    /// <summary>
    /// Writes ChatRequestMessage: Message as optional field 1, MsgType always as field 2, and
    /// RecipientId as optional field 3.
    /// </summary>
    private static void Write(global::Transport.Messages.Requests.Chat.ChatRequestMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Requests.Chat.ChatRequestMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Requests.Chat.ChatRequestMessage), ((object)instance).GetType());
        if(instance.Message != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(instance.Message, dest);
        }
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        // MsgType is always written, so a receiver reading into a fresh object sees it even when
        // it is 0.
        global::ProtoBuf.ProtoWriter.WriteInt32(instance.MsgType, dest);
        // RecipientId uses a plain varint, unlike the zigzag-encoded UserId of
        // CastSpellTargetMessageItem. A negative id here therefore takes ten bytes.
        if(instance.RecipientId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(instance.RecipientId.Value, dest);
        }
    }

    /// <summary>
    /// Reads ChatRequestMessage. Because RecipientId is nullable, it becomes non-null only when
    /// field 3 appears in the stream.
    /// </summary>
    private static global::Transport.Messages.Requests.Chat.ChatRequestMessage Read(global::Transport.Messages.Requests.Chat.ChatRequestMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Chat.ChatRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    string message = source.ReadString();
                    if(message != null) instance.Message = message;
                    break;
                case 2:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Chat.ChatRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.MsgType = source.ReadInt32();
                    break;
                case 3:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Chat.ChatRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.RecipientId = source.ReadInt32();
                    break;
                default:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Chat.ChatRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if(instance == null) { instance = new global::Transport.Messages.Requests.Chat.ChatRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    #endregion

    #region Implementation of Transport.Messages.Requests.Chat.ClanChatRequestMessage
    /// <summary>
    /// Writes ClanChatRequestMessage, which is laid out like ChatRequestMessage except that field 2
    /// is the bool Alliance. Alliance is always written, even when it is false.
    /// </summary>
    private static void Write(global::Transport.Messages.Requests.Chat.ClanChatRequestMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Requests.Chat.ClanChatRequestMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Requests.Chat.ClanChatRequestMessage), ((object)instance).GetType());
        if(instance.Message != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.String, dest);
            global::ProtoBuf.ProtoWriter.WriteString(instance.Message, dest);
        }
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteBoolean(instance.Alliance, dest);
        if(instance.RecipientId != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(instance.RecipientId.Value, dest);
        }
    }

    /// <summary>
    /// Reads ClanChatRequestMessage. The field numbers and the null-handling for Message match the
    /// Write above.
    /// </summary>
    private static global::Transport.Messages.Requests.Chat.ClanChatRequestMessage Read(global::Transport.Messages.Requests.Chat.ClanChatRequestMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Chat.ClanChatRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    string message = source.ReadString();
                    if(message != null) instance.Message = message;
                    break;
                case 2:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Chat.ClanChatRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.Alliance = source.ReadBoolean();
                    break;
                case 3:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Chat.ClanChatRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.RecipientId = source.ReadInt32();
                    break;
                default:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Chat.ClanChatRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if(instance == null) { instance = new global::Transport.Messages.Requests.Chat.ClanChatRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    #endregion

    #region Implementation of Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem
    /// <summary>
    /// Writes CastSpellTargetMessageItem: TargetType always, then UserId, X and Y, each only if it
    /// has a value. The three optional members are independent, so any combination of them may be
    /// present.
    /// </summary>
    private static void Write(global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem), ((object)instance).GetType());
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(instance.TargetType, dest);
        if(instance.UserId != null)
        {
            // UserId is written with SignedVariant, which is protobuf zigzag encoding. With it, -1
            // becomes 1, 1 becomes 2 and -2 becomes 3, so small negative ids stay one byte long.
            // The matching Read must decode the value the same way.
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.SignedVariant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(instance.UserId.Value, dest);
        }
        // X and Y use plain varints, so a negative coordinate costs ten bytes. They are written
        // only when non-null, and the matching Read leaves them null when they are absent.
        if(instance.X != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(instance.X.Value, dest);
        }
        if(instance.Y != null)
        {
            global::ProtoBuf.ProtoWriter.WriteFieldHeader(4, global::ProtoBuf.WireType.Variant, dest);
            global::ProtoBuf.ProtoWriter.WriteInt32(instance.Y.Value, dest);
        }
    }

    /// <summary>
    /// Reads one CastSpellTargetMessageItem. It is called both directly and from the
    /// CastSpellRequestMessage Read, between StartSubItem and EndSubItem, so here the loop ends at
    /// the sub-message boundary.
    /// </summary>
    private static global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem Read(global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.TargetType = source.ReadInt32();
                    break;
                case 2:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // The hint makes the reader treat a Variant field 2 as zigzag-encoded,
                    // matching Write. Without it, a UserId of -1 sent as the raw value 1 would be
                    // read back as 1.
                    source.Hint(global::ProtoBuf.WireType.SignedVariant);
                    instance.UserId = source.ReadInt32();
                    break;
                case 3:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.X = source.ReadInt32();
                    break;
                case 4:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.Y = source.ReadInt32();
                    break;
                default:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if(instance == null) { instance = new global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    #endregion

    #region Implementation of Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage
    /// <summary>
    /// Writes CastSpellRequestMessage: SpellId (1) and Round (2) always, then each Targets element
    /// as its own field-3 sub-message. The list is written as repeated, unpacked entries, one
    /// header per item.
    /// </summary>
    private static void Write(global::Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage), ((object)instance).GetType());
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(instance.SpellId, dest);
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(instance.Round, dest);
        // A null list and an empty list both write nothing for field 3, so a reader cannot tell
        // them apart.
        if(instance.Targets != null)
        {
            global::System.Collections.Generic.List<global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem> list = instance.Targets;
            if(list != null)
            {
                // The list's struct enumerator is disposed by the using block. Adding to or
                // removing from Targets while this runs would make MoveNext throw.
                using(global::System.Collections.Generic.List<global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem>.Enumerator en = list.GetEnumerator())
                {
                    while(en.MoveNext())
                    {
                        global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem item = en.Current;
                        // Each item gets its own header with the String (length-delimited) wire
                        // type, because it is a nested message.
                        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.String, dest);
                        // StartSubItem opens a length-delimited region for the item and EndSubItem
                        // closes it with the token. The nested Write must run between the two
                        // calls, and each Start must be matched by exactly one End with its own
                        // token, or the output is malformed.
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoWriter.StartSubItem(item, dest);
                        // Overload resolution sends this call to the CastSpellTargetMessageItem
                        // Write above, which checks the item's exact type in turn. A null element
                        // would fail there.
                        Write(item, dest);
                        global::ProtoBuf.ProtoWriter.EndSubItem(token, dest);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Reads CastSpellRequestMessage. Targets entries are appended to a list, and each entry is
    /// read as a separate sub-message.
    /// </summary>
    private static global::Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage Read(global::Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage instance, global::ProtoBuf.ProtoReader source)
    {
        int num;
        while((num = source.ReadFieldHeader()) > 0)
        {
            switch(num)
            {
                case 1:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.SpellId = source.ReadInt32();
                    break;
                case 2:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    instance.Round = source.ReadInt32();
                    break;
                case 3:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    // An existing Targets list on a passed-in instance is reused and appended to,
                    // not cleared. Reading into an object that already has two targets, from a
                    // stream with three, leaves five.
                    var tmpTargets = instance.Targets;
                    var lstTmpTargets = tmpTargets ??
                                       new List<global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem>();
                    // The current field number (3) is kept so TryReadFieldHeader below can consume
                    // further entries of the same field without returning to the outer loop.
                    num = source.FieldNumber;
                    // A do-while is used because the header for the first item has already been
                    // read. Each pass reads one item, and TryReadFieldHeader advances only when
                    // the next header is also field 3, so a run of three consecutive targets is
                    // read in one visit to this case.
                    do
                    {
                        global::ProtoBuf.SubItemToken token = global::ProtoBuf.ProtoReader.StartSubItem(source);
                        // Passing default means each item is a fresh object created by the item
                        // Read, never one reused from the list.
                        global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem item = Read(default(global::Transport.Messages.Requests.Combat.Actions.CastSpellTargetMessageItem), source);
                        global::ProtoBuf.ProtoReader.EndSubItem(token, source);
                        lstTmpTargets.Add(item);
                    }
                    while(source.TryReadFieldHeader(num));
                    // The property is set only when a new list was created. On a later,
                    // non-consecutive field-3 run, Targets is already this list, so its items are
                    // appended without another assignment.
                    if(!ReferenceEquals(tmpTargets, lstTmpTargets)) instance.Targets = lstTmpTargets;
                    break;
                default:
                    if(instance == null) { instance = new global::Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
                    source.SkipField();
                    break;
            }
        }
        if(instance == null) { instance = new global::Transport.Messages.Requests.Combat.Actions.CastSpellRequestMessage(); global::ProtoBuf.ProtoReader.NoteObject(instance, source); }
        return instance;
    }
    #endregion

    #region Implementation of Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage
    /// <summary>
    /// Writes CombatMoveRequestMessage with all three members always present. For example, Round 5,
    /// X 0 and Y 2 encode as the bytes 08 05 10 00 18 02, one header byte and one value byte per
    /// field.
    /// </summary>
    private static void Write(global::Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage instance, global::ProtoBuf.ProtoWriter dest)
    {
        if(((object)instance).GetType() != typeof(global::Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage)) TypeModel.ThrowUnexpectedSubtype(typeof(global::Transport.Messages.Requests.Combat.Actions.CombatMoveRequestMessage), ((object)instance).GetType());
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(1, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(instance.Round, dest);
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(2, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(instance.X, dest);
        global::ProtoBuf.ProtoWriter.WriteFieldHeader(3, global::ProtoBuf.WireType.Variant, dest);
        global::ProtoBuf.ProtoWriter.WriteInt32(instance.Y, dest);
    }
    #endregion
}

#pragma warning restore 1591, 0612, 3021, 8981
#endregion

// Stand-in for the game server: request dispatch, sign-in, characters, session data, locations, NPCs, quests, chat.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security;
using System.Text;
using Transport.Messages.Common;
using Transport.Messages.Common.List;
using Transport.Messages.Common.Single;
using Transport.Messages.Common.User;
using Transport.Messages.Requests.Authentication;
using Transport.Messages.Requests.Chat;
using Transport.Messages.Requests.Quest.Dialog;
using Transport.Messages.Responses.Authentication;
using Transport.Messages.Responses.Chat;
using Transport.Messages.Responses.Locations;
using Transport.Messages.Responses.Quest;
using Transport.Messages.Responses.Quest.Dialog;
using Transport.Messages.Responses.Quest.Faces;
using Transport.Messages.Responses.Quest.Reward;
using Transport.Messages.Responses.User;
using Transport.Messages.Responses.User.Enchantments;

namespace GameServer
{
    /// <summary>
    /// The game rules of the stand-in: each request is answered from the world and may change it.
    /// </summary>
    public partial class Game
    {
        /// <summary>
        /// Answers numbered client requests against one shared World and changes that World as it
        /// goes. Handle takes a lock on World and passes each request to Dispatch. Dispatch answers
        /// keep-alive first and then tries the sign-in handlers. The other handler groups run only
        /// once the session has a character, and the first group that returns true claims the
        /// request. Login sends a fixed run of state messages and ends in EnterLocation, which
        /// sends the location XML. Other players in the location are exchanged only when the client
        /// reports the map loaded (request 8). Sessions see each other through _server.Sessions()
        /// and the shared World.
        /// </summary>
        private readonly Server _server;
        /// <summary>
        /// The fixed seed makes the generated-name picks of request 382 come out in the same
        /// sequence each time the process starts.
        /// </summary>
        private readonly Random _random = new Random(1);
        /// <summary>
        /// Holds the ids already reported as unanswered, so an unknown request id is logged once
        /// per Game rather than on every call.
        /// </summary>
        private readonly HashSet<short> _unanswered = new HashSet<short>();

        public Game(World world, Server server)
        {
            World = world;
            _server = server;
            // Each announce's leader id must match a character; if one does not, First throws and
            // the Game is not constructed.
            foreach (var a in world.Announces)
                AddAnnounce(a["hall"], world.Characters.First(c => c.Id == a["leader"]), a["players"], a["wait"], a["round"], a["claim"]);
        }

        /// <summary>
        /// World is set once here. It is also the lock object for every request and every
        /// disconnect, so all sessions' handlers run one at a time.
        /// </summary>
        public World World { get; private set; }

        /// <summary>
        /// Tests turn this off to let keep-alive requests (378) go unanswered.
        /// </summary>
        public bool AnswerKeepAlive = true;

        /// <summary>
        /// An exception from any handler is logged and the request gets no reply. Changes made to
        /// World before the throw are not rolled back.
        /// </summary>
        public void Handle(Session s, short id, byte cb, object body)
        {
            lock (World)
                try
                {
                    Dispatch(s, id, cb, body);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine("game server stand-in: request " + id + " failed: " + ex);
                }
        }

        /// <summary>
        /// Keep-alive 378 is answered with 414 whether or not anyone is signed in. The || chain
        /// short-circuits, so if two handler groups know the same id, the earlier group wins. For
        /// example, request 8 sent before Login reaches only HandleAuth and is logged with "(not
        /// logged in)".
        /// </summary>
        private void Dispatch(Session s, short id, byte cb, object body)
        {
            if (id == 378)
            {
                if (AnswerKeepAlive)
                    s.Send(414, new EmptyMessage(), cb);
            }
            else if (!HandleAuth(s, id, cb, body) && !(s.Character != null && (HandleWorld(s, id, cb, body) || HandleThings(s, id, cb, body) ||
                                                                               HandleUser(s, id, cb, body) || HandleCombat(s, id, cb, body))))
                if (_unanswered.Add(id))
                    Console.Error.WriteLine("game server stand-in: request " + id + " left unanswered" + (s.Character == null ? " (not logged in)" : ""));
        }

        /// <summary>
        /// Runs under the same lock as requests, so the leave messages and the disposal of the
        /// combat timer cannot interleave with a handler working on this session.
        /// </summary>
        public void Disconnected(Session s)
        {
            lock (World)
            {
                Leave(s);
                if (s.Combat != null && s.Combat.Timer != null)
                    s.Combat.Timer.Dispose();
            }
        }

        /// <summary>
        /// A body of another type, or a null body, becomes a freshly constructed T. Handlers
        /// therefore see default field values, never a cast failure. For example, a 374 with no
        /// body compares 0 against ClientVersion.
        /// </summary>
        private static T Body<T>(object body) where T : new()
        {
            return body is T ? (T)body : new T();
        }

        /// <summary>
        /// A price names only its currencies; the panel's cash (all) names every one, as null there means unchanged.
        /// </summary>
        private static UserCashMessage CashMessage(Cash cash, bool all = false)
        {
            // Example: with Talls 5, Gold 0 and Crystals 0, the result is Talls 5, Gold null and
            // ArtCrystals null. With all set, the result is 5, 0 and 0.
            return new UserCashMessage
            {
                Talls = all || cash.Talls != 0 ? cash.Talls : (float?)null, Gold = all || cash.Gold != 0 ? cash.Gold : (float?)null,
                ArtCrystals = all || cash.Crystals != 0 ? cash.Crystals : (int?)null
            };
        }

        private static Cash FromMessage(UserCashMessage m)
        {
            // This is the reverse of CashMessage: a null message, or a null currency in it, reads
            // as zero.
            return m == null ? new Cash() : new Cash { Talls = m.Talls ?? 0, Gold = m.Gold ?? 0, Crystals = m.ArtCrystals ?? 0 };
        }

        private static long Now()
        {
            // Unix time in milliseconds, UTC. It is used for the server-time reply (310) and for a
            // character's LastEnter.
            return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
        }

        // ---------------------------------------------------------------- sign-in and characters

        private bool HandleAuth(Session s, short id, byte cb, object body)
        {
            // A true return means this method claimed the id, whether or not it sent a reply.
            // False lets Dispatch try the other handler groups. None of these cases needs a
            // character.
            switch (id)
            {
                case 374:
                    // The reply is true when the client's version number is at least
                    // World.ClientVersion.
                    s.Send(410, new SingleBoolMessage(Body<SingleIntMessage>(body).Value >= World.ClientVersion), cb);
                    return true;
                case 394:
                    SocialSignIn(s, cb, Body<ClientSocialAuthorizationRequestMessage>(body));
                    return true;
                case 315:
                {
                    var m = Body<AuthorizationByInternalAccountRequestMessage>(body);
                    // The e-mail is trimmed and compared ignoring case, and accounts without an
                    // e-mail are skipped. The password must match exactly. An unknown e-mail and a
                    // wrong password give the same error.
                    var account = World.Accounts.FirstOrDefault(a => a.Email != null && string.Equals(a.Email, (m.Account ?? "").Trim(), StringComparison.OrdinalIgnoreCase));
                    SignedIn(s, cb, account != null && account.Password == m.Password ? account : null, "Wrong e-mail or password");
                    return true;
                }
                case 397:
                {
                    var m = Body<AuthorizationByInternalAccountRequestMessage>(body);
                    var email = (m.Account ?? "").Trim();
                    // Registration checks only that the e-mail contains "@" and that the password
                    // is non-empty. On success the new account is signed in at once through
                    // SignedIn.
                    if (!email.Contains("@") || string.IsNullOrEmpty(m.Password))
                        SignedIn(s, cb, null, "Enter an e-mail and a password");
                    else if (World.Accounts.Any(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase)))
                        SignedIn(s, cb, null, "This e-mail is already registered");
                    else
                        SignedIn(s, cb, NewAccount(email, m.Password), null);
                    return true;
                }
                case 377:
                {
                    // The game key is echoed back (413) when it belongs to an account; 326 is sent
                    // otherwise.
                    var account = World.AccountByKey(Body<SocialAuthorizationStoreGamekeyMessage>(body).GameKey);
                    if (account == null)
                        s.Send(326, new EmptyMessage(), cb);
                    else
                        s.Send(413, new TextMessage(account.GameKey), cb);
                    return true;
                }
                case 314:
                {
                    // Lists the account's characters and binds the account to the session. Banned
                    // is always reported as false.
                    var account = World.AccountByKey(Body<GetAccountCharactersRequestMessage>(body).GameKey);
                    if (account == null)
                    {
                        s.Send(326, new EmptyMessage(), cb);
                        return true;
                    }
                    s.Account = account;
                    var list = new AvailableCharactersResponseMessage(true);
                    foreach (var c in World.Characters.Where(c => c.Account == account.GameKey))
                        list.Items.Add(new AvailableCharactersResponseMessageItem(c.Id, c.Login, c.Avatar ?? "", c.Level)
                        {
                            ClassId = c.Class, LastEnterTime = c.LastEnter, Banned = false
                        });
                    s.Send(255, list, cb);
                    return true;
                }
                case 382:
                {
                    var gender = Body<SingleIntMessage>(body).Value;
                    // Picks at random among World.RandomLogins that no character uses, compared
                    // ignoring case. When all are taken, Next(1000, 9999) gives "Hero1000" to
                    // "Hero9998", and that name is not checked against existing characters. The
                    // requested gender is echoed back in the reply.
                    var free = World.RandomLogins.Where(l => World.Characters.All(c => !string.Equals(c.Login, l, StringComparison.OrdinalIgnoreCase))).ToList();
                    var login = free.Count > 0 ? free[_random.Next(free.Count)] : "Hero" + _random.Next(1000, 9999);
                    s.Send(420, new IntegerStringMessage(gender) { Message = login }, cb);
                    return true;
                }
                case 256:
                    CreateCharacter(s, cb, Body<CreateCharacterRequestMessage>(body));
                    return true;
                case 1:
                    Login(s, cb, Body<LoginRequestMessage>(body));
                    return true;
                case 310:
                    s.Send(322, new SingleLongMessage(Now()), cb);
                    return true;
                case 375:
                // Neither 375 nor 141 sends a reply. Both leave the location and drop the
                // character; only 375 also drops the account, while 141 keeps the session signed
                // in.
                case 141:
                    Leave(s);
                    s.Character = null;
                    if (id == 375)
                        s.Account = null;
                    return true;
                case 437:
                    // The reply is the bit mask of networks attached to the session's account, or
                    // 0 when no account is signed in.
                    s.Send(438, new SingleIntMessage(NetworkMask(s.Account)), cb);
                    return true;
                case 438:
                    if (s.Account == null)
                        s.Send(439, new BooleanStringIntegerMessage(false) { Message = "Sign in first" }, cb);
                    else
                        Attach(s, cb, Body<AttachSocialNetworkRequestMessage>(body));
                    return true;
                case 311:
                    // The reply value is the session object's hash code.
                    s.Send(323, new SingleLongMessage(s.GetHashCode()), cb);
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Networks 12 and 13 are device sign-ins. Any other network is looked up as the string
        /// "network:uid"; for example, network 5 with uid "abc" looks for "5:abc". When nothing
        /// matches, the account is null and the client gets the error.
        /// </summary>
        private void SocialSignIn(Session s, byte cb, ClientSocialAuthorizationRequestMessage m)
        {
            var network = m.SocialNetworkId;
            Account account;
            if (network == 12 || network == 13)
            {
                // A device signs in to the account it is bound to; an unknown device is bound to the first
                // account with no device, or to a new account.
                account = World.Accounts.FirstOrDefault(a => a.Devices.Contains(m.Uid))
                          ?? World.Accounts.FirstOrDefault(a => a.Devices.Count == 0)
                          ?? NewAccount(null, null);
                // Binds the device to the account, once only, so the same device later finds this
                // account first.
                if (!account.Devices.Contains(m.Uid))
                    account.Devices.Add(m.Uid);
            }
            else
            {
                account = World.Accounts.FirstOrDefault(a => a.Networks.Contains(network + ":" + m.Uid));
            }
            SignedIn(s, cb, account, "This account is not registered");
        }

        private void SignedIn(Session s, byte cb, Account account, string error)
        {
            // Also stores a null account, so a failed sign-in clears whatever account the session
            // held before.
            s.Account = account;
            s.Send(324, account != null ? new BooleanStringMessage(true) { Message = account.GameKey } : new BooleanStringMessage(false) { Message = error }, cb);
        }

        private Account NewAccount(string email, string password)
        {
            // The key is "u_" followed by the GUID's 32 hex digits. Device accounts are created
            // with a null e-mail and a null password.
            var account = new Account { Email = email, Password = password, GameKey = "u_" + Guid.NewGuid().ToString("N") };
            World.Accounts.Add(account);
            return account;
        }

        /// <summary>
        /// Each network n from 1 to 13 sets bit n-1. An e-mail counts as network 3, and any device
        /// counts as 12. Example: Networks {"5:x"} plus an e-mail plus one device gives bits 4, 2
        /// and 11, which is 16 + 4 + 2048 = 2068. Duplicates set the same bit again. An entry whose
        /// prefix is not a number makes int.Parse throw, and Handle logs it.
        /// </summary>
        private static int NetworkMask(Account account)
        {
            if (account == null)
                return 0;
            var networks = account.Networks.Select(n => int.Parse(n.Split(':')[0])).ToList();
            if (account.Email != null)
                networks.Add(3);
            if (account.Devices.Count > 0)
                networks.Add(12);
            return networks.Where(n => n >= 1 && n <= 13).Aggregate(0, (mask, n) => mask | (1 << (n - 1)));
        }

        /// <summary>
        /// Network 3 attaches an e-mail with a password. Any other network attaches its identifier,
        /// provided no account, this one included, already holds "network:id". The 439 reply
        /// carries the network in Value only on success.
        /// </summary>
        private void Attach(Session s, byte cb, AttachSocialNetworkRequestMessage m)
        {
            var result = new BooleanStringIntegerMessage(false);
            if (m.Network == 3)
            {
                var email = (m.AttachIdentificator ?? "").Trim();
                if (s.Account.Email != null)
                    result.Message = "An e-mail is already attached";
                else if (!email.Contains("@") || string.IsNullOrEmpty(m.EmailAccountPassword))
                    result.Message = "Enter an e-mail and a password";
                else if (World.Accounts.Any(a => string.Equals(a.Email, email, StringComparison.OrdinalIgnoreCase)))
                    result.Message = "This e-mail is already registered";
                else
                {
                    s.Account.Email = email;
                    s.Account.Password = m.EmailAccountPassword;
                    result.Success = true;
                }
            }
            else if (!string.IsNullOrEmpty(m.AttachIdentificator) && World.Accounts.All(a => !a.Networks.Contains(m.Network + ":" + m.AttachIdentificator)))
            {
                s.Account.Networks.Add(m.Network + ":" + m.AttachIdentificator);
                result.Success = true;
            }
            else
                result.Message = "This account is already attached";
            if (result.Success)
                result.Value = m.Network;
            s.Send(439, result, cb);
        }

        /// <summary>
        /// The name is trimmed before the checks. It must be 4 to 25 characters long and unused,
        /// compared ignoring case. Only the first failing check is reported.
        /// </summary>
        private void CreateCharacter(Session s, byte cb, CreateCharacterRequestMessage m)
        {
            var account = World.AccountByKey(m.GameKey);
            var login = (m.Login ?? "").Trim();
            string error = null;
            if (account == null)
                error = "Sign in again";
            else if (login.Length < 4 || login.Length > 25)
                error = "The name must have 4 to 25 characters";
            else if (World.Characters.Any(c => string.Equals(c.Login, login, StringComparison.OrdinalIgnoreCase)))
                error = "This name is taken";
            if (error != null)
            {
                s.Send(257, new BooleanStringIntegerMessage(false) { Message = error }, cb);
                return;
            }
            var n = World.NewCharacter;
            var c = new Character
            {
                Id = World.Characters.Select(x => x.Id).DefaultIfEmpty(1000).Max() + 1, Login = login, Account = account.GameKey,
                Race = m.RaceId, Gender = m.Gender, Class = m.ClassId, Level = 1, NextExp = n["nextExp"], Location = n["location"],
                Life = n["life"], MaxLife = n["life"], Mana = n["mana"], MaxMana = n["mana"], Energy = n["energy"], MaxEnergy = n["energy"],
                Cash = new Cash { Talls = n["talls"] }, Avatar = "avatar_" + m.RaceId + "_" + m.Gender
            };
            foreach (var stat in new[] { "Strength", "Dexterity", "Constitution", "Intelligence", "Wisdom", "Luck", "Reaction" })
                c.Stats[stat] = n["stat"];
            World.Characters.Add(c);
            // Start things are added only after the character is in World.Characters.
            foreach (var thing in World.StartThings)
                AddItem(c, thing, 1);
            s.Account = account;
            // Creating a character does not log it in; the client still has to send request 1 with
            // the new id.
            s.Send(257, new BooleanStringIntegerMessage(true) { Value = c.Id }, cb);
        }

        private void Login(Session s, byte cb, LoginRequestMessage m)
        {
            var account = World.AccountByKey(m.GameKey);
            // The character must belong to the account of the given key, so a valid key cannot
            // open another account's character.
            var c = account == null ? null : World.Characters.FirstOrDefault(x => x.Id == m.UserId && x.Account == account.GameKey);
            if (c == null)
            {
                s.Send(2, new BooleanStringMessage(false) { Message = account == null ? "Sign in again" : "No such character" }, cb);
                return;
            }
            // Any other session already playing this character is taken out of its location and
            // closed, so a character is in play in one session at a time.
            foreach (var other in _server.Sessions().Where(x => x != s && x.Character == c))
            {
                Leave(other);
                other.Close();
            }
            s.Account = account;
            s.Character = c;
            c.LastEnter = Now();
            // The success reply goes out first. The state messages follow without a callback id,
            // and entering the location comes last.
            s.Send(2, new BooleanStringMessage(true), cb);
            s.Send(6, new UserInfoResponceMessage(c.Id, c.Login, c.Level, c.Avatar ?? "", c.Race, false, false, true, true, true, true, true, true, c.Vip, c.Gender, c.Class, c.Clan != null)
            {
                NeedAddLinkToAccounts = account.Email == null && account.Networks.Count == 0
            });
            SendPanel(s);
            SendIndicators(s);
            s.Send(357, new ChangeVipResponseMessage(c.Vip, c.Vip ? 12 : 10));
            SendSpellbook(s);
            var enchantments = new RefreshEnchantmentsPanelResponseMessage();
            foreach (var e in c.Enchantments)
                enchantments.Enchantments.Add(new EnchantmentData(e, true, 1));
            s.Send(376, enchantments);
            SendNpcFaces(s);
            if (c.PendingLevels > 0)
                s.Send(306, new EmptyMessage());
            // The daily bonus is offered once a day (373: the day of logins in a row, 443: show the chest).
            if (c.BonusDay != DateTime.UtcNow.Date)
            {
                // The day shown cycles from 1 to 5; for example, BonusDays 7 gives 7 % 5 + 1 = 3.
                // This method leaves BonusDay unchanged, so the offer repeats on every login until
                // BonusDay is set to today.
                s.Send(373, new SingleIntMessage(c.BonusDays % 5 + 1));
                s.Send(443, new BooleanStringMessage(true));
            }
            // A stored location id that no longer exists falls back to the first location of the
            // World.
            var location = World.Location(c.Location) ?? World.Locations.First();
            EnterLocation(s, location);
        }

        private void SendPanel(Session s)
        {
            var c = s.Character;
            // Sends every currency, zeros included, because this message replaces the whole panel.
            s.Send(366, new UserPanelResponceMessage(CashMessage(c.Cash, true)) { Login = c.Login, Avatar = c.Avatar ?? "", Level = c.Level, Exp = c.Exp, NextLevelExp = c.NextExp });
        }

        private void SendIndicators(Session s)
        {
            var c = s.Character;
            s.Send(421, new UpdateUserIndicatorsResponseMessage(new UserIndicatorsMessage(c.Mana, c.MaxMana, c.Life, c.MaxLife, c.Energy, c.MaxEnergy, 0, c.Vip ? 12 : 10), 0));
        }

        private void SendSpellbook(Session s)
        {
            var book = new SpellbookResponseMessage();
            // Spell ids that World.Spell cannot resolve are skipped, not sent.
            foreach (var spell in s.Character.Spells.Select(World.Spell).Where(x => x != null))
                book.Spells.Add(new SpellbookResponseItemMessage(spell.Id, spell.Side, spell.Phase, spell.Target, 0, spell.Mana, spell.Probability));
            s.Send(51, book);
        }

        // ---------------------------------------------------------------- locations

        private bool HandleWorld(Session s, short id, byte cb, object body)
        {
            // Ids not listed here go on to HandleGlobalMap, and its result decides whether the
            // request counts as claimed.
            var c = s.Character;
            switch (id)
            {
                case 8:
                    MapLoaded(s);
                    return true;
                case 9:
                {
                    var m = Body<TwoIntMessage>(body);
                    var target = World.Location(m.Value1);
                    // Value1 is the target location and Value2 == 1 asks for paid travel. A target
                    // is reachable through a Link object in the current location with its id,
                    // through paid travel, or from inside combat.
                    var reachable = target != null && s.Location != null &&
                                    (s.Location.Objects.Any(o => Str(o, "type") == "Link" && Int(o, "id") == target.Id) || m.Value2 == 1 || s.Combat != null);
                    // Value1 0 means "go back". From combat it returns to the combat's
                    // ReturnLocation; from a wait location it returns to the character's stored
                    // location, which EnterLocation never sets to a wait location.
                    if (m.Value1 == 0 && s.Combat != null)
                        target = World.Location(s.Combat.ReturnLocation);
                    else if (m.Value1 == 0 && s.Location != null && s.Location.Kind == "wait")
                        target = World.Location(c.Location);
                    else if (!reachable)
                    {
                        // An unreachable or unknown target only re-sends the current location, or
                        // the stored one if the session has none.
                        EnterLocation(s, s.Location ?? World.Location(c.Location));
                        return true;
                    }
                    if (m.Value2 == 1)
                    {
                        // Paid travel costs World.TravelCost talls. When Pay returns false, the
                        // move stops before entering.
                        var cost = new Cash { Talls = World.TravelCost };
                        if (!Pay(s, cb, cost))
                            return true;
                        SendPanel(s);
                    }
                    EnterLocation(s, target);
                    return true;
                }
                case 388:
                {
                    var exit = Body<SingleIntMessage>(body).Value;
                    if (s.Location != null && s.Location.Objects.Any(o => Str(o, "type") == "LeaveTown" && Int(o, "id") == exit))
                    {
                        // Leaving town through a LeaveTown object with the given id puts the
                        // character on the first root vertex, or 0 when none is root, and enters
                        // the global map's location. Any other exit id re-sends the current
                        // location.
                        c.MapPosition = World.GlobalMap.Vertices.Where(v => v.Root == 1).Select(v => v.Id).FirstOrDefault();
                        EnterLocation(s, World.Location(World.GlobalMap.Location));
                    }
                    else
                        EnterLocation(s, s.Location);
                    return true;
                }
                case 342:
                {
                    // An unknown NPC id gets no reply.
                    var npc = World.Npc(Body<SingleIntMessage>(body).Value);
                    if (npc != null)
                        s.Send(362, new NpcInfoResponseMessage(npc.Id, npc.Name, npc.Avatar) { Description = npc.Description }, cb);
                    return true;
                }
                case 244:
                    QuestDialog(s, cb, Body<QuestDialogRequestMessage>(body));
                    return true;
                case 344:
                    QuestDetail(s, cb, Body<SingleIntMessage>(body).Value);
                    return true;
                case 3:
                {
                    var m = Body<ChatRequestMessage>(body);
                    Chat(s, m.Message, m.MsgType, m.RecipientId);
                    return true;
                }
                case 127:
                {
                    var m = Body<ClanChatRequestMessage>(body);
                    // Clan chat becomes chat type 6 for the alliance and type 4 for the clan,
                    // matching the routing in Chat.
                    Chat(s, m.Message, m.Alliance ? 6 : 4, m.RecipientId);
                    return true;
                }
            }
            return HandleGlobalMap(s, id, cb, body);
        }

        private void EnterLocation(Session s, Location location)
        {
            // Leave runs first so the old location's players are told before the session moves.
            Leave(s);
            s.Location = location;
            // Combat and wait locations are never stored on the character, so a later login or a
            // "go back" returns to the last ordinary location.
            if (location.Kind != "combat" && location.Kind != "wait")
                s.Character.Location = location.Id;
            s.Send(301, new TwoIntMessage(location.Id, location.Map));
            // The new location's players are exchanged only after the client answers with request
            // 8, which runs MapLoaded.
            s.Send(7, new LocationResponseMessage(LocationXml(location), false));
        }

        /// <summary>
        /// Takes the player off the players list of the location, and empties the leaver's own list.
        /// </summary>
        private void Leave(Session s)
        {
            // Does nothing when the session is in no location or has no character.
            if (s.Location == null || s.Character == null)
                return;
            // Others is evaluated while s.Location is still set. Each pair gets a removal (2) in
            // both directions, and the leaver also gets one for itself.
            foreach (var other in Others(s))
            {
                other.Send(5, new GamersUpdateResponseMessage(s.Character.Id, 2));
                s.Send(5, new GamersUpdateResponseMessage(other.Character.Id, 2));
            }
            s.Send(5, new GamersUpdateResponseMessage(s.Character.Id, 2));
            if (s.Location.Kind == "wait")
                _waiting.Remove(s);
            // Cleared last, because Others and the wait check above both read it.
            s.Location = null;
        }

        private IEnumerable<Session> Others(Session s)
        {
            // Returns no one when s has no location.
            return _server.Sessions().Where(x => x != s && x.Character != null && x.Location == s.Location && s.Location != null);
        }

        /// <summary>
        /// In a combat location, loading the map starts the combat round instead of the player
        /// exchange.
        /// </summary>
        private void MapLoaded(Session s)
        {
            if (s.Location == null)
                return;
            if (s.Combat != null && s.Location.Kind == "combat")
            {
                StartCombatRound(s);
                return;
            }
            // Adds (1) the player to its own list, then adds it and each other player to each
            // other's lists.
            s.Send(5, new GamersUpdateResponseMessage(s.Character.Id, 1) { UserInfo = RowInfo(s.Character) });
            foreach (var other in Others(s))
            {
                other.Send(5, new GamersUpdateResponseMessage(s.Character.Id, 1) { UserInfo = RowInfo(s.Character) });
                s.Send(5, new GamersUpdateResponseMessage(other.Character.Id, 1) { UserInfo = RowInfo(other.Character) });
            }
            if (s.Location.Kind == "globalmap")
                SendGlobalPosition(s);
            int waited;
            // In an "announces" location the session gets every announce whose hall is this
            // location. Anywhere else it gets only the announce it is waiting in, if any.
            foreach (var announce in _announces.Where(a => s.Location.Kind == "announces" ? _halls[a.Id] == s.Location.Id : _waiting.TryGetValue(s, out waited) && waited == a.Id))
                s.Send(17, Announce(announce));
        }

        private static UserRowInfoMessage RowInfo(Character c)
        {
            // Rank is always sent as 0.
            return new UserRowInfoMessage(c.Id, c.Login, c.Level) { ClassId = c.Class, Race = c.Race, Gender = c.Gender, Avatar = c.Avatar ?? "", Vip = c.Vip, Rank = 0 };
        }

        private static string Str(Dictionary<string, System.Text.Json.JsonElement> o, string key)
        {
            System.Text.Json.JsonElement value;
            // JsonElement.ToString gives a string's own text and the raw JSON of any other value.
            // A missing key gives null.
            return o.TryGetValue(key, out value) ? value.ToString() : null;
        }

        private static int Int(Dictionary<string, System.Text.Json.JsonElement> o, string key)
        {
            int value;
            // A missing key, or a value that is not an integer, reads as 0.
            return int.TryParse(Str(o, key), out value) ? value : 0;
        }

        private static void Tag(StringBuilder xml, string name, IEnumerable<KeyValuePair<string, string>> attributes)
        {
            xml.Append('<').Append(name);
            foreach (var a in attributes)
                xml.Append(' ').Append(a.Key).Append("=\"").Append(SecurityElement.Escape(a.Value)).Append('"');
            xml.Append("/>");
        }

        private static IEnumerable<KeyValuePair<string, string>> Attributes(Dictionary<string, System.Text.Json.JsonElement> o)
        {
            return o.Select(p => new KeyValuePair<string, string>(p.Key, p.Value.ToString()));
        }

        /// <summary>
        /// The location as LocationMap parses it: elements, parts, objects, and for the global map vertices and edges.
        /// </summary>
        private string LocationXml(Location location, IEnumerable<Dictionary<string, string>> extraElements = null, IEnumerable<int[]> parts = null)
        {
            var xml = new StringBuilder();
            xml.Append("<location scene=\"").Append(location.Scene).Append("\" size=\"").Append(location.Size).Append("\">");
            foreach (var e in location.Elements)
                Tag(xml, "element", Attributes(e));
            foreach (var e in extraElements ?? Enumerable.Empty<Dictionary<string, string>>())
                Tag(xml, "element", e);
            foreach (var p in parts ?? Enumerable.Empty<int[]>())
                Tag(xml, "part", new Dictionary<string, string> { { "element", p[0].ToString() }, { "x", p[1].ToString() }, { "y", p[2].ToString() } });
            foreach (var o in location.Objects)
                Tag(xml, "object", Attributes(o));
            if (location.Kind == "globalmap")
            {
                foreach (var v in World.GlobalMap.Vertices)
                {
                    xml.Append("<vertex id=\"").Append(v.Id).Append("\" location=\"").Append(v.Location).Append("\" type=\"").Append(v.Type)
                       .Append("\" root=\"").Append(v.Root).Append("\">");
                    foreach (var race in v.Monsters)
                        xml.Append("<monster race=\"").Append(race).Append("\"/>");
                    xml.Append("</vertex>");
                }
                foreach (var e in World.GlobalMap.Edges)
                {
                    // An edge [from, to, time] is written twice, once in each direction, with
                    // terrain 0. For example, [4, 7, 30] gives 4→7 and 7→4, both with time 30.
                    Tag(xml, "edge", new Dictionary<string, string> { { "from", e[0].ToString() }, { "to", e[1].ToString() }, { "time", e[2].ToString() }, { "terrain", "0" } });
                    Tag(xml, "edge", new Dictionary<string, string> { { "from", e[1].ToString() }, { "to", e[0].ToString() }, { "time", e[2].ToString() }, { "terrain", "0" } });
                }
            }
            return xml.Append("</location>").ToString();
        }

        // ---------------------------------------------------------------- NPCs and quests

        private void SendNpcFaces(Session s)
        {
            // One face per quest that has been taken and not finished: 2 when ready to hand in, 1
            // otherwise. A quest whose NPC is missing gets an empty image.
            var faces = new NpcFacesResponseMessage();
            foreach (var quest in World.Quests)
            {
                int state;
                if (!s.Character.Quests.TryGetValue(quest.Id, out state) || state < 0)
                    continue;
                var npc = World.Npc(quest.Npc);
                faces.Faces.Add(new NpcFaceMessage(quest.Id, QuestReady(s.Character, quest) ? 2 : 1, quest.Level) { Image = npc != null ? npc.Avatar : "", NpcId = quest.Npc });
            }
            s.Send(364, faces);
        }

        /// <summary>
        /// Quest state: absent = not taken, n >= 0 = taken with n kills, -1 = done.
        /// </summary>
        private static bool QuestReady(Character c, Quest quest)
        {
            int state;
            // Example: with KillCount 3, a state of 3 or more is ready. A finished quest (-1) and
            // a quest never taken are not ready.
            return c.Quests.TryGetValue(quest.Id, out state) && state >= quest.KillCount;
        }

        private void QuestDialog(Session s, byte cb, QuestDialogRequestMessage m)
        {
            var c = s.Character;
            var npc = World.Npc(m.NpcId);
            // The NPC must stand in the player's current location; otherwise an empty dialog reply
            // is sent and nothing changes.
            if (npc == null || s.Location == null || s.Location.Id != npc.Location)
            {
                s.Send(245, new QuestDialogResponseMessage(m.QuestId, m.NpcId), cb);
                return;
            }
            var node = m.Fid;
            // Fid is the node the player moves to. The first forward anywhere in this NPC's dialog
            // that leads to that node and carries an accept or a complete is the one applied.
            var chosen = npc.Forwards.Values.SelectMany(f => f).FirstOrDefault(f => f.To == node && (f.Accept != 0 || f.Complete != 0));
            if (chosen != null && chosen.Accept != 0 && !c.Quests.ContainsKey(chosen.Accept))
            {
                // A quest is accepted only if the character has no entry for it, so a finished
                // quest (-1) cannot be taken again.
                c.Quests[chosen.Accept] = 0;
                SendNpcFaces(s);
            }
            if (chosen != null && chosen.Complete != 0)
            {
                var quest = World.Quest(chosen.Complete);
                // Completion happens before the dialog reply, so the reward messages reach the
                // client ahead of 245.
                if (quest != null && QuestReady(c, quest))
                    CompleteQuest(s, quest);
            }
            string phrase;
            if (!npc.Phrases.TryGetValue(node, out phrase))
            {
                // Even when the node has no phrase, the accept and complete steps above have
                // already been applied.
                s.Send(245, new QuestDialogResponseMessage(m.QuestId, npc.Id), cb);
                return;
            }
            var response = new QuestDialogResponseMessage(m.QuestId, npc.Id) { NpcPhrase = phrase };
            List<Forward> forwards;
            if (npc.Forwards.TryGetValue(node, out forwards))
                foreach (var f in forwards.Where(f => ForwardVisible(c, f)))
                    response.Forwards.Add(new QuestForward(f.Text, f.To, f.Type));
            s.Send(245, response, cb);
        }

        private bool ForwardVisible(Character c, Forward f)
        {
            // An accept forward is shown only while the quest has never been taken. A complete
            // forward is shown only while the quest is ready. Every other forward is always shown.
            if (f.Accept != 0)
                return !c.Quests.ContainsKey(f.Accept);
            if (f.Complete != 0)
            {
                var quest = World.Quest(f.Complete);
                return quest != null && QuestReady(c, quest) && c.Quests[quest.Id] >= 0;
            }
            return true;
        }

        private void CompleteQuest(Session s, Quest quest)
        {
            var c = s.Character;
            // The quest is marked finished first, so a repeated completing request finds it not
            // ready and cannot pay the reward twice.
            c.Quests[quest.Id] = -1;
            c.Cash.Add(quest.Reward);
            var reward = new QuestRewardResponseMessage(quest.Exp, CashMessage(quest.Reward)) { QuestId = quest.Id, Name = quest.Name };
            foreach (var thing in quest.Things)
            {
                // Each reward thing is added once. The reply lists the inventory id that AddItem
                // returned for it.
                var item = AddItem(c, thing, 1);
                var t = World.Thing(thing);
                reward.Items.Add(new Transport.Messages.Common.Descriptions.Dialogs.DialogDescriptionItemMessage(thing, 1, 1, t.Image) { InventoryId = item.Inv, Thinglevel = t.Level, Thingsubtype = t.SubType });
            }
            AddExperience(s, quest.Exp);
            s.Send(431, reward);
            SendPanel(s);
            SendNpcFaces(s);
        }

        private void QuestDetail(Session s, byte cb, int questId)
        {
            var quest = World.Quest(questId);
            if (quest == null)
                return;
            var npc = World.Npc(quest.Npc);
            int state;
            // For a quest not taken, TryGetValue leaves state at 0.
            s.Character.Quests.TryGetValue(quest.Id, out state);
            var detail = new NpcFaceDetailResponseMessage(quest.Id, QuestReady(s.Character, quest) ? 2 : 1)
            {
                Name = npc.Name, Desc = npc.Description, Avatar = npc.Avatar, QuestName = quest.Name, Goal = quest.Goal,
                NpcLocation = npc.Location, NpcId = npc.Id, TransferCost = s.Character.Location == npc.Location ? (int?)null : World.TravelCost
            };
            if (quest.KillCount > 0)
                detail.Counters.Add(new MonsterCounterMessage(quest.Monster, Math.Max(0, Math.Min(state, quest.KillCount)), quest.KillCount));
            s.Send(365, detail, cb);
        }

        // ---------------------------------------------------------------- chat

        private void Chat(Session s, string text, int type, int? recipientId)
        {
            // Blank and whitespace-only messages are dropped without a reply.
            if (string.IsNullOrWhiteSpace(text))
                return;
            var c = s.Character;
            // The recipient is looked up among all characters, whether or not they are online.
            var recipient = recipientId.HasValue ? World.Characters.FirstOrDefault(x => x.Id == recipientId.Value) : null;
            // The time stamp is the server's local time as HH:mm.
            var message = new ChatResponseMessage(text, c.Id, c.Login, type, DateTime.Now.ToString("HH:mm"))
            {
                ReceiverId = recipient != null ? recipient.Id : (int?)null, Receiver = recipient != null ? recipient.Login : null
            };
            IEnumerable<Session> to;
            // Type 2 goes to the recipient's sessions, type 9 to no one else, and type 0 to the
            // same location. Types 4 and 6 go to characters with an equal Clan value; with a null
            // Clan, that means every signed-in character without a clan. Any other type, and type
            // 2 without a found recipient, goes to every signed-in session.
            if (type == 2 && recipient != null)
                to = _server.Sessions().Where(x => x.Character == recipient);
            else if (type == 9)
                to = Enumerable.Empty<Session>();
            else if (type == 0)
                to = Others(s);
            else if (type == 4 || type == 6)
                to = _server.Sessions().Where(x => x.Character != null && x.Character.Clan == c.Clan);
            else
                to = _server.Sessions().Where(x => x != s && x.Character != null);
            // The sender is filtered out here and then sent one copy last, so it gets its own
            // message exactly once even when a route includes it.
            foreach (var other in to.Where(x => x != s))
                other.Send(4, message);
            s.Send(4, message);
        }
    }
}

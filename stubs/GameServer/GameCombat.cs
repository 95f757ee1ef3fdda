// Stand-in for the game server: global map moves and a combat against one bot (walk and combat rounds, kicks, spells, results).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Transport.Messages.Common;
using Transport.Messages.Common.Descriptions.Dialogs;
using Transport.Messages.Common.Descriptions.Effects;
using Transport.Messages.Common.Single;
using Transport.Messages.Common.User.Wear;
using Transport.Messages.Requests.Combat.Actions;
using Transport.Messages.Requests.Combat.Announces;
using Transport.Messages.Requests.Combat.Buttons;
using Transport.Messages.Responses.Combat;
using Transport.Messages.Responses.Combat.Buttons;
using Transport.Messages.Responses.Combat.States;
using Transport.Messages.Responses.Combat.Summon;
using Transport.Messages.Responses.Locations;
using Transport.Messages.Responses.Locations.Arena;
using Transport.Messages.Responses.Newmap;

namespace GameServer
{
    /// <summary>
    /// Runs map travel and one-on-one fights for a session. Global-map requests find a
    /// breadth-first path over the map's edges and can open a fight at an unbeaten combat vertex. A
    /// fight is kept in the session's Combat. It loads the arena, then after the scene is loaded
    /// sends the fighters and their buttons. Rounds alternate between walk and fight: a walk round
    /// ends with the bot stepping closer, and a fight round settles kicks, casts and the bot's hit,
    /// then waits for the animation to finish. Each round's timer locks World and checks the round
    /// number, so it does nothing once the round has moved on. Fight announces and their waiting
    /// players are kept in shared dictionaries keyed by announce id, and each announce goes into
    /// its fight once.
    /// </summary>
    public class Combat
    {
        public const int BOT_ID = 900001, WALK = 1, FIGHT = 2;
        public int Round, Type, ReturnLocation, Vertex = -1, X, Y, BotX, BotY, BotLife, Movement, Action, Expower, Time = 30;
        // First: the tutorial's first fight (246).
        public bool AwaitAnimation, Over, First;
        public Bot Bot;
        // Rival: in a chaotic fight another character of the world, played by the server like the bot.
        public Character Rival;
        public readonly List<KickMessage> Kicks = new List<KickMessage>();
        public readonly List<int> Casts = new List<int>();
        public Timer Timer;
    }

    public partial class Game
    {
        private const int MOVEMENT_UNITS = 6, ACTION_UNITS = 4, MAX_UNITS = 10, MAX_EXPOWER = 10, EXPOWER_PRICE = 5, SUMMON_ENABLE = 2;
        private readonly List<FightAnnounce> _announces = new List<FightAnnounce>();
        private readonly Dictionary<int, int> _halls = new Dictionary<int, int>();
        private readonly Dictionary<int, long> _deadlines = new Dictionary<int, long>();
        private readonly Dictionary<Session, int> _waiting = new Dictionary<Session, int>();

        /// <summary>
        /// Tests shorten a chaotic announce's wait to this many seconds (0: as asked).
        /// </summary>
        public int ChaoticWait;

        // ---------------------------------------------------------------- global map

        private bool HandleGlobalMap(Session s, short id, byte cb, object body)
        {
            var c = s.Character;
            var map = World.GlobalMap;
            if (s.Location == null || s.Location.Kind != "globalmap")
                return id == 389 || id == 390 || id == 392 || id == 436;
            switch (id)
            {
                case 389:
                {
                    var path = MapPath(c, c.MapPosition, Body<SingleIntMessage>(body).Value);
                    var move = new BeginMoveResponseMessage();
                    for (var i = 0; i + 1 < path.Count; i++)
                        move.Transitions.Add(new Transition(path[i], path[i + 1], map.Edges.First(e => (e[0] == path[i] && e[1] == path[i + 1]) || (e[1] == path[i] && e[0] == path[i + 1]))[2]));
                    if (path.Count > 1)
                        c.MapPosition = path[path.Count - 1];
                    else
                        move.Transitions.Add(new Transition(c.MapPosition, c.MapPosition, 0));
                    s.Send(427, move, cb);
                    return true;
                }
                case 390:
                {
                    var vertex = map.Vertices.FirstOrDefault(v => v.Id == c.MapPosition);
                    if (vertex == null)
                        return true;
                    if (vertex.Type == "Exit" && World.Location(vertex.Location) != null)
                        EnterLocation(s, World.Location(vertex.Location));
                    else if (vertex.Type == "Combat" && !c.Completed.Contains(vertex.Id))
                    {
                        var bot = MapBot;
                        var scouting = new ScoutingResponseMessage(bot.Rating, bot.Exp, bot.Reward.Talls);
                        foreach (var race in vertex.Monsters.GroupBy(r => r))
                            scouting.Monsters.Add(new RaceInfo(race.Key, race.Count()));
                        s.Send(430, scouting, cb);
                    }
                    return true;
                }
                case 392:
                {
                    var vertex = map.Vertices.FirstOrDefault(v => v.Id == c.MapPosition);
                    if (vertex != null && vertex.Type == "Combat" && !c.Completed.Contains(vertex.Id))
                        StartCombat(s, vertex.Id);
                    return true;
                }
                case 436:
                {
                    var mount = c.Inventory.Where(i => i.Slot != 0).Select(i => World.Thing(i.Thing)).FirstOrDefault(t => t != null && t.SubType >= 23 && t.SubType <= 27);
                    if (mount != null)
                        s.Send(437, new TextMessage(mount.Skin), cb);
                    return true;
                }
            }
            return false;
        }

        // Who fights at a global map vertex: the map's own bot, else the arena's.
        private Bot MapBot
        {
            get { return World.GlobalMap.Bot ?? World.Bot; }
        }

        private void SendGlobalPosition(Session s)
        {
            var c = s.Character;
            var root = World.GlobalMap.Vertices.Where(v => v.Root == 1).Select(v => v.Id).FirstOrDefault();
            var position = new GlobalPositionResponseMessage(root, c.MapPosition);
            var bits = new long[World.GlobalMap.Vertices.Max(v => v.Id) / 64 + 1];
            foreach (var id in c.Completed.Concat(World.GlobalMap.Vertices.Where(v => v.Type != "Combat").Select(v => v.Id)))
                bits[id / 64] |= 1L << (id % 64);
            position.Completed.AddRange(bits);
            s.Send(428, position);
        }

        /// <summary>
        /// Shortest path by edges; an unbeaten combat vertex can be the goal but not a step on the way.
        /// </summary>
        private List<int> MapPath(Character c, int from, int to)
        {
            var previous = new Dictionary<int, int> { { from, from } };
            var queue = new Queue<int>();
            queue.Enqueue(from);
            while (queue.Count > 0 && !previous.ContainsKey(to))
            {
                var at = queue.Dequeue();
                var vertex = World.GlobalMap.Vertices.FirstOrDefault(v => v.Id == at);
                if (at != from && vertex != null && vertex.Type == "Combat" && !c.Completed.Contains(at))
                    continue;
                foreach (var e in World.GlobalMap.Edges)
                {
                    var next = e[0] == at ? e[1] : e[1] == at ? e[0] : -1;
                    if (next >= 0 && !previous.ContainsKey(next))
                    {
                        previous[next] = at;
                        queue.Enqueue(next);
                    }
                }
            }
            var path = new List<int>();
            if (!previous.ContainsKey(to))
                return path;
            for (var at = to; at != from; at = previous[at])
                path.Insert(0, at);
            path.Insert(0, from);
            return path;
        }

        // ---------------------------------------------------------------- combat

        private bool HandleCombat(Session s, short id, byte cb, object body)
        {
            var combat = s.Combat;
            switch (id)
            {
                case 246:
                    if (combat == null)
                        StartCombat(s, -1, true);
                    return true;
                case 72:
                {
                    int waited;
                    var announce = _waiting.TryGetValue(s, out waited) ? _announces.FirstOrDefault(a => a.Id == waited) : null;
                    if (announce != null && announce.LeaderId == s.Character.Id)
                        StartAnnounced(announce);
                    else if (combat == null && announce == null)
                        StartCombat(s, -1);
                    return true;
                }
                case 15:
                {
                    var announce = _announces.FirstOrDefault(a => a.Id == Body<SingleIntMessage>(body).Value && _halls[a.Id] == s.Character.Location);
                    if (combat != null || announce == null || _waiting.Count(w => w.Value == announce.Id) >= announce.MaxCount)
                    {
                        s.Send(16, new TextMessage(announce == null ? "The fight is gone" : "The fight is full"), cb);
                        return true;
                    }
                    _waiting[s] = announce.Id;
                    s.Send(16, new TextMessage(""), cb);
                    EnterLocation(s, World.Locations.First(l => l.Kind == "wait" && l.Scene == (announce.ClaimType == 0 ? "ChaoticWait" : "QuestCombatWait")));
                    return true;
                }
                case 43:
                case 391:
                {
                    var m = id == 43 ? Body<ChaoticAnnounceRequestMessage>(body) : new ChaoticAnnounceRequestMessage(30, 300, 2, false);
                    var c = s.Character;
                    if (s.Location == null || s.Location.Kind != "announces")
                        return true;
                    AddAnnounce(s.Location.Id, c, Math.Max(2, m.FighterCount), Math.Min(900, Math.Max(1, m.Time)), m.Timeout, id == 43 ? 0 : 1);
                    return true;
                }
                case 221:
                    if (combat != null)
                        EndCombat(s, false);
                    return true;
                case 313:
                    // Nobody here summons, so every invitation is already over.
                    s.Send(327, new BooleanStringMessage(false) { Message = "The invitation is over" }, cb);
                    return true;
            }
            if (combat == null || combat.Over)
                return id == 25 || id == 27 || id == 28 || id == 30 || id == 52 || id == 138 || id == 308 || id == 335 || id == 96 || id == 309 ||
                       id == 164 || id == 166 || id == 168 || id == 372 || id == 108 || id == 373;
            switch (id)
            {
                case 25:
                {
                    var m = Body<CombatMoveRequestMessage>(body);
                    var distance = HexRange(combat.X, combat.Y, m.X, m.Y);
                    var ok = combat.Type == Combat.WALK && m.Round == combat.Round && distance * 2 <= combat.Movement && Passable(m.X, m.Y) && !(m.X == combat.BotX && m.Y == combat.BotY);
                    if (ok)
                    {
                        combat.X = m.X;
                        combat.Y = m.Y;
                        combat.Movement -= distance * 2;
                    }
                    s.Send(26, new ConfirmMoveResponseMessage(s.Character.Id, ok) { X = combat.X, Y = combat.Y, Haunting = true }, cb);
                    s.Send(336, new RefreshTimeUnitsResponseMessage(combat.Movement, combat.Action, MAX_UNITS));
                    if (ok && combat.First)
                        EndRound(s);
                    return true;
                }
                case 28:
                {
                    var m = Body<CombatRequestMessage>(body);
                    if (combat.Type == Combat.FIGHT && m.RoundNum == combat.Round)
                        foreach (var kick in m.Kicks.Where(k => combat.Action >= 2))
                        {
                            // A spell in a fight round comes as a kick of action type 1.
                            var spell = kick.ActionType == 1 ? World.Spell(kick.SpellId ?? 0) : null;
                            if (kick.ActionType == 1 && (spell == null || !s.Character.Spells.Contains(spell.Id) || s.Character.Mana < spell.Mana))
                                continue;
                            if (spell != null)
                            {
                                s.Character.Mana -= spell.Mana;
                                combat.Casts.Add(spell.Id);
                            }
                            else
                                combat.Kicks.Add(kick);
                            combat.Action -= 2;
                        }
                    s.Send(336, new RefreshTimeUnitsResponseMessage(combat.Movement, combat.Action, MAX_UNITS));
                    if (combat.First && combat.Kicks.Count > 0 && !combat.AwaitAnimation)
                        EndRound(s);
                    return true;
                }
                case 52:
                {
                    var m = Body<CastSpellRequestMessage>(body);
                    var spell = World.Spell(m.SpellId);
                    if (combat.Type == Combat.FIGHT && m.Round == combat.Round && spell != null && s.Character.Spells.Contains(spell.Id) && s.Character.Mana >= spell.Mana)
                    {
                        s.Character.Mana -= spell.Mana;
                        combat.Casts.Add(spell.Id);
                    }
                    return true;
                }
                case 27:
                    if (Body<SingleIntMessage>(body).Value == combat.Round && !combat.AwaitAnimation)
                        EndRound(s);
                    return true;
                case 30:
                    if (combat.AwaitAnimation && Body<SingleIntMessage>(body).Value == combat.Round)
                        AfterAnimation(s);
                    return true;
                case 138:
                case 308:
                case 335:
                {
                    var m = Body<UseQuickButtonRequestMessage>(body);
                    var type = id == 308 ? 1 : id == 138 ? 3 : 4;
                    var skill = id == 138 ? World.Skills.FirstOrDefault(x => x.Id == m.ButtonId) : null;
                    if (skill != null && combat.Expower >= skill.Expower)
                        combat.Expower -= skill.Expower;
                    // A quick slot's button id is its thing's id; a use spends one of that thing's stack.
                    var item = id == 335 ? s.Character.Inventory.FirstOrDefault(i => i.Slot == 0 && i.Thing == m.ButtonId) : null;
                    if (item != null)
                        Use(s.Character, item, World.Thing(item.Thing));
                    s.Send(139, new UseButtonResponseMessage(m.Round, type, m.ButtonId, false), cb);
                    return true;
                }
                case 373:
                {
                    var m = Body<GetActionEffectDescriptionRequestMessage>(body);
                    var spell = World.Spell(m.ButtonId);
                    var effect = new ActionEffectDescriptionMessage();
                    if (spell != null)
                        effect.ActionEffectItems.Add(new ActionEffectDescriptionMessageItem(1, spell.Damage, spell.Damage));
                    s.Send(409, new GetActionEffectDescriptionResponseMessage(m.ButtonType, m.ButtonId, m.TargetId, effect), cb);
                    return true;
                }
                case 309:
                {
                    // Charge is bought up to its maximum at the price of key 5.
                    Cash price;
                    if (!World.Prices.TryGetValue(EXPOWER_PRICE, out price) || !Pay(s, cb, price))
                        return true;
                    combat.Expower = MAX_EXPOWER;
                    s.Send(318, new BuyExpowerResponseMessage(combat.Expower), cb);
                    SendCombatIndicators(s, 352);
                    SendPanel(s);
                    return true;
                }
                case 96:
                    // Haunting the bot is on with its id and off with 0.
                    s.Send(231, new BooleanStringMessage(Body<SingleIntMessage>(body).Value == Combat.BOT_ID), cb);
                    return true;
                case 164:
                {
                    // Characters of other accounts can be summoned.
                    var list = new MercenaryListResponceMessage(false);
                    foreach (var other in World.Characters.Where(x => x.Account != s.Character.Account))
                        list.Users.Add(RowInfo(other));
                    s.Send(165, list, cb);
                    return true;
                }
                case 166:
                {
                    var ok = World.Characters.Any(x => x.Id == Body<SingleIntMessage>(body).Value && x.Account != s.Character.Account);
                    s.Send(167, new BooleanStringMessage(ok) { Message = ok ? null : "Nobody can be summoned" }, cb);
                    return true;
                }
                case 168:
                    s.Send(169, new SingleIntMessage(SUMMON_ENABLE), cb);
                    return true;
                case 372:
                {
                    // A fighter's enchantments are its state groups.
                    var user = Body<SingleIntMessage>(body).Value;
                    var groups = new StateGroupsOnUserResponseMessage(user);
                    foreach (var e in Enchantments(s, user))
                        groups.Groups.Add(new StateGroup(e, 1, 1));
                    s.Send(408, groups, cb);
                    return true;
                }
                case 108:
                {
                    var user = Body<SingleSignIntMessage>(body).Value;
                    var items = new UserEnchantmentsResponseMessage(user);
                    foreach (var e in Enchantments(s, user))
                        items.Items.Add(new UserEnchantmentsResponseItem(e, 1, 1, 3) { Sources = { new UserEnchantmentsResponseSource(user, 10) } });
                    s.Send(109, items, cb);
                    return true;
                }
            }
            return false;
        }

        // The enchantments of a fighter: one's own character, the rival or the bot; none for anyone else.
        private List<int> Enchantments(Session s, int user)
        {
            if (user == s.Character.Id)
                return s.Character.Enchantments;
            if (user != Combat.BOT_ID)
                return new List<int>();
            return s.Combat.Rival != null ? s.Combat.Rival.Enchantments : s.Combat.Bot.Enchantments;
        }

        // ---------------------------------------------------------------- fight announces and waiting rooms

        /// <summary>
        /// An announce belongs to its hall; claim type 0 is chaotic (its fight starts when the wait ends), others wait for the leader.
        /// </summary>
        private void AddAnnounce(int hall, Character leader, int players, int waitSeconds, int roundTime, int claimType)
        {
            var announce = new FightAnnounce(_announces.Select(a => a.Id).DefaultIfEmpty(0).Max() + 1, 1, players, 1, 99, waitSeconds * 1000, roundTime, claimType)
            {
                LeaderId = leader.Id, LeaderLogin = leader.Login, LeaderAvatar = leader.Avatar ?? ""
            };
            _announces.Add(announce);
            _halls[announce.Id] = hall;
            _deadlines[announce.Id] = Now() + waitSeconds * 1000L;
            foreach (var other in _server.Sessions().Where(x => x.Location != null && x.Location.Id == hall))
                other.Send(17, Announce(announce));
            if (claimType == 0)
                new Timer(_ => { lock (World) StartAnnounced(announce); }, null, (ChaoticWait > 0 ? ChaoticWait : waitSeconds) * 1000L, Timeout.Infinite);
        }

        private FightAnnounce Announce(FightAnnounce a, int type = 1)
        {
            return new FightAnnounce(a.Id, type, a.MaxCount, a.MinLevel, a.MaxLevel, (int)Math.Max(1, _deadlines[a.Id] - Now()), a.RoundTimeout, a.ClaimType)
            {
                LeaderId = a.LeaderId, LeaderLogin = a.LeaderLogin, LeaderAvatar = a.LeaderAvatar
            };
        }

        /// <summary>
        /// Ends an announce: it leaves its hall's list, and its waiting players go to the fight.
        /// </summary>
        private void StartAnnounced(FightAnnounce announce)
        {
            if (!_announces.Remove(announce))
                return;
            foreach (var other in _server.Sessions().Where(x => x.Location != null && x.Location.Id == _halls[announce.Id]))
                other.Send(17, Announce(announce, 2));
            foreach (var waiting in _waiting.Where(w => w.Value == announce.Id).Select(w => w.Key).ToList())
            {
                _waiting.Remove(waiting);
                if (waiting.Combat == null && waiting.Character != null)
                    StartCombat(waiting, -1, false, announce.ClaimType == 0);
            }
        }

        private bool Passable(int x, int y)
        {
            return x >= 1 && y >= 1 && x <= World.Arena.Size && y <= World.Arena.Size;
        }

        /// <summary>
        /// The client's hex distance (HexUtils.range) on server coordinates; 0 for the same cell.
        /// </summary>
        private static int HexRange(int a1, int b1, int a2, int b2)
        {
            int dx = Math.Abs(a2 - a1), dy = Math.Abs(b2 - b1);
            var ways = a2 >= a1 ? Math.Abs((b2 - b1) / 2) : dy - Math.Abs((b2 - b1) / 2);
            if (b1 / 2 * 2 == b1)
                ways = dy - ways;
            var step = Math.Min(dx, dy);
            var garant = (step - ways) * 2;
            if (garant < 0)
            {
                garant = 0;
                ways = step;
            }
            return (step > 0 ? garant + ways : 0) + Math.Abs(dx - dy);
        }

        /// <summary>
        /// In the first fight the bot stands one walk away, a round ends on the hero's move or blow, and each round's
        /// blow takes half the bot's life, so the fight lasts the tutorial's two fight rounds.
        /// </summary>
        private void StartCombat(Session s, int vertex, bool first = false, bool pvp = false)
        {
            var c = s.Character;
            var rival = pvp ? World.Characters.FirstOrDefault(x => x.Account != c.Account) : null;
            var arena = World.Arena;
            var middle = (arena.Size + 1) / 2;
            var bot = vertex >= 0 ? MapBot : World.Bot;
            var combat = new Combat { Bot = bot, BotLife = bot.Life, ReturnLocation = c.Location, Vertex = vertex, X = 2, Y = middle, BotX = first ? 5 : arena.Size - 1, BotY = middle, First = first, Rival = rival };
            s.Combat = combat;
            var elements = new List<Dictionary<string, string>>
            {
                new Dictionary<string, string> { { "id", "10" }, { "path", "" }, { "fighter", "1" }, { "race", c.Race.ToString() }, { "gender", c.Gender.ToString() } },
                rival != null
                    ? new Dictionary<string, string> { { "id", "11" }, { "path", "" }, { "fighter", "1" }, { "race", rival.Race.ToString() }, { "gender", rival.Gender.ToString() } }
                    : new Dictionary<string, string> { { "id", "11" }, { "path", combat.Bot.Path }, { "fighter", "1" }, { "bot", "1" }, { "race", combat.Bot.Race.ToString() } }
            };
            var passable = arena.Elements.Where(e => Int(e, "passable") != 0).Select(e => Int(e, "id")).FirstOrDefault();
            var parts = new List<int[]>();
            for (var x = 1; x <= arena.Size; x++)
                for (var y = 1; y <= arena.Size; y++)
                    parts.Add(new[] { passable, x, y });
            Leave(s);
            s.Location = arena;
            s.Send(301, new Transport.Messages.Common.List.TwoIntMessage(arena.Id, vertex >= 0 && World.GlobalMap.CombatMap != 0 ? World.GlobalMap.CombatMap : arena.Map));
            s.Send(7, new LocationResponseMessage(LocationXml(arena, elements, parts), false));
        }

        /// <summary>
        /// After the combat scene is loaded (MapLoaded): fighters, buttons, then round 1 (wear follows the walk round).
        /// </summary>
        private void StartCombatRound(Session s)
        {
            var c = s.Character;
            var combat = s.Combat;
            if (combat.Round > 0)
                return;
            var players = new PlayersDescResponseMessage();
            players.Players.Add(new PlayerDescMessage(10, c.Level, 1, c.Id, c.Gender, c.Race, false, combat.X, combat.Y) { Login = c.Login, Avatar = c.Avatar ?? "" });
            var rival = combat.Rival;
            players.Players.Add(rival != null
                ? new PlayerDescMessage(11, rival.Level, 2, Combat.BOT_ID, rival.Gender, rival.Race, false, combat.BotX, combat.BotY) { Login = rival.Login, Avatar = rival.Avatar ?? "" }
                : new PlayerDescMessage(11, combat.Bot.Level, 2, Combat.BOT_ID, 1, combat.Bot.Race, true, combat.BotX, combat.BotY) { Login = combat.Bot.Login, Avatar = "" });
            s.Send(23, players);
            var dodges = new UpdateButtonsResponseMessage();
            foreach (var dodge in c.Dodges)
                dodges.Buttons.Add(new UpdateButtonMessage(dodge, 0) { Phase = Combat.FIGHT, Enabled = true, CanActivate = true, Recharge = 0, Count = 1 });
            s.Send(314, dodges);
            var skills = new UpdateButtonsResponseMessage();
            foreach (var skill in World.Skills.Where(x => x.Expower > 0 && c.Masteries.ContainsKey(x.Id)))
                skills.Buttons.Add(new UpdateButtonMessage(skill.Id, 0) { Phase = Combat.FIGHT, Enabled = true, CanActivate = true, Target = 4, ExpowerCost = skill.Expower });
            s.Send(315, skills);
            var slots = new UpdateButtonsResponseMessage();
            foreach (var item in c.Inventory.Where(i => i.Slot == 0 && World.Thing(i.Thing) != null && World.Thing(i.Thing).Use != 0))
                slots.Buttons.Add(new UpdateButtonMessage(item.Thing, 0) { Phase = Combat.FIGHT, Enabled = true, CanActivate = true, Count = item.Qty });
            s.Send(347, slots);
            var book = new RefreshSpellbookResponseMessage();
            foreach (var spell in c.Spells.Select(World.Spell).Where(x => x != null))
                book.Items.Add(new RefreshSpellbookResponseItem(spell.Id, spell.Probability, spell.Mana, false));
            s.Send(316, book);
            s.Send(358, new SingleBoolMessage(false));
            SendCombatIndicators(s, 353);
            s.Send(169, new SingleIntMessage(SUMMON_ENABLE));
            NewRound(s, Combat.WALK);
            s.Send(415, new EmptyMessage());
        }

        private void SendCombatIndicators(Session s, short id)
        {
            var c = s.Character;
            var combat = s.Combat;
            var message = new IndicatorsResponseMessage();
            message.Indicators.Add(new CharacterIndicatorsMessage(c.Id, c.Life, c.MaxLife, c.Mana, c.MaxMana, c.Energy, c.MaxEnergy, combat.Expower, MAX_EXPOWER) { Dead = c.Life <= 0 });
            message.Indicators.Add(new CharacterIndicatorsMessage(Combat.BOT_ID, combat.BotLife, combat.Bot.Life, combat.Bot.Mana, combat.Bot.Mana, 0, 0, 0, 0) { Dead = combat.BotLife <= 0 });
            s.Send(id, message);
        }

        private void NewRound(Session s, int type)
        {
            var combat = s.Combat;
            combat.Round++;
            combat.Type = type;
            combat.Movement = type == Combat.WALK ? MOVEMENT_UNITS : 0;
            combat.Action = type == Combat.FIGHT ? ACTION_UNITS : 0;
            combat.Kicks.Clear();
            combat.Casts.Clear();
            s.Send(24, new NewRoundResponseMessage(combat.Round, combat.Time * 1000, type, combat.Movement, combat.Action, MAX_UNITS));
            var round = combat.Round;
            if (combat.Timer != null)
                combat.Timer.Dispose();
            // The round also ends when its time runs out, as the client's phase timer shows.
            combat.Timer = new Timer(_ =>
            {
                lock (World)
                    if (s.Combat == combat && combat.Round == round && !combat.Over)
                    {
                        if (combat.AwaitAnimation)
                            AfterAnimation(s);
                        else
                            EndRound(s);
                    }
            }, null, (combat.Time + 2) * 1000, Timeout.Infinite);
        }

        private void EndRound(Session s)
        {
            var c = s.Character;
            var combat = s.Combat;
            if (combat.Type == Combat.WALK)
            {
                // The client dresses only characters it has built, frames after 23 (their bundles load first).
                if (combat.Round == 1)
                {
                    var wear = new WearResponseMessage(c.Id);
                    foreach (var item in c.Inventory.Where(i => i.Slot != 0))
                    {
                        var t = World.Thing(item.Thing);
                        wear.Slots.Add(new InventorySlotMessage(item.Slot, t.Skin ?? "") { InventoryId = item.Inv, Subtype = t.SubType, Range = t.Range });
                    }
                    s.Send(36, wear);
                    // The character's enchantments show as states once it is built.
                    if (c.Enchantments.Count > 0)
                        s.Send(407, new Transport.Messages.Common.List.ListIntMessage { Value = { c.Id } });
                }
                BotWalk(s);
                NewRound(s, Combat.FIGHT);
                return;
            }
            var animation = new AnimationResponseMessage(true);
            var weapon = c.Inventory.Where(i => i.Slot == 11 || i.Slot == 12).Select(i => World.Thing(i.Thing)).FirstOrDefault(t => t != null);
            var range = weapon != null && weapon.Range > 0 ? weapon.Range : 1;
            var distance = HexRange(combat.X, combat.Y, combat.BotX, combat.BotY);
            foreach (var kick in combat.Kicks.Take(combat.First ? 1 : combat.Kicks.Count))
            {
                if (combat.BotLife <= 0 || kick.Target != Combat.BOT_ID || distance > range)
                    continue;
                var damage = combat.First ? (combat.Bot.Life + 1) / 2 : Damage(c, weapon);
                combat.BotLife = Math.Max(0, combat.BotLife - damage);
                animation.Groups.Add(Hit(kick.ActionType == 4 ? 3 : 2, c.Id, Combat.BOT_ID, "attack", damage));
            }
            foreach (var spell in combat.Casts.Select(World.Spell))
            {
                if (combat.BotLife <= 0)
                    break;
                combat.BotLife = Math.Max(0, combat.BotLife - spell.Damage);
                animation.Groups.Add(Hit(1, c.Id, Combat.BOT_ID, "cast_4", spell.Damage));
            }
            if (combat.BotLife > 0 && distance == 1)
            {
                var damage = _random.Next(combat.Bot.MinDamage, combat.Bot.MaxDamage + 1);
                damage = Math.Max(1, damage - Armor(c) / 5);
                c.Life = Math.Max(0, c.Life - damage);
                animation.Groups.Add(Hit(2, Combat.BOT_ID, c.Id, "attack", damage));
            }
            combat.AwaitAnimation = true;
            s.Send(29, animation);
            SendCombatIndicators(s, 352);
            if (animation.Groups.Count == 0)
                AfterAnimation(s);
        }

        private AnimationGroupMessage Hit(int actionType, int source, int target, string animation, int damage)
        {
            var stance = new AnimationItemMessage(1, source, target, animation, 0);
            stance.Items.Add(new AnimationItemMessage(2, source, target, "change_life", -damage));
            var group = new AnimationGroupMessage(actionType);
            group.Items.Add(stance);
            return group;
        }

        private int Damage(Character c, Thing weapon)
        {
            int min = 1, max = 3;
            if (weapon != null && weapon.Params.ContainsKey("MinDamage"))
            {
                min = weapon.Params["MinDamage"];
                max = weapon.Params.ContainsKey("MaxDamage") ? weapon.Params["MaxDamage"] : min;
            }
            int strength;
            c.Stats.TryGetValue("Strength", out strength);
            return _random.Next(min, max + 1) + strength / 5;
        }

        private int Armor(Character c)
        {
            return c.Inventory.Where(i => i.Slot != 0).Select(i => World.Thing(i.Thing)).Where(t => t != null && t.Params.ContainsKey("Armor")).Sum(t => t.Params["Armor"]);
        }

        /// <summary>
        /// The bot steps up to three cells towards the hero.
        /// </summary>
        private void BotWalk(Session s)
        {
            var combat = s.Combat;
            if (combat.BotLife <= 0)
                return;
            int bestX = combat.BotX, bestY = combat.BotY, best = HexRange(combat.BotX, combat.BotY, combat.X, combat.Y);
            for (var x = 1; x <= World.Arena.Size; x++)
                for (var y = 1; y <= World.Arena.Size; y++)
                {
                    var toHero = HexRange(x, y, combat.X, combat.Y);
                    if (toHero > 0 && toHero < best && HexRange(combat.BotX, combat.BotY, x, y) <= MOVEMENT_UNITS / 2)
                    {
                        best = toHero;
                        bestX = x;
                        bestY = y;
                    }
                }
            if (bestX == combat.BotX && bestY == combat.BotY)
                return;
            combat.BotX = bestX;
            combat.BotY = bestY;
            s.Send(26, new ConfirmMoveResponseMessage(Combat.BOT_ID, true) { X = bestX, Y = bestY, Haunting = true });
        }

        private void AfterAnimation(Session s)
        {
            var combat = s.Combat;
            combat.AwaitAnimation = false;
            if (combat.BotLife <= 0 || s.Character.Life <= 0)
                EndCombat(s, combat.BotLife <= 0);
            else
            {
                SendCombatIndicators(s, 353);
                NewRound(s, Combat.WALK);
            }
        }

        /// <summary>
        /// Rewards a win (experience, talls, loot, quest kills, the map vertex), sends the way back as a delayed
        /// location, then the results.
        /// </summary>
        private void EndCombat(Session s, bool won)
        {
            var c = s.Character;
            var combat = s.Combat;
            combat.Over = true;
            if (combat.Timer != null)
                combat.Timer.Dispose();
            var result = new CombatResultResponseMessage(won ? 1 : 2);
            result.Participants.Add(new CombatParticipantResultMessage(c.Id, c.Login, 1, won ? combat.Bot.Reward.Talls : 0, won ? combat.Bot.Exp : 0));
            result.Participants.Add(new CombatParticipantResultMessage(Combat.BOT_ID, combat.Rival != null ? combat.Rival.Login : combat.Bot.Login, 2, 0, 0));
            if (won)
            {
                c.Cash.Add(combat.Bot.Reward);
                if (combat.Bot.Loot != 0)
                {
                    var item = AddItem(c, combat.Bot.Loot, 1);
                    var t = World.Thing(combat.Bot.Loot);
                    result.Items.Add(new DialogDescriptionItemMessage(t.Id, 1, 1, t.Image) { InventoryId = item.Inv, Thinglevel = t.Level, Thingsubtype = t.SubType });
                }
                foreach (var quest in World.Quests.Where(q => q.KillRace == combat.Bot.Race && c.Quests.ContainsKey(q.Id) && c.Quests[q.Id] >= 0))
                    c.Quests[quest.Id]++;
                if (combat.Vertex >= 0 && !c.Completed.Contains(combat.Vertex))
                    c.Completed.Add(combat.Vertex);
                AddExperience(s, combat.Bot.Exp);
                TaskProgress(s, 1);
            }
            foreach (var item in c.Inventory.Where(i => i.Slot != 0 && World.Thing(i.Thing).Durability > 0))
            {
                item.Wear = Math.Min(World.Thing(item.Thing).Durability, item.Wear + 1);
                if (item.Wear * 5 >= World.Thing(item.Thing).Durability)
                {
                    var t = World.Thing(item.Thing);
                    result.WearWarningInventory.Add(new DialogDescriptionItemMessage(t.Id, 1, item.Wear, t.Image) { InventoryId = item.Inv, SlotId = item.Slot });
                }
            }
            c.Life = Math.Max(1, c.Life);
            var back = World.Location(combat.ReturnLocation) ?? World.Locations.First();
            s.Location = back;
            c.Location = back.Id;
            s.Send(301, new Transport.Messages.Common.List.TwoIntMessage(back.Id, back.Map));
            s.Send(7, new LocationResponseMessage(LocationXml(back), true));
            s.Send(351, result);
            s.Combat = null;
            SendPanel(s);
            SendIndicators(s);
            SendNpcFaces(s);
        }
    }
}

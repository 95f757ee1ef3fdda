// Stand-in for the game server: the world data (world.json) it serves and changes in memory.
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace GameServer
{
    public class Cash
    {
        public float Talls, Gold;
        public int Crystals;

        public Cash Times(int n) { return new Cash { Talls = Talls * n, Gold = Gold * n, Crystals = Crystals * n }; }
        public bool Covers(Cash price) { return Talls >= price.Talls && Gold >= price.Gold && Crystals >= price.Crystals; }
        public void Add(Cash c, int sign = 1) { Talls += sign * c.Talls; Gold += sign * c.Gold; Crystals += sign * c.Crystals; }
    }

    public class Account
    {
        public string Email, Password, GameKey;
        public List<string> Devices = new List<string>();
        public List<string> Networks = new List<string>();
    }

    public class Item
    {
        public int Inv, Thing, Qty = 1, Slot, Wear;
    }

    public class Character
    {
        public int Id, Race, Gender, Class, Level, Location, Life, MaxLife, Mana, MaxMana, Energy, MaxEnergy, FreeSkills, PendingLevels;
        public string Login, Account, Avatar, Clan;
        public long Exp, NextExp, LastEnter;
        public bool Vip;
        public Cash Cash = new Cash();
        public Dictionary<string, int> Stats = new Dictionary<string, int>();
        public List<Item> Inventory = new List<Item>(), Storage = new List<Item>();
        public List<int> Spells = new List<int>(), Dodges = new List<int>(), Completed = new List<int>();
        public Dictionary<int, int> Masteries = new Dictionary<int, int>(), Professions = new Dictionary<int, int>();
        public Dictionary<int, int> Quests = new Dictionary<int, int>(), Tasks = new Dictionary<int, int>();
        public int MapPosition, BonusDays;
        public System.DateTime BonusDay;
        public List<int> Enchantments = new List<int>();
    }

    public class Thing
    {
        public int Id, SubType, Rarity, Level, Slot, Tab, Durability, Range, Use;
        public string Image, Skin;
        public Cash Price = new Cash();
        public Dictionary<string, int> Params = new Dictionary<string, int>();
        public Recipe Recipe; // set for a recipe: what crafting it takes and makes
    }

    public class Recipe
    {
        public int Profession, Value, Success, Result, Count = 1;
        public float Cost; // talls per craft
        public Dictionary<int, int> Components = new Dictionary<int, int>();
    }

    public class Spell
    {
        public int Id, Side, Phase, Target, Mana, Probability, Damage, Rarity;
        public Cash Price = new Cash();
    }

    public class Location
    {
        public int Id, Map, Size;
        public string Scene, Kind;
        public List<Dictionary<string, JsonElement>> Elements = new List<Dictionary<string, JsonElement>>();
        public List<Dictionary<string, JsonElement>> Objects = new List<Dictionary<string, JsonElement>>();
        public List<int> Goods = new List<int>();
    }

    public class Forward
    {
        public string Text;
        public int To, Type = 1, Accept, Complete;
    }

    public class Npc
    {
        public int Id, Location;
        public string Name, Avatar, Description;
        public Dictionary<int, string> Phrases = new Dictionary<int, string>();
        public Dictionary<int, List<Forward>> Forwards = new Dictionary<int, List<Forward>>();
    }

    public class Quest
    {
        public int Id, Npc, Level, KillRace, KillCount, Exp;
        public string Name, Goal, Monster;
        public Cash Reward = new Cash();
        public List<int> Things = new List<int>();
    }

    public class Vertex
    {
        public int Id, Location, Root;
        public string Type;
        public List<int> Monsters = new List<int>();
    }

    public class GlobalMap
    {
        // CombatMap: the map id a fight at a vertex reports (301); Bot: who fights there.
        public int Location, CombatMap;
        public Bot Bot;
        public List<Vertex> Vertices = new List<Vertex>();
        public List<int[]> Edges = new List<int[]>();
    }

    public class Bot
    {
        public int Race, Level, Life, Mana, MinDamage, MaxDamage, Exp, Rating, Loot;
        public string Login, Path;
        public Cash Reward = new Cash();
        public List<int> Enchantments = new List<int>();
    }

    public class Lot
    {
        public int Id, Thing, Qty, Seller, Inv;
        public string SellerLogin;
        public Cash Price = new Cash();
        public bool Single;
    }

    public class DailyTask
    {
        public int Id, Max, Thing, Currency, Amount, Kind;
    }

    public class PaymentButton
    {
        public int Id, Amount, Bonus, Gold;
        public string Sku;
    }

    public class Skill
    {
        public int Mastery, Id, Max, Class, Expower; // Class: the class whose tree holds the skill, 0 for a general one; Expower: its charge cost in combat
    }

    public class Profession
    {
        public int Id, Group, Max;
    }

    public class World
    {
        public int ClientVersion, TravelCost;
        public int AdRewardThing, AdReward; // what a watched rewarded video gives (448)
        public List<Account> Accounts = new List<Account>();
        public List<Character> Characters = new List<Character>();
        public List<Thing> Things = new List<Thing>();
        public List<Spell> Spells = new List<Spell>();
        public List<Location> Locations = new List<Location>();
        public List<Npc> Npcs = new List<Npc>();
        public List<Quest> Quests = new List<Quest>();
        public GlobalMap GlobalMap = new GlobalMap();
        public Location Arena = new Location();
        public Bot Bot = new Bot();
        public List<Lot> Market = new List<Lot>();
        public List<DailyTask> DailyTasks = new List<DailyTask>();
        public Dictionary<int, List<PaymentButton>> Payments = new Dictionary<int, List<PaymentButton>>();
        public Dictionary<int, Cash> Prices = new Dictionary<int, Cash>();
        public List<Skill> Skills = new List<Skill>();
        public List<Profession> Professions = new List<Profession>();
        public List<string> RandomLogins = new List<string>();
        public Dictionary<string, int> NewCharacter = new Dictionary<string, int>();
        public List<int> StartThings = new List<int>();
        public List<Dictionary<string, int>> Announces = new List<Dictionary<string, int>>();

        public static World Load(string path)
        {
            var options = new JsonSerializerOptions { IncludeFields = true, PropertyNameCaseInsensitive = true, ReadCommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
            return JsonSerializer.Deserialize<World>(File.ReadAllText(path), options);
        }

        public Thing Thing(int id) { return Things.FirstOrDefault(t => t.Id == id); }
        public Spell Spell(int id) { return Spells.FirstOrDefault(s => s.Id == id); }
        public Location Location(int id) { return Locations.FirstOrDefault(l => l.Id == id); }
        public Npc Npc(int id) { return Npcs.FirstOrDefault(n => n.Id == id); }
        public Quest Quest(int id) { return Quests.FirstOrDefault(q => q.Id == id); }
        public Account AccountByKey(string key) { return key == null ? null : Accounts.FirstOrDefault(a => a.GameKey == key); }

        public int NextInventoryId()
        {
            return Characters.SelectMany(c => c.Inventory.Concat(c.Storage)).Select(i => i.Inv).Concat(Market.Select(l => l.Inv)).DefaultIfEmpty(0).Max() + 1;
        }
    }
}

// Stand-in for the game server: stats, skills, spell book, professions, level-up, daily tasks, payments (in-game currency only).
using System;
using System.Linq;
using Transport.Messages.Common;
using Transport.Messages.Common.Descriptions.Effects;
using Transport.Messages.Common.List;
using Transport.Messages.Common.Single;
using Transport.Messages.Common.User;
using Transport.Messages.Requests.Hints;
using Transport.Messages.Requests.Payments;
using Transport.Messages.Responses.Gui.Dailytasks;
using Transport.Messages.Responses.Hints;
using Transport.Messages.Responses.Payments;
using Transport.Messages.Responses.Payments.Playmarket;
using Transport.Messages.Responses.User;
using Transport.Messages.Responses.User.Enchantments;
using Transport.Messages.Responses.User.Professions;

namespace GameServer
{
    public partial class Game
    {
        private const int REPARTITION_CLASS_MASTERY = 2, ABILITY_STUDY = 27, BONUS_THING = 105;
        private static readonly string[] STATS = { "Strength", "Dexterity", "Constitution", "Intelligence", "Wisdom", "Luck", "Reaction" };

        private bool HandleUser(Session s, short id, byte cb, object body)
        {
            var c = s.Character;
            switch (id)
            {
                case 336:
                    SendStats(s, cb);
                    return true;
                case 137:
                    SendMasteries(s, cb);
                    return true;
                case 13:
                {
                    var skill = World.Skills.FirstOrDefault(x => x.Id == Body<SingleIntMessage>(body).Value && x.Class == c.Class);
                    int level;
                    c.Masteries.TryGetValue(skill != null ? skill.Id : 0, out level);
                    if (skill == null || c.FreeSkills <= level || level >= skill.Max)
                    {
                        s.Send(77, new BooleanStringMessage(false) { Message = "The skill cannot be raised" }, cb);
                        return true;
                    }
                    c.Masteries[skill.Id] = level + 1;
                    c.FreeSkills -= level + 1;
                    s.Send(77, new BooleanStringMessage(true), cb);
                    return true;
                }
                case 213:
                {
                    Cash price;
                    if (World.Prices.TryGetValue(REPARTITION_CLASS_MASTERY, out price) && !Pay(s, cb, price))
                        return true;
                    foreach (var skill in World.Skills.Where(x => x.Class == c.Class && c.Masteries.ContainsKey(x.Id)))
                    {
                        c.FreeSkills += Enumerable.Range(1, c.Masteries[skill.Id]).Sum();
                        c.Masteries.Remove(skill.Id);
                    }
                    s.Send(77, new BooleanStringMessage(true), cb);
                    SendPanel(s);
                    return true;
                }
                case 384:
                {
                    var m = Body<DynamicHintRequestMessage>(body);
                    var list = new DynamicHintListResponseMessage();
                    var skill = World.Skills.FirstOrDefault(x => x.Id == m.Id);
                    for (var level = 1; skill != null && level <= skill.Max; level++)
                        list.Hints.Add(new DynamicHintResponseMessage(new DynamicHintRequestMessage(m.HintType, m.Id) { SubId = level }, SkillEffect(level)) { Level = level });
                    s.Send(423, list, cb);
                    return true;
                }
                case 381:
                {
                    var m = Body<DynamicHintRequestMessage>(body);
                    int level;
                    c.Masteries.TryGetValue(m.Id, out level);
                    s.Send(419, new DynamicHintResponseMessage(m, SkillEffect(m.SubId ?? Math.Max(1, level))) { Level = m.SubId ?? level }, cb);
                    return true;
                }
                case 393:
                {
                    var selector = Body<SingleIntMessage>(body).Value;
                    var list = new UserSpellbookDodgesListResponseMessage(selector);
                    if (selector == 4)
                        foreach (var dodge in c.Dodges)
                            list.Items.Add(new ThreeIntMessage(dodge, 1, dodge));
                    else
                        foreach (var spell in c.Spells.Select(World.Spell).Where(x => x != null && x.Side == selector))
                            list.Items.Add(new ThreeIntMessage(spell.Id, spell.Rarity, 0));
                    s.Send(432, list, cb);
                    return true;
                }
                case 439:
                {
                    var list = new UserProfessionListResponseMessage();
                    foreach (var p in World.Professions)
                    {
                        int level;
                        c.Professions.TryGetValue(p.Id, out level);
                        list.Items.Add(new UserProfessionListResponseMessageItem(p.Group, p.Id, p.Group, level, p.Max) { CurrentValue = level * 10 });
                    }
                    s.Send(440, list, cb);
                    return true;
                }
                case 93:
                case 107:
                {
                    var profession = World.Professions.FirstOrDefault(p => p.Id == Body<SingleIntMessage>(body).Value);
                    int level;
                    c.Professions.TryGetValue(profession != null ? profession.Id : 0, out level);
                    var result = new UserStudyProfessionResponseMessage(profession != null ? profession.Id : 0, false);
                    if (profession == null || (id == 93 && level >= profession.Max) || (id == 107 && level == 0))
                        result.Message = "messages.professions.study.error";
                    else if (id == 93 && !Pay(s, cb, World.Prices.ContainsKey(ABILITY_STUDY) ? World.Prices[ABILITY_STUDY] : new Cash()))
                        return true;
                    else
                    {
                        c.Professions[profession.Id] = id == 93 ? level + 1 : 0;
                        result.Success = true;
                        result.NewLevel = c.Professions[profession.Id];
                        SendPanel(s);
                    }
                    s.Send(441, result, cb);
                    return true;
                }
                case 323:
                {
                    var level = c.Level - Math.Max(0, c.PendingLevels - 1);
                    var dialog = new UserLevelUpGetDialogResponseMessage(level, c.PendingLevels > 0 ? 2 : 1, c.Class)
                    {
                        DStrength = 1, DDexterity = 1, DConstitution = 1, DIntelligence = 1, DWisdom = 1, DLuck = 1, DReaction = 1
                    };
                    // A waiting level offers the skills that can still grow (the skill id stands for the mastery id).
                    foreach (var skill in World.Skills.Where(x => x.Class == 0 && c.PendingLevels > 0 && (c.Masteries.ContainsKey(x.Id) ? c.Masteries[x.Id] : 0) < x.Max))
                        dialog.SelectableMasteries.Add(new UserMasteryMessage(skill.Id, skill.Id, (c.Masteries.ContainsKey(skill.Id) ? c.Masteries[skill.Id] : 0) + 1));
                    s.Send(333, dialog, cb);
                    return true;
                }
                case 325:
                    if (c.PendingLevels <= 0)
                    {
                        s.Send(335, new BooleanStringMessage(false) { Message = "No level-up is waiting" }, cb);
                        return true;
                    }
                    c.PendingLevels--;
                    var chosen = World.Skills.FirstOrDefault(x => x.Id == Body<SingleIntMessage>(body).Value);
                    if (chosen != null)
                        c.Masteries[chosen.Id] = (c.Masteries.ContainsKey(chosen.Id) ? c.Masteries[chosen.Id] : 0) + 1;
                    foreach (var stat in STATS)
                        c.Stats[stat] = (c.Stats.ContainsKey(stat) ? c.Stats[stat] : 0) + 1;
                    s.Send(335, new BooleanStringMessage(true), cb);
                    return true;
                case 349:
                {
                    var m = Body<TwoIntMessage>(body);
                    var hint = new EnchantmentHintByGroupResponseMessage(m.Value1, m.Value2, true, 1);
                    if (c.Enchantments.Contains(m.Value2))
                    {
                        var item = new Transport.Messages.Responses.User.Enchantments.EnchantmentHintItem(m.Value2);
                        item.Actions.Add(new EnchantmentHintAction(m.Value2, true) { Value = 10 });
                        item.Times.Add(3660);
                        hint.Items.Add(item);
                    }
                    s.Send(377, hint, cb);
                    return true;
                }
                case 442:
                {
                    // Day n's chest holds n potions; each of the five chests shows its own as a preview.
                    var reward = new Transport.Messages.Responses.Gui.Logon.Chests.GetDailyRewardResponseMessage();
                    for (var day = 1; day <= 5; day++)
                        reward.PreviewItems.Add(new TwoIntMessage(BONUS_THING, day));
                    reward.CurrentChestItems.Add(new TwoIntMessage(BONUS_THING, c.BonusDays % 5 + 1));
                    s.Send(444, reward, cb);
                    return true;
                }
                case 347:
                {
                    var taken = new TwoIntMessageList();
                    if (c.BonusDay != DateTime.UtcNow.Date)
                    {
                        c.BonusDays = c.BonusDays % 5 + 1;
                        c.BonusDay = DateTime.UtcNow.Date;
                        AddItem(c, BONUS_THING, c.BonusDays);
                        taken.Item.Add(new TwoIntMessage(BONUS_THING, c.BonusDays));
                    }
                    s.Send(374, taken, cb);
                    return true;
                }
                case 444:
                    SendDailyTasks(s, cb);
                    return true;
                case 443:
                {
                    var taskId = Body<SingleIntMessage>(body).Value;
                    c.Tasks[taskId] = -1;
                    var next = World.DailyTasks.FirstOrDefault(t => !c.Tasks.ContainsKey(t.Id));
                    if (next != null)
                        c.Tasks[next.Id] = 0;
                    s.Send(446, next != null ? TaskMessage(c, next, true) : new DailyTaskMessage(taskId, 0, 0), cb);
                    return true;
                }
                case 445:
                    s.Send(448, new TwoIntMessage(World.AdRewardThing, World.AdReward), cb);
                    return true;
                case 446:
                    // Ads are unavailable here, so no view is registered.
                    s.Send(449, new SingleIntMessage(0), cb);
                    return true;
                case 447:
                    return true;
                case 387:
                {
                    var dialogs = new PaymentDialogsResponseMessage();
                    foreach (var type in World.Payments)
                    {
                        var dialog = new PaymentDialogMessage(type.Key);
                        foreach (var b in type.Value)
                            dialog.Buttons.Add(new PaymentDialogButtonMessage(b.Id, b.Amount) { Bonus = b.Bonus, Price = b.Gold, StrPrice = b.Gold > 0 ? b.Gold + " gold" : b.Sku });
                        dialogs.Items.Add(dialog);
                    }
                    s.Send(426, dialogs, cb);
                    return true;
                }
                case 358:
                {
                    var m = Body<PayByPaymentDialogRequestMessage>(body);
                    var button = World.Payments.ContainsKey(m.PaymentDialogType) ? World.Payments[m.PaymentDialogType].FirstOrDefault(b => b.Id == m.ButtonId) : null;
                    if (button == null || button.Gold <= 0)
                    {
                        s.Send(344, new QuickPaymentNotificationResponseMessage(new BooleanStringMessage(false) { Message = "This payment is not available" }, m.PaymentDialogType, 0), cb);
                        return true;
                    }
                    if (!Pay(s, cb, new Cash { Gold = button.Gold }))
                        return true;
                    var amount = button.Amount + button.Bonus;
                    c.Cash.Add(m.PaymentDialogType == 3 ? new Cash { Crystals = amount } : new Cash { Talls = amount });
                    s.Send(344, new QuickPaymentNotificationResponseMessage(new BooleanStringMessage(true), m.PaymentDialogType, amount), cb);
                    SendPanel(s);
                    return true;
                }
                case 398:
                case 396:
                    // No store receipt can be checked here, so a store purchase is never confirmed.
                    s.Send(424, new ConsumePurchaseResponseMessage(Sku(body is MobilePurchaseRequestMessage ? ((MobilePurchaseRequestMessage)body).Json : null), false), cb);
                    return true;
                case 386:
                {
                    var result = new ConsumePurchasesResponseMessage();
                    foreach (var p in Body<MobileConsumePurchasesRequestMessage>(body).Items)
                        result.Items.Add(new ConsumePurchaseResponseMessage(Sku(p.Json), false));
                    s.Send(425, result, cb);
                    return true;
                }
                case 448:
                    s.Send(343, new BooleanStringMessage(false) { Message = "This payment is not available" }, cb);
                    return true;
            }
            return false;
        }

        private static string Sku(string json)
        {
            const string key = "\"productId\":\"";
            var at = json != null ? json.IndexOf(key, StringComparison.Ordinal) : -1;
            return at < 0 ? "" : json.Substring(at + key.Length, Math.Max(0, json.IndexOf('"', at + key.Length) - at - key.Length));
        }

        private static ActionEffectDescriptionMessage SkillEffect(int level)
        {
            var effect = new ActionEffectDescriptionMessage();
            effect.ActionEffectItems.Add(new ActionEffectDescriptionMessageItem(1, level * 2, level * 3));
            return effect;
        }

        private void SendStats(Session s, byte cb)
        {
            var c = s.Character;
            Func<string, int> stat = name => c.Stats.ContainsKey(name) ? c.Stats[name] : 0;
            Func<string, int> worn = name => c.Inventory.Where(i => i.Slot != 0).Select(i => World.Thing(i.Thing)).Where(t => t != null && t.Params.ContainsKey(name)).Sum(t => t.Params[name]);
            var stats = new UserStatsMessage(stat("Strength") + worn("Strength"), stat("Dexterity") + worn("Dexterity"), stat("Constitution") + worn("Constitution"),
                                             stat("Intelligence") + worn("Intelligence"), stat("Wisdom") + worn("Wisdom"), stat("Luck") + worn("Luck"),
                                             stat("Reaction") + worn("Reaction"), worn("Armor"), worn("WhiteMagicProtection"), worn("AstralMagicProtection"),
                                             worn("BlackMagicProtection"), stat("Rank"))
            {
                MdStrength = worn("Strength"), MdDexterity = worn("Dexterity"), MdConstitution = worn("Constitution"), MdIntelligence = worn("Intelligence"),
                MdWisdom = worn("Wisdom"), MdLuck = worn("Luck"), MdReaction = worn("Reaction"), MdArmor = worn("Armor")
            };
            s.Send(354, stats, cb);
        }

        private void SendMasteries(Session s, byte cb)
        {
            var c = s.Character;
            var message = new UserAvailableMasteryResponseMessage(c.FreeSkills);
            // General skills learned; class skills of the character's trees learned and still to raise.
            foreach (var skill in World.Skills.Where(x => x.Class == 0 || x.Class == c.Class))
            {
                int level;
                c.Masteries.TryGetValue(skill.Id, out level);
                var mastery = new UserMasteryMessage(skill.Mastery, skill.Id, level);
                if (level > 0)
                    (skill.Class == 0 ? message.Masteries : message.ClassMasteries).Add(mastery);
                if (skill.Class != 0 && c.FreeSkills > level && level < skill.Max)
                    message.AvailableClassMasteries.Add(new UserMasteryMessage(skill.Mastery, skill.Id, level + 1));
            }
            s.Send(11, message, cb);
        }

        /// <summary>
        /// Experience; each level reached is announced (306) and waits for its level-up dialog.
        /// </summary>
        private void AddExperience(Session s, int exp)
        {
            var c = s.Character;
            c.Exp += exp;
            while (c.NextExp > 0 && c.Exp >= c.NextExp)
            {
                c.Level++;
                c.NextExp *= 2;
                c.PendingLevels++;
                c.FreeSkills++;
                c.Life = c.MaxLife;
                s.Send(306, new EmptyMessage());
            }
        }

        private DailyTaskMessage TaskMessage(Character c, DailyTask task, bool isNew)
        {
            int counter;
            c.Tasks.TryGetValue(task.Id, out counter);
            var message = new DailyTaskMessage(task.Id, Math.Max(0, counter), task.Max) { NewTask = isNew };
            if (task.Thing != 0)
                message.ThingReward = new ThingRewardMessage(task.Thing, World.Thing(task.Thing).Image) { Quantity = 1 };
            else
                message.CurrencyReward = new TwoIntMessage(task.Currency, task.Amount);
            return message;
        }

        private void SendDailyTasks(Session s, byte cb)
        {
            var c = s.Character;
            var list = new DailyTaskListResponseMessage(true, true);
            foreach (var task in World.DailyTasks.Take(3))
                if (!c.Tasks.ContainsKey(task.Id))
                    c.Tasks[task.Id] = 0;
            foreach (var task in World.DailyTasks.Where(t => c.Tasks.ContainsKey(t.Id) && c.Tasks[t.Id] >= 0))
                list.DailyTasks.Add(TaskMessage(c, task, false));
            s.Send(445, list, cb);
        }

        /// <summary>
        /// Counts a done deed (a task kind) on the taken daily tasks; a finished task pays its reward.
        /// </summary>
        private void TaskProgress(Session s, int kind)
        {
            var c = s.Character;
            var progress = new DailyTasksProgressResponseMessage();
            foreach (var task in World.DailyTasks.Where(t => t.Kind == kind && c.Tasks.ContainsKey(t.Id) && c.Tasks[t.Id] >= 0 && c.Tasks[t.Id] < t.Max))
            {
                c.Tasks[task.Id]++;
                if (c.Tasks[task.Id] == task.Max)
                {
                    if (task.Thing != 0)
                        AddItem(c, task.Thing, 1);
                    else
                        c.Cash.Add(task.Currency == 6 ? new Cash { Crystals = task.Amount } : task.Currency == 2 ? new Cash { Gold = task.Amount } : new Cash { Talls = task.Amount });
                }
                progress.ProgressTasks.Add(TaskMessage(c, task, false));
            }
            if (progress.ProgressTasks.Count > 0)
                s.Send(447, progress);
        }
    }
}

// Stand-in for the game server: inventory, wear, shop, magic shop, market, storage, blacksmith, hints and thing actions.
using System;
using System.Collections.Generic;
using System.Linq;
using Transport.Messages.Common;
using Transport.Messages.Common.Descriptions.Dialogs;
using Transport.Messages.Common.Descriptions.Effects;
using Transport.Messages.Common.List;
using Transport.Messages.Common.Single;
using Transport.Messages.Requests.Common.Hints;
using Transport.Messages.Requests.Things.Actions;
using Transport.Messages.Requests.Things.Thingtabs;
using Transport.Messages.Requests.User;
using Transport.Messages.Responses.Hints;
using Transport.Messages.Responses.Payments;
using Transport.Messages.Responses.System;
using Transport.Messages.Responses.Things.Actions;
using Transport.Messages.Responses.Things.Market;
using Transport.Messages.Responses.Things.Shop;
using Transport.Messages.Responses.Things.Thinginfo.Contextinfo;
using Transport.Messages.Responses.Things.Thinginfo.Generalinfo;
using Transport.Messages.Responses.Things.Thingtabs;
using Transport.Messages.Responses.User.Inventory;
using Transport.Messages.Responses.User.Professions;

namespace GameServer
{
    public partial class Game
    {
        // Thing context windows (EThingContextWindow) and actions (EThingActionType).
        private const int PUT_IN_BOX = -100, PUT_ON_MARKET = -103, INVENTORY = -104, BY_LOCATION = -105, OWN_OFFERS = -107;
        private const int DRESS = 1, TAKE_OFF = 4, BUY = 8, SELL = 16, USE = 32, REMOVE_FROM_SALE = 64, CRAFT = 128, LEARN_MAGIC = 1024,
                          SHOW_PROPOSALS = 2048, PLACE_ON_MARKET = 4096, REPAIR = 8192, GET_FROM_BOX = 16384, PUT_TO_BOX = 32768;
        // Spell school tabs follow EThingTabType.ALL (18): white 19, black 20, astral 21.
        private const int SPELL_TAB = 18;
        private const int REPAIR_ALL = 22, REPAIR_WORN = 23, REPAIR_SOME = 26, TALLS_REPARTITION = 25;

        private bool HandleThings(Session s, short id, byte cb, object body)
        {
            var c = s.Character;
            switch (id)
            {
                case 339:
                {
                    var window = Body<GetThingsTabsByLocationRequestMessage>(body).WindowId ?? BY_LOCATION;
                    var tabs = new ThingTypeTabsResponseMessage(Window(s, window));
                    tabs.TabIds.AddRange(Tabs(s, window));
                    s.Send(359, tabs, cb);
                    return true;
                }
                case 340:
                {
                    var m = Body<GetTabContentRequestMessage>(body);
                    TabContent(s, cb, m.TabNumber, m.WindowId ?? BY_LOCATION);
                    return true;
                }
                case 351:
                {
                    var thing = World.Thing(Body<SingleIntMessage>(body).Value);
                    if (thing != null && thing.Recipe != null)
                        s.Send(388, RecipeInfo(thing), cb);
                    else if (thing != null)
                        s.Send(385, ThingInfo(thing), cb);
                    return true;
                }
                case 352:
                {
                    var m = Body<ContextHintRequestMessage>(body);
                    var thing = World.Thing(m.Id);
                    if (thing == null)
                        return true;
                    var kind = m.ContextWindow == BY_LOCATION && s.Location != null ? s.Location.Kind : null;
                    var actions = kind == "shop" && s.Location.Goods.Contains(thing.Id) ? BUY : kind == "market" ? SHOW_PROPOSALS : 0;
                    s.Send(386, new ContextThingHintResponseMessage(thing.Id, CanUse(c, thing), actions), cb);
                    return true;
                }
                case 353:
                    InventoryHint(s, cb, Body<ContextHintRequestMessage>(body));
                    return true;
                case 383:
                {
                    var m = Body<ContextHintRequestMessage>(body);
                    var spell = World.Spell(m.Id);
                    var effect = new ActionEffectDescriptionMessage();
                    if (spell == null)
                    {
                        s.Send(422, new ContextQuickButtonHintResponseMessage(m.HintType, m.Id, c.Dodges.Contains(m.Id) ? Combat.FIGHT : 0, 0, 0, effect) { SubId = m.SubId }, cb);
                        return true;
                    }
                    effect.ActionEffectItems.Add(new ActionEffectDescriptionMessageItem(1, spell.Damage, spell.Damage));
                    var learn = m.ContextWindow == BY_LOCATION && s.Location != null && s.Location.Kind == "magic" && !c.Spells.Contains(spell.Id);
                    s.Send(422, new ContextQuickButtonHintResponseMessage(m.HintType, spell.Id, spell.Phase, 0, learn ? LEARN_MAGIC : 0, effect)
                    {
                        Side = spell.Side, Probability = spell.Probability, Manacost = spell.Mana, Recharge = 0
                    }, cb);
                    return true;
                }
                case 379:
                    ThingAction(s, cb, Body<ThingContextActionRequestMessage>(body));
                    return true;
                case 222:
                {
                    var thingId = Body<SingleIntMessage>(body).Value;
                    var list = new ProposalsResponceResponseMessage { ThingId = thingId };
                    foreach (var lot in World.Market.Where(l => l.Thing == thingId && l.Qty > 0))
                        list.Items.Add(new ProposalsResponceResponseItemMessage(lot.Id, lot.Seller, lot.SellerLogin, lot.Qty, CashMessage(lot.Price), lot.Single));
                    s.Send(223, list, cb);
                    return true;
                }
                case 355:
                {
                    var item = c.Inventory.FirstOrDefault(i => i.Inv == Body<SingleIntMessage>(body).Value);
                    var price = item != null ? World.Thing(item.Thing).Price : new Cash();
                    s.Send(384, new MarketPriceRestrictionMessage(item != null ? item.Qty : 0, CashMessage(Scaled(price, 0.5f)), CashMessage(price), CashMessage(Scaled(price, 10))), cb);
                    return true;
                }
                case 376:
                {
                    var userId = Body<OptionalIntMessage>(body).Value ?? c.Id;
                    var who = World.Characters.FirstOrDefault(x => x.Id == userId) ?? c;
                    var wear = new InventoryWearResponseMessage(who.Id);
                    foreach (var item in who.Inventory.Where(i => i.Slot != 0))
                    {
                        var t = World.Thing(item.Thing);
                        wear.Items.Add(new InventoryWearResponseMessageItem(item.Inv, t.Id, item.Slot, t.SubType, t.Rarity, t.Image, t.Skin ?? "", t.Level));
                    }
                    s.Send(412, wear, cb);
                    return true;
                }
                case 326:
                    SendPrice(s, cb, Body<SingleIntMessage>(body).Value, null);
                    return true;
                case 440:
                {
                    var m = Body<KeyListIntMessage>(body);
                    SendPrice(s, cb, m.Key, m.Value);
                    return true;
                }
                case 341:
                {
                    var items = c.Inventory.Where(i => !Body<SingleBoolMessage>(body).Value || i.Slot != 0).ToList();
                    Repair(s, cb, items);
                    return true;
                }
                case 441:
                {
                    var ids = Body<TwoIntMessageList>(body).Item.Select(x => x.Value1).ToList();
                    Repair(s, cb, c.Inventory.Where(i => ids.Contains(i.Inv)).ToList());
                    return true;
                }
                case 67:
                {
                    var m = Body<RepartitionRequestMessage>(body);
                    Cash price;
                    if (!World.Prices.TryGetValue(TALLS_REPARTITION, out price) || !Pay(s, cb, m.Gold ? new Cash { Gold = price.Talls / 10 } : price))
                        return true;
                    s.Send(68, new BooleanStringMessage(true), cb);
                    SendPanel(s);
                    return true;
                }
            }
            return false;
        }

        // The client matches a by-location window against its current location id.
        private static int Window(Session s, int window)
        {
            return window == BY_LOCATION && s.Location != null ? s.Location.Id : window;
        }

        private static Cash Scaled(Cash price, float factor)
        {
            return new Cash { Talls = price.Talls * factor, Gold = price.Gold * factor, Crystals = (int)(price.Crystals * factor) };
        }

        private int CanUse(Character c, Thing thing)
        {
            return (thing.Level > c.Level ? 1 : 0) | (thing.Recipe != null && Profession(c, thing.Recipe.Profession) < thing.Recipe.Value ? 256 : 0);
        }

        private static int Profession(Character c, int id)
        {
            int level;
            c.Professions.TryGetValue(id, out level);
            return level;
        }

        // A recipe's hint (388): its result and the components one craft takes.
        private GeneralPrescriptionInfoMessage RecipeInfo(Thing t)
        {
            var r = t.Recipe;
            var result = World.Thing(r.Result);
            var info = new GeneralPrescriptionInfoMessage(t.Id, t.SubType, t.Image, t.Rarity, r.Profession, r.Value, r.Success, r.Cost,
                result.Id, result.Image, r.Count, result.SubType, result.Level, result.Rarity);
            foreach (var part in r.Components.Select(p => new { Thing = World.Thing(p.Key), Count = p.Value }))
                info.Components.Add(new GeneralPrescriptionInfoComponentMessage(part.Thing.Id, part.Thing.Image, part.Count, part.Thing.SubType, part.Thing.Level, part.Thing.Rarity));
            return info;
        }

        private Item AddItem(Character c, int thing, int qty)
        {
            var t = World.Thing(thing);
            var stack = t.Slot == 0 ? c.Inventory.FirstOrDefault(i => i.Thing == thing && i.Slot == 0) : null;
            if (stack != null)
            {
                stack.Qty += qty;
                return stack;
            }
            var item = new Item { Inv = World.NextInventoryId(), Thing = thing, Qty = qty };
            c.Inventory.Add(item);
            return item;
        }

        /// <summary>
        /// Pays a price, or answers 429 (insufficient cash) for the first currency that is short.
        /// </summary>
        private bool Pay(Session s, byte cb, Cash price)
        {
            var cash = s.Character.Cash;
            if (cash.Covers(price))
            {
                cash.Add(price, -1);
                return true;
            }
            if (cash.Talls < price.Talls)
                s.Send(429, new InsufficientCashResponseMessage(1, price.Talls - cash.Talls), cb);
            else if (cash.Gold < price.Gold)
                s.Send(429, new InsufficientCashResponseMessage(2, price.Gold - cash.Gold), cb);
            else
                s.Send(429, new InsufficientCashResponseMessage(6, price.Crystals - cash.Crystals), cb);
            return false;
        }

        private GeneralThingInfoMessage ThingInfo(Thing t)
        {
            var info = new GeneralThingInfoMessage(t.Id, t.SubType, t.Image, t.Rarity) { Level = t.Level, Durability = t.Durability > 0 ? t.Durability : (int?)null };
            if (t.Params.Count > 0)
            {
                info.AddedParams = new GeneralThingInfoParamsMessage();
                foreach (var p in t.Params)
                {
                    var property = typeof(GeneralThingInfoParamsMessage).GetProperty(p.Key);
                    if (property != null)
                        property.SetValue(info.AddedParams, p.Value);
                }
            }
            return info;
        }

        // ---------------------------------------------------------------- tabs and their content

        private IEnumerable<int> Tabs(Session s, int window)
        {
            var c = s.Character;
            var kind = s.Location != null ? s.Location.Kind : null;
            IEnumerable<int> things;
            if (window == INVENTORY || window == PUT_IN_BOX || window == PUT_ON_MARKET)
                things = c.Inventory.Where(i => i.Slot == 0).Select(i => i.Thing);
            else if (window == OWN_OFFERS)
                things = World.Market.Where(l => l.Seller == c.Id).Select(l => l.Thing);
            else if (kind == "magic")
                return s.Location.Goods.Select(World.Spell).Where(x => x != null).Select(x => SPELL_TAB + x.Side).Distinct().OrderBy(x => x);
            else if (kind == "shop")
                things = s.Location.Goods;
            else if (kind == "market")
                things = World.Market.Where(l => l.Qty > 0).Select(l => l.Thing);
            else if (kind == "storage")
                things = c.Storage.Select(i => i.Thing);
            else
                things = Enumerable.Empty<int>();
            return things.Select(World.Thing).Where(t => t != null).Select(t => t.Tab).Distinct().OrderBy(t => t);
        }

        private void TabContent(Session s, byte cb, int tab, int window)
        {
            var c = s.Character;
            var kind = s.Location != null ? s.Location.Kind : null;
            if (window == INVENTORY || window == PUT_IN_BOX || window == PUT_ON_MARKET)
            {
                var content = new ThingTabInventoryResponseMessage(tab, window);
                foreach (var group in c.Inventory.Where(i => i.Slot == 0 && World.Thing(i.Thing).Tab == tab).GroupBy(i => i.Thing))
                {
                    var t = World.Thing(group.Key);
                    var thing = new ThingItemMessage(t.Id, t.SubType, t.Image, t.Rarity, t.Level);
                    foreach (var item in group)
                        thing.Inventories.Add(new InventoryItemMessage(item.Inv, item.Qty) { CanUse = CanUse(c, t) });
                    content.Things.Add(thing);
                }
                s.Send(380, content, cb);
                return;
            }
            if (window == BY_LOCATION && kind == "magic")
            {
                var magic = new ShopMagicContentResponseMessage(tab, Window(s, window));
                foreach (var spell in s.Location.Goods.Select(World.Spell).Where(x => x != null && SPELL_TAB + x.Side == tab && !c.Spells.Contains(x.Id)))
                {
                    var effect = new ActionEffectDescriptionMessage();
                    effect.ActionEffectItems.Add(new ActionEffectDescriptionMessageItem(1, spell.Damage, spell.Damage));
                    magic.Items.Add(new ShopMagicContentResponseItem(spell.Id, spell.Mana, 0, CashMessage(spell.Price), spell.Rarity, spell.Phase, spell.Side, effect));
                }
                s.Send(56, magic, cb);
                return;
            }
            var shop = new ShopTabContentResponseMessage(Window(s, window), false) { TabId = tab };
            short response = 378;
            if (window == OWN_OFFERS)
            {
                response = 102;
                foreach (var lot in World.Market.Where(l => l.Seller == c.Id && World.Thing(l.Thing).Tab == tab))
                    shop.Items.Add(new ShopItemMessage(ThingInfo(World.Thing(lot.Thing)), 0) { Price = CashMessage(lot.Price), Quantity = lot.Qty, ShopItemId = lot.Inv });
            }
            else if (kind == "shop")
            {
                shop.NeedFilterPanel = true;
                foreach (var t in s.Location.Goods.Select(World.Thing).Where(t => t != null && t.Tab == tab))
                    shop.Items.Add(new ShopItemMessage(ThingInfo(t), CanUse(c, t)) { Price = CashMessage(t.Price) });
            }
            else if (kind == "market")
            {
                response = 102;
                foreach (var lots in World.Market.Where(l => l.Qty > 0 && World.Thing(l.Thing).Tab == tab).GroupBy(l => l.Thing))
                {
                    var t = World.Thing(lots.Key);
                    var cheapest = lots.OrderBy(l => l.Price.Talls + l.Price.Gold * 100).First();
                    shop.Items.Add(new ShopItemMessage(ThingInfo(t), CanUse(c, t)) { Price = CashMessage(cheapest.Price), Quantity = lots.Sum(l => l.Qty) });
                }
            }
            else if (kind == "storage")
            {
                response = 381;
                foreach (var item in c.Storage.Where(i => World.Thing(i.Thing).Tab == tab))
                {
                    var t = World.Thing(item.Thing);
                    shop.Items.Add(new ShopItemMessage(ThingInfo(t), CanUse(c, t)) { Quantity = item.Qty, ShopItemId = item.Inv });
                }
            }
            s.Send(response, shop, cb);
        }

        private void InventoryHint(Session s, byte cb, ContextHintRequestMessage m)
        {
            var c = s.Character;
            var kind = s.Location != null ? s.Location.Kind : null;
            Item item = null;
            var actions = 0;
            Cash sellPrice = null;
            if (m.ContextWindow == BY_LOCATION && kind == "storage")
            {
                item = c.Storage.FirstOrDefault(i => i.Inv == m.Id);
                actions = GET_FROM_BOX;
            }
            else if (m.ContextWindow == OWN_OFFERS)
            {
                var lot = World.Market.FirstOrDefault(l => l.Inv == m.Id && l.Seller == c.Id);
                if (lot != null)
                    item = new Item { Inv = lot.Inv, Thing = lot.Thing, Qty = lot.Qty };
                actions = REMOVE_FROM_SALE;
            }
            else if ((item = c.Inventory.FirstOrDefault(i => i.Inv == m.Id)) != null)
            {
                var t = World.Thing(item.Thing);
                if (m.ContextWindow == INVENTORY)
                {
                    actions = item.Slot != 0 ? TAKE_OFF : t.Slot != 0 ? DRESS : 0;
                    if (t.Use != 0 && item.Slot == 0)
                        actions |= USE;
                    if (kind == "shop" && item.Slot == 0)
                    {
                        actions |= SELL;
                        sellPrice = Scaled(t.Price, 0.5f);
                    }
                    if (kind == "blacksmith" && item.Wear > 0)
                        actions |= REPAIR;
                    if (t.Recipe != null && item.Slot == 0)
                        actions |= CRAFT;
                }
                else if (m.ContextWindow == PUT_IN_BOX && item.Slot == 0)
                    actions = PUT_TO_BOX;
                else if (m.ContextWindow == PUT_ON_MARKET && item.Slot == 0)
                    actions = PLACE_ON_MARKET;
            }
            if (item == null)
                return;
            var thing = World.Thing(item.Thing);
            var hint = new ContextInventoryThingHintResponseMessage(item.Inv, CanUse(c, thing), actions)
            {
                Wear = item.Wear, Bound = false, SellPrice = sellPrice != null ? CashMessage(sellPrice) : null
            };
            if (thing.Recipe != null)
            {
                hint.PrescriptionResultThingCanUse = CanUse(c, World.Thing(thing.Recipe.Result));
                foreach (var part in thing.Recipe.Components.Keys)
                    hint.ComponentsCount.Add(new TwoIntMessage(part, c.Inventory.Where(i => i.Thing == part && i.Slot == 0).Sum(i => i.Qty)));
            }
            s.Send(387, hint, cb);
        }

        private static ChangesInTabMessage TabChange(Item item, Thing t, int qty, int canUse)
        {
            return new ChangesInTabMessage(item.Inv, t.Id, t.SubType, t.Image, t.Rarity, qty, canUse, t.Level);
        }

        private static ChangesInSlotsMessage SlotChange(Item item, Thing t, bool dressed)
        {
            return new ChangesInSlotsMessage(item.Slot, dressed)
            {
                InventoryId = item.Inv, ThingId = t.Id, SubType = t.SubType, Rarity = t.Rarity, Skin = t.Skin ?? "", Image = t.Image, Level = t.Level
            };
        }

        // A use heals by the thing's Life and spends one of the stack.
        private static void Use(Character c, Item item, Thing thing)
        {
            int life;
            thing.Params.TryGetValue("Life", out life);
            c.Life = Math.Min(c.MaxLife, c.Life + life);
            item.Qty--;
            if (item.Qty == 0)
                c.Inventory.Remove(item);
        }

        // ---------------------------------------------------------------- thing actions

        private void ThingAction(Session s, byte cb, ThingContextActionRequestMessage m)
        {
            var c = s.Character;
            var result = new ThingContextActionResponseMessage(m.Id, m.ButtonId, m.WindowId, m.TabId, false);
            var kind = s.Location != null ? s.Location.Kind : null;
            var qty = Math.Max(1, m.Quantity ?? 1);
            var item = c.Inventory.FirstOrDefault(i => i.Inv == m.Id);
            var thing = item != null ? World.Thing(item.Thing) : null;
            var cashChanged = false;
            switch (m.ButtonId)
            {
                case DRESS:
                    if (thing == null || item.Slot != 0 || thing.Slot == 0)
                        result.ErrorMessage = "This cannot be worn";
                    else if (thing.Level > c.Level)
                        result.ErrorMessage = "Your level is too low";
                    else
                    {
                        var old = c.Inventory.FirstOrDefault(i => i.Slot == thing.Slot);
                        if (old != null)
                        {
                            result.ChangesInSlots.Add(SlotChange(old, World.Thing(old.Thing), false));
                            old.Slot = 0;
                            result.ChangesInTab.Add(TabChange(old, World.Thing(old.Thing), old.Qty, 0));
                        }
                        item.Slot = thing.Slot;
                        result.ChangesInSlots.Add(SlotChange(item, thing, true));
                        result.ChangesInTab.Add(TabChange(item, thing, 0, 0));
                        result.Success = true;
                    }
                    break;
                case TAKE_OFF:
                    if (thing == null || item.Slot == 0)
                        result.ErrorMessage = "This is not worn";
                    else
                    {
                        result.ChangesInSlots.Add(SlotChange(item, thing, false));
                        item.Slot = 0;
                        result.ChangesInTab.Add(TabChange(item, thing, item.Qty, CanUse(c, thing)));
                        result.Success = true;
                    }
                    break;
                case BUY:
                    if (kind == "shop")
                    {
                        var t = World.Thing(m.Id);
                        if (t == null || !s.Location.Goods.Contains(t.Id))
                            result.ErrorMessage = "This is not sold here";
                        else if (!Pay(s, cb, t.Price.Times(qty)))
                            return;
                        else
                        {
                            for (var i = 0; i < (t.Slot == 0 ? 1 : qty); i++)
                                AddItem(c, t.Id, t.Slot == 0 ? qty : 1);
                            cashChanged = result.Success = true;
                        }
                    }
                    else if (kind == "market")
                    {
                        var lot = World.Market.FirstOrDefault(l => l.Id == m.Id);
                        if (lot == null || lot.Qty < qty || (lot.Single && qty != lot.Qty))
                            result.ErrorMessage = "This offer is gone";
                        else if (lot.Seller == c.Id)
                            result.ErrorMessage = "This is your own offer";
                        else if (!Pay(s, cb, lot.Price.Times(lot.Single ? 1 : qty)))
                            return;
                        else
                        {
                            lot.Qty -= qty;
                            var seller = World.Characters.FirstOrDefault(x => x.Id == lot.Seller);
                            if (seller != null)
                                seller.Cash.Add(lot.Price.Times(lot.Single ? 1 : qty));
                            if (lot.Qty == 0)
                                World.Market.Remove(lot);
                            AddItem(c, lot.Thing, qty);
                            var t = World.Thing(lot.Thing);
                            result.ChangesInTab.Add(new ChangesInTabMessage(t.Id, t.Id, t.SubType, t.Image, t.Rarity, World.Market.Where(l => l.Thing == t.Id).Sum(l => l.Qty), 0, t.Level));
                            cashChanged = result.Success = true;
                        }
                    }
                    break;
                case SELL:
                    if (thing == null || item.Slot != 0 || kind != "shop")
                        result.ErrorMessage = "This cannot be sold here";
                    else
                    {
                        qty = Math.Min(qty, item.Qty);
                        c.Cash.Add(Scaled(thing.Price, 0.5f).Times(qty));
                        item.Qty -= qty;
                        if (item.Qty == 0)
                            c.Inventory.Remove(item);
                        result.ChangesInTab.Add(TabChange(item, thing, item.Qty, 0));
                        cashChanged = result.Success = true;
                    }
                    break;
                case USE:
                    if (thing == null || thing.Use == 0 || item.Slot != 0)
                        result.ErrorMessage = "This cannot be used";
                    else
                    {
                        Use(c, item, thing);
                        result.ChangesInTab.Add(TabChange(item, thing, item.Qty, 0));
                        result.Success = true;
                        SendIndicators(s);
                    }
                    break;
                case REMOVE_FROM_SALE:
                {
                    var lot = World.Market.FirstOrDefault(l => l.Inv == m.Id && l.Seller == c.Id);
                    if (lot == null)
                        result.ErrorMessage = "This offer is gone";
                    else
                    {
                        World.Market.Remove(lot);
                        var back = AddItem(c, lot.Thing, lot.Qty);
                        var t = World.Thing(lot.Thing);
                        result.ChangesInTab.Add(new ChangesInTabMessage(lot.Inv, t.Id, t.SubType, t.Image, t.Rarity, 0, 0, t.Level));
                        result.Success = back != null;
                    }
                    break;
                }
                case LEARN_MAGIC:
                {
                    var spell = World.Spell(m.Id);
                    if (spell == null || kind != "magic" || !s.Location.Goods.Contains(spell.Id) || c.Spells.Contains(spell.Id))
                        result.ErrorMessage = "This spell cannot be learned here";
                    else if (!Pay(s, cb, spell.Price))
                        return;
                    else
                    {
                        c.Spells.Add(spell.Id);
                        result.ChangesInTab.Add(new ChangesInTabMessage(spell.Id, spell.Id, 0, "", spell.Rarity, 0, 0, 0));
                        cashChanged = result.Success = true;
                        SendSpellbook(s);
                    }
                    break;
                }
                case PLACE_ON_MARKET:
                {
                    var price = FromMessage(m.Cash);
                    if (thing == null || item.Slot != 0 || qty > item.Qty)
                        result.ErrorMessage = "This cannot be put on the market";
                    else if (price.Talls <= 0 && price.Gold <= 0)
                        result.ErrorMessage = "Set a price";
                    else
                    {
                        item.Qty -= qty;
                        if (item.Qty == 0)
                            c.Inventory.Remove(item);
                        World.Market.Add(new Lot
                        {
                            Id = World.Market.Select(l => l.Id).DefaultIfEmpty(0).Max() + 1, Thing = thing.Id, Qty = qty, Seller = c.Id, SellerLogin = c.Login,
                            Inv = item.Qty == 0 ? item.Inv : World.NextInventoryId(), Price = price, Single = m.SingleLot ?? false
                        });
                        result.ChangesInTab.Add(TabChange(item, thing, item.Qty, 0));
                        result.Success = true;
                    }
                    break;
                }
                case REPAIR:
                    if (thing == null || kind != "blacksmith" || item.Wear == 0)
                        result.ErrorMessage = "Nothing to repair";
                    else if (!Pay(s, cb, RepairCost(new[] { item })))
                        return;
                    else
                    {
                        item.Wear = 0;
                        result.ChangesInTab.Add(TabChange(item, thing, item.Qty, 0));
                        cashChanged = result.Success = true;
                    }
                    break;
                case GET_FROM_BOX:
                case PUT_TO_BOX:
                {
                    var from = m.ButtonId == GET_FROM_BOX ? c.Storage : c.Inventory;
                    var to = m.ButtonId == GET_FROM_BOX ? c.Inventory : c.Storage;
                    var moved = from.FirstOrDefault(i => i.Inv == m.Id && i.Slot == 0);
                    if (moved == null || kind != "storage" || qty > moved.Qty)
                        result.ErrorMessage = "This cannot be moved";
                    else
                    {
                        // The quantity asked moves; a part of a stack goes as a new stack.
                        var left = moved.Qty - qty;
                        if (left == 0)
                            from.Remove(moved);
                        else
                            moved.Qty = left;
                        to.Add(left == 0 ? moved : new Item { Inv = World.NextInventoryId(), Thing = moved.Thing, Qty = qty });
                        result.ChangesInTab.Add(TabChange(moved, World.Thing(moved.Thing), left, 0));
                        result.Success = true;
                    }
                    break;
                }
                case CRAFT:
                {
                    var r = thing != null ? thing.Recipe : null;
                    if (r == null || item.Slot != 0)
                        result.ErrorMessage = "This is not a recipe";
                    else if (Profession(c, r.Profession) < r.Value)
                        result.ErrorMessage = "Your profession level is too low";
                    else if (r.Components.Any(p => c.Inventory.Where(i => i.Thing == p.Key && i.Slot == 0).Sum(i => i.Qty) < p.Value * qty))
                        result.ErrorMessage = "Not enough components";
                    else if (!Pay(s, cb, new Cash { Talls = r.Cost * qty }))
                        return;
                    else
                    {
                        foreach (var p in r.Components)
                            for (var need = p.Value * qty; need > 0;)
                            {
                                var part = c.Inventory.First(i => i.Thing == p.Key && i.Slot == 0);
                                var used = Math.Min(need, part.Qty);
                                part.Qty -= used;
                                need -= used;
                                if (part.Qty == 0)
                                    c.Inventory.Remove(part);
                                result.ChangesInTab.Add(TabChange(part, World.Thing(part.Thing), part.Qty, 0));
                            }
                        var made = Enumerable.Range(0, qty).Count(_ => _random.Next(100) < r.Success);
                        var craft = new CraftResultDialogResponseMessage(qty, made);
                        if (made > 0)
                        {
                            var product = World.Thing(r.Result);
                            var stack = AddItem(c, product.Id, made * r.Count);
                            result.ChangesInTab.Add(TabChange(stack, product, stack.Qty, CanUse(c, product)));
                            craft.DialogItems.Add(new DialogDescriptionItemMessage(product.Id, 3, made * r.Count, product.Image) { Thingsubtype = product.SubType, Thinglevel = product.Level });
                        }
                        result.Success = true;
                        s.Send(416, result, cb);
                        s.Send(442, craft);
                        SendPanel(s);
                        return;
                    }
                    break;
                }
                default:
                    result.ErrorMessage = "This action is not available";
                    break;
            }
            s.Send(416, result, cb);
            if (cashChanged)
                SendPanel(s);
        }

        // ---------------------------------------------------------------- prices and repair

        private Cash RepairCost(IEnumerable<Item> items)
        {
            Cash unit;
            if (!World.Prices.TryGetValue(REPAIR_SOME, out unit))
                unit = new Cash { Talls = 1 };
            return unit.Times(items.Sum(i => i.Wear));
        }

        private void SendPrice(Session s, byte cb, int key, List<int> ids)
        {
            var c = s.Character;
            Cash price;
            if (key == REPAIR_ALL || key == REPAIR_WORN || key == REPAIR_SOME)
                price = RepairCost(c.Inventory.Where(i => key == REPAIR_ALL || (key == REPAIR_WORN ? i.Slot != 0 : ids != null && ids.Contains(i.Inv))));
            else if (!World.Prices.TryGetValue(key, out price))
                price = new Cash();
            s.Send(337, new SystemPriceResponseMessage(key) { Talls = price.Talls, Gold = price.Gold, Crystal = price.Crystals }, cb);
        }

        private void Repair(Session s, byte cb, List<Item> items)
        {
            var cost = RepairCost(items);
            if (items.All(i => i.Wear == 0))
            {
                s.Send(361, new BooleanStringMessage(false) { Message = "Nothing to repair" }, cb);
                return;
            }
            if (!Pay(s, cb, cost))
                return;
            foreach (var item in items)
                item.Wear = 0;
            s.Send(361, new BooleanStringMessage(true), cb);
            SendPanel(s);
        }
    }
}

/*
 * Delivers the rewards of a loot roll through the handler named by the item-loot configuration,
 * then reports what was granted to the coin-flow and core-loop trackers. A handler instance is
 * created on first use of its type and kept in a dictionary for the life of this factory, so later
 * rolls with the same handler type reuse it.
 */
using System;
using System.Collections.Generic;
using Belsavel.Loot;
using UnityEngine;
using Belsavel.Game;
using Belsavel.Items;
using Belsavel.Rewards;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class AppLootDropHandlerFactory : ILootDropHandlerFactory
    {
        /// <summary>
        /// Created lazily by the Handlers getter and keyed by the resolved handler type.
        /// </summary>
        Dictionary<Type, ILootDropHandler> _handlers;
        Dictionary<Type, ILootDropHandler> Handlers
        {
            get
            {
                if (_handlers == null)
                {
                    _handlers = new Dictionary<Type, ILootDropHandler>();
                }

                return _handlers;
            }
        }

        /// <summary>
        /// Loads the item-loot message by id and resolves its handler type through
        /// AppItemLoot.Handler. When no type resolves, nothing happens, tracking included.
        /// </summary>
        public void ApplyReward(List<IRewardDescriptor> dropRewards, ILootDropChangeEvent lootDropChangeEvent, int itemLootId)
        {
            AppItemLootMessage appItemLootMessage = GameContextModel<AppItemLootDictionaryMessage, AppItemLootList>.Instance.LoadById(itemLootId);
            AppItemLoot appItemLoot = new AppItemLoot(appItemLootMessage);
            Type handlerClass = appItemLoot.Handler;
            if (handlerClass != null)
            {
                if (!Handlers.ContainsKey(handlerClass))
                {
                    // Activator.CreateInstance needs a public parameterless constructor, and the
                    // cast requires the type to implement ILootDropHandler.
                    Handlers[handlerClass] = (ILootDropHandler)Activator.CreateInstance(handlerClass);
                }

                Handlers[handlerClass].ApplyReward(dropRewards, lootDropChangeEvent.DropPosition());

                // Track Coinflow for the Item Loot
                int cash = 0;
                var cl = new List<string>();
                // Cash-currency items add their quantity to cash, and every other item becomes an
                // "id,quantity" entry; a descriptor's Cash and FavorPoints are counted separately.
                // Example: item 7 x2 with FavorPoints 5 gives cash 0 and the entries "7,2" and
                // "gems,5", logged as "7,2;gems,5".
                for (int i = 0; i < dropRewards.Count; i++)
                {
                    IRewardDescriptor rd = dropRewards[i];
                    var currencyType = CellBoardItemManager.Instance.GetCurrencyType(rd.ItemId);
                    if (currencyType == Currency.CurrencyType.Cash)
                    {
                        cash += rd.ItemQuantity;
                    }
                    else
                    {
                        cl.Add(rd.ItemId + "," + rd.ItemQuantity);
                    }

                    if (rd.Cash > 0)
                    {
                        cash += rd.Cash;
                    }

                    if (rd.FavorPoints > 0)
                    {
                        //gems
                        cl.Add("gems," + rd.FavorPoints);
                    }
                }

                // Each tracker is called only when it has something to report, and the event's
                // runtime type name serves as the category or location.
                if (cash > 0)
                {
                    var cat = lootDropChangeEvent.GetType().ToString();
                    CoinFlowTrackUtils.LogCoinflow(true, "LootRoll", null, null, cat, 0, cash);
                }

                if (cl.Count > 0)
                {
                    var loc = lootDropChangeEvent.GetType().ToString();
                    CoreLoopTrackUtils.LogCore("GameActions", "View", "Loot", loc, cl.Join(";"), string.Empty, string.Empty);
                }
            }
        }
    }
}

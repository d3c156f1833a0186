/*
 * Holds the app's rules for board expansions on top of the base model. It keeps a count of started
 * but unfinished areas, which drives the one-area-at-a-time sign rule used by the board
 * behaviours. Starting an area raises the count and broadcasts spend events for the quest whose
 * reward unlocks it. Finishing an area lowers the count, clears the bounding-rect cache and spawns
 * the area's aspirational reward items as board cells.
 */
using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Crafting;
using Belsavel.Currency;
using Belsavel.Events;
using Belsavel.Expansion;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Quests;
using Belsavel.Rewards;
using UnityEngine;

namespace Belsavel.Game
{
    public class AppBoardExpansionFeatureModel : BoardExpansionFeatureModel, IAppExpansionFeatureDatasource
    {
        /// <summary>
        /// The number of areas that are started but not complete; it goes up in
        /// StartUserExpansion and down in FinishUserExpansion.
        /// </summary>
        private int _startedExpansionCount;
        public QuestManager QuestModel { get { return Singleton<QuestManager>.Instance; } }
        public ICurrencyManager CurrencyModel { get { return CurrencyManagerFactory.GetCurrencyManager(); } }
        public bool HasIncompleteExpansion { get { return _startedExpansionCount > 0; } }
        /// <summary>
        /// Rebuilds the counter from saved user data, counting records that are past NOT_STARTED
        /// and not complete. It is called at feature initialization so the counter matches loaded
        /// state.
        /// </summary>
        public void UpdateStartedUserExpansion()
        {
            _startedExpansionCount = 0;
            foreach (var kvp in UserExpansions.data)
            {
                var userExpansion = kvp.Value;
                if (userExpansion.ExpansionState != UserExpansionMessage.UserExpansionState.NOT_STARTED && !userExpansion.IsComplete())
                {
                    _startedExpansionCount++;
                }
            }
        }

        /// <summary>
        /// Any existing, incomplete record counts here, whatever its state. A missing record
        /// returns false.
        /// </summary>
        public bool IsExpansionStarted(int expansionId)
        {
            var userExpansion = UserExpansion(expansionId);
            return userExpansion != null && !userExpansion.IsComplete();
        }

        public override bool IsAdjacentExpansion(IExpansionMessage expansion)
        {
            bool base_adjacent = base.IsAdjacentExpansion(expansion);
            if (!base_adjacent) return false;
            // Beyond base adjacency, every listed prerequisite area must be complete.
            if (!HasAllRequiredExpansions((AppExpansionMessage)expansion)) return false;
            return true;
        }

        protected override bool UserExpansionNotFinished(UserExpansionMessage userExpansion)
        {
            // A missing record, or one still in PURCHASED state, counts as unfinished.
            return userExpansion == null || userExpansion.ExpansionState == UserExpansionMessage.UserExpansionState.PURCHASED;
        }

        protected override void BroadcastExpansionStartedForQuests(int expansionId)
        {
            // Falls back to a NullQuest when no quest unlocks this area, so the task loop needs no
            // null check.
            IQuest expansionQuest = QuestForExpansion(expansionId);
            foreach (var task in expansionQuest.Tasks)
            {
                if (task.GetTaskType() == QuestTaskType.QuestTaskSpendCoins)
                {
                    EventManager.Broadcast(new Events.SpendCoinsOnQuestEvent(
                        task.GetData().value,
                        task.QuestId,
                        task.TaskIndex));

                    // The task's value is logged as a non-gem coin flow under "ExpansionPurchase",
                    // keyed by this expansion id.
                    int varSciCurrencyValue = task.GetData().value;
                    bool isGemCoinFlow = false;
                    CoinFlowTrackUtils.LogCoinflow(isGemCoinFlow, 
                        "ExpansionPurchase",
                        new List<int> {expansionId},
                        null,
                        string.Empty,
                        0,
                        varSciCurrencyValue);
                }
                else if (task.GetTaskType() == QuestTaskType.QuestTaskSpendInventoryItems)
                {
                    var questTaskData = task.GetData();
                    int itemQuantity = questTaskData.value;
                    // Only the first criterion's item is reported; a task with no criteria
                    // broadcasts nothing.
                    if (questTaskData.criteria.Length > 0)
                    {
                        int itemId = questTaskData.criteria[0].itemId;
                        EventManager.Broadcast(new Events.SpendInventoryItemOnQuestEvent(
                                                itemId,
                                                itemQuantity,
                                                task.QuestId,
                                                task.TaskIndex));
                    }
                }
            }
            base.BroadcastExpansionStartedForQuests(expansionId);
        }

        public override bool StartUserExpansion(int expansionId)
        {
            if (CanStartUserExpansion(expansionId))
            {
                // The counter rises before the base call and stays raised whatever that call
                // returns.
                _startedExpansionCount++;
                return base.StartUserExpansion(expansionId);
            }
            return false;
        }

        public override void FinishUserExpansion(int expansionId, int groundTileId)
        {
            // Clearing happens before the base finish, and rewards are granted after it.
            BoardModel.ClearBoundingRectCache();
            _startedExpansionCount--;
            base.FinishUserExpansion(expansionId, groundTileId);
            GrantExpansionRewards(expansionId);
        }

        protected void GrantExpansionRewards(int expansionId)
        {
            AppExpansionMessage expansion = ExpansionListModel.GetExpansionById(expansionId) as AppExpansionMessage;
            // Items that fail IsValid are skipped without stopping the loop.
            for (int i = 0; i < expansion.AspirationalRewards.Count; ++i)
            {
                AppExpansionAspirationalItemMessage aspirationalItem = expansion.AspirationalRewards[i];
                IAppItem item = ItemFactory.LoadById<IAppItem>(aspirationalItem.itemId);
                if (!item.IsValid()) continue;

                // The server offset's x and y map to client x and z on the ground plane. For
                // example, offset (2, 1) from base position (10, 0, 5) gives (10, 0, 5) plus the
                // converted (2, 0, 1).
                Vector3 position = expansion.BaseExpansion.GetPosition() + CellBoardExtensions.ServerToClientVector(aspirationalItem.serverPositionOffset.x, 0f, aspirationalItem.serverPositionOffset.y);
                BoardCellFactory.Instance.CreateCellAtPosition(item.ItemId, 32768,
                                                               position,
                                                               newCell =>
                {
                    // Cells are created through a callback, so each one joins the board only if
                    // the factory produced it.
                    if (newCell != null)
                    {
                        BoardManager.Instance.AddCell(newCell);
                    }
                });
            }
        }

        public IQuest QuestForExpansion(int expansionId)
        {
            var questMap = QuestModel.QuestMap;
            IQuest quest = new NullQuest();
            // Returns the first match in the quest map's enumeration order.
            foreach (var kvp in questMap)
            {
                var nextQuest = kvp.Value;
                if (nextQuest.GetData().rewardUnlockExpansionId == expansionId)
                {
                    quest = nextQuest;
                    break;
                }
            }
            return quest;
        }

        private bool HasAllRequiredExpansions(AppExpansionMessage expansion)
        {
            // A null prerequisite array means no prerequisites, so the result is true.
            if (expansion.requiredExpansionIds != null)
            {
                for (int i = 0; i < expansion.requiredExpansionIds.Length; ++i)
                {
                    UserExpansionMessage userExpansion = UserExpansion(expansion.requiredExpansionIds[i]);
                    if (userExpansion == null || !userExpansion.IsComplete())
                    {
                        return false;
                    }
                }
            }
            return true;
        }
    }
}

/*
 * Leads the player to where a product can be crafted. The product id is followed to its first
 * global craft queue, then to the first entity using that queue, then to the board items holding
 * that entity. Registered cells are then scanned in order. A cell holding one of those items is
 * highlighted while still in build state; otherwise its department for the entity is selected, or
 * only highlighted when _showUI is false. A cell whose item shares the first item's base upgrade
 * id is highlighted. If no cell matches, the base item is highlighted in the market. The started
 * actions are not kept, so Stop and Undo have nothing to reverse.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Actions;
using Belsavel.InputHandling;
using Belsavel.CellBoard;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using Belsavel.Market;

namespace Belsavel.Game
{
    public class GameActionGoToCraftEntityForProduct : IGameAction
    {
        private int _productItemId;
        private bool _showUI = true;
        
        public GameActionGoToCraftEntityForProduct(int itemId, bool showUI = true)
        {
            _productItemId = itemId;
            _showUI = showUI;
        }

        public void Execute()
        {
            var globalCraftQueues = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().GlobalCraftQueueIdForProductItemId(_productItemId);
            // Each empty lookup in this chain ends the action with nothing shown, before the
            // market fallback is reached.
            if (globalCraftQueues.Count <= 0) return;

            var entities = GameContextModel<EntityDictionaryMessage, AppEntityList>.Instance.GetEntitiesWithQueue(globalCraftQueues[0].BaseGlobalCraftQueue.id);
            if (entities.Count <= 0) return;

            var entityId = entities[0].BaseEntity.entityId;
            var entityItems = CellBoardItemManager.Instance.GetCellBoardItemsWithEntity(entityId);
            if (entityItems.Count <= 0) return;

            // A set of every item id holding the entity, used for the per-cell Contains check.
            var itemIds = new HashSet<int>();
            for (var i = 0; i < entityItems.Count; i++)
            {
                itemIds.Add(entityItems[i].ItemId);
            }

            // The base id comes only from the first entity item. It drives both the upgrade-family
            // match and the market fallback.
            var baseItemId = ItemUpgradeManager.Instance.BaseItemId(entityItems.GetFirst().ItemId);

            foreach (AppCell cell in CellRegistry.Instance.Cells)
            {
                var cellItemId = cell.ItemId;
                // The exact-item test comes first, so a cell that matches both ways takes this
                // branch. If none of its departments has entityId, the scan goes on to the next
                // cell.
                if (itemIds.Contains(cellItemId))
                {
                    if (cell.IsInBuildState)
                    {
                        HighLightAndCenterCameraOnTransform(cell.gameObject.transform);
                        return;
                    }
                    else
                    {
                        var departments = cell.gameObject.GetComponentsInChildren<DepartmentEntityBehaviour>();
                        foreach (var departmentEntityBehaviour in departments)
                        {
                            if (departmentEntityBehaviour.EntityId == entityId)
                            {
                                if (_showUI)
                                {
                                    // The product id is stored on the department before it is
                                    // selected.
                                    departmentEntityBehaviour.HighlightedItemId = _productItemId;
                                    SelectionManager.Instance.SelectObject(departmentEntityBehaviour.gameObject);
                                }
                                else
                                {
                                    HighLightAndCenterCameraOnTransform(departmentEntityBehaviour.DooberContainer);
                                }
                                return;
                            }
                        }
                    }
                }
                else if (baseItemId == ItemUpgradeManager.Instance.BaseItemId(cellItemId))
                {
                    HighLightAndCenterCameraOnTransform(cell.gameObject.transform);
                    return;
                }
            }
            
            var goToMarketItemAction = new GameActionHighlightItemInMarket(baseItemId);
            goToMarketItemAction.Execute();
        }

        private void HighLightAndCenterCameraOnTransform(Transform transform)
        {
            // The highlight arrow points from the right, offset 0.2 along x and 0.1 along y from
            // the transform.
            var highlightAction = new GameActionHighlightTransform(transform, 
                shouldPopIn: true, 
                delay: 0f, 
                direction: Direction.Right, 
                offset: new Vector3(0.2f, 0.1f, 0f));
            
            highlightAction.Execute();
            
            var goToSellItem = new GameActionCenterCameraOnTransform(transform);
            goToSellItem.Execute();
        }

        public void Stop()
        {
        }

        public void Undo()
        {
        }
    }
}

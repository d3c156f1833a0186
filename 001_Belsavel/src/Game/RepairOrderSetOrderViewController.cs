/*
 * Controls one order row of a repair order set for a parent RepairOrderSetViewController. It
 * instantiates the row prefab under a parent object through PrefabLoader, keeping the load request
 * so Dismiss can cancel it. It then configures the row view with itself as the delegate. Row
 * values are read live from OrderEntity, or from the item factory and global craft queue. Button
 * presses go to the parent together with this row's entity, so one parent can serve many rows.
 */
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.GlobalCraftQueue;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
        public class RepairOrderSetOrderViewController : IRepairOrderSetOrderViewDelegate, IPoolableViewController
        {
                private GameObject _parentObject;

                private RepairOrderSetOrderView _orderView;

                private RepairOrderSetViewController _parentController;

                private string _prefabName;

                /// <summary>
                /// Starts as a null request, so Dismiss can call Cancel even if Present has never
                /// run.
                /// </summary>
                private IPrefabLoadRequest _prefabLoadRequest = new NullPrefabLoadRequest();

                /// <summary>
                /// The constructor does not show anything; the view exists only after Present and
                /// the load callback.
                /// </summary>
                public RepairOrderSetOrderViewController(RepairOrderSetViewController parentController,
                                                         GameObject parentObject,
                                                         string prefabName,
                                                         CellRepairOrderSetOrderEntity entity)
                {
                        _parentController = parentController;
                        _parentObject = parentObject;
                        _prefabName = prefabName;
                        OrderEntity = entity;
                }

                /// <summary>
                /// The setter is public; swapping the entity and calling Refresh reconfigures the
                /// existing view.
                /// </summary>
                public CellRepairOrderSetOrderEntity OrderEntity
                {
                        get;
                        set;
                }

                public string PrefabName
                {
                        get
                        {
                                return _prefabName;
                        }
                        set
                        {
                                // Setting the current name again does nothing. Dismiss runs before
                                // the name changes, so the old object is destroyed under the name
                                // it was loaded with.
                                if(value != _prefabName)
                                {
                                        Dismiss();
                                        _prefabName = value;
                                        Present();
                                }
                        }
                }

                public void Present()
                {
                        ShowView();
                }

                private void ShowView()
                {
                        // Replaces the stored request; InitializeView receives the instance once
                        // it has been created.
                        _prefabLoadRequest = PrefabLoader.InstantiateOnObject(_parentObject, PrefabName, InitializeView);
                }
                
                public void Refresh()
                {
                        // Only the entity is checked. _orderView must already have been set by
                        // InitializeView.
                        if (OrderEntity != null)
                        {
                                _orderView.Configure(this);
                        }
                }

                public void Dismiss()
                {       
                        // Cancelling comes first, so a load that is still in flight is covered,
                        // not just a finished view.
                        _prefabLoadRequest.Cancel();     
                        if (_orderView != null)
                        {
                                // Destroyed through PrefabLoader under the same prefab name it was
                                // instantiated with.
                                PrefabLoader.DestroyObject(_orderView.gameObject, PrefabName);
                                _orderView = null;
                        }
                }
                
                public void OnDeliverButtonPressed()
                {
                        // Passes this row's entity so the parent knows which order was acted on.
                        _parentController.OnDeliverButtonPressed(OrderEntity);
                }

                public void OnGemButtonPressed()
                {
                        // The gem button maps to the parent's gem-delivery handler.
                        _parentController.OnDeliverGemButtonPressed(OrderEntity);
                }

                public void OnMakeButtonPressed()
                {
                        _parentController.OnMakeButtonPressed(OrderEntity);
                }

                public void OnCollectButtonPressed()
                {
                        _parentController.OnCollectButtonPressed(OrderEntity);
                }
                
                public int RequiredItemCount
                {
                        get
                        {
                                return OrderEntity.RequiredCount;
                        }
                }
                
                public int OwnedItemCount
                {
                        get
                        {
                                return OrderEntity.OwnedCount;
                        }
                }
                
                public bool CanDeliver
                {
                        get
                        {
                                return OrderEntity.CanDeliver();
                        }
                }
                
                public int FavorCost
                {
                        get
                        {
                                return OrderEntity.FavorCost;
                        }
                }
                
                public string ItemImagePath
                {
                        get
                        {
                                // Loads the required item on every read and returns its board
                                // thumbnail.
                                IAppItem item = ItemFactory.LoadById<IAppItem>(OrderEntity.RequiredItemId);
                                return item.CellBoardItem.Thumbnail;
                        }
                }
                
                public bool WasDelivered
                {
                        get
                        {
                                // Delivered means the fulfilled count has reached the requirement.
                                // For example, 5 of 5 gives true and 4 of 5 gives false. A
                                // required count of 0 is always delivered.
                                return OrderEntity.FulfilledCount >= OrderEntity.RequiredCount;
                        }
                }
                
                public bool IsReadyToCollect
                {
                        get
                        {
                                // Asks the global craft queue how many seconds remain for the
                                // required item. Only exactly 0 counts as ready to collect.
                                long timeRemainingInSeconds = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager()
                                                                                            .TimeRemainingUntilItemCrafted(OrderEntity.RequiredItemId);
                                return timeRemainingInSeconds == 0;
                        }
                }
                
                public bool IsStageLocked
                {
                        get
                        {
                                return OrderEntity.IsStageLocked;
                        }
                }

                private void InitializeView(GameObject obj)
                {
                        // Configure runs here and again inside Refresh, so the view is configured
                        // twice on load.
                        _orderView = obj.GetComponent<RepairOrderSetOrderView>();
                        _orderView.Configure(this);
                        Refresh();
                }
        }
}

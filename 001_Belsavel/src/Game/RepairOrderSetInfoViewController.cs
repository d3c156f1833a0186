/*
 * Shows an information dialog for one cell's repair order set and supplies the values that dialog
 * displays. Present queues ShowView with the ViewPresentationManager. ShowView pauses the main
 * canvas snapshot, hides the HUD, configures the dialog with this controller and subscribes to its
 * events. Dismiss only hides the dialog. OnViewDismiss then reverses the setup steps, and the same
 * ShowView reference is used to remove the queued entry. The item name comes from the cell's
 * current item, but the prefab name and thumbnail come from the item it upgrades into.
 */
using System.Collections.Generic;
using Belsavel.Actions;
using Belsavel.Core;
using Belsavel.Items;
using Belsavel.Game.Items;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
        public class RepairOrderSetInfoViewController : IRepairOrderSetInfoViewDelegate, IViewEventSubscriber, IViewDismissSubscriber
        {
                /// <summary>
                /// Set only inside the dialog callback and cleared by Dismiss, so IsViewShown is
                /// true only while a configured dialog is open.
                /// </summary>
                private RepairOrderSetInfoView _view;

                /// <summary>
                /// The order set entity is read from the cell once, here. A later change to the
                /// cell's entity is not seen by this controller.
                /// </summary>
                public RepairOrderSetInfoViewController(AppCell cell, bool showConfirmButton = true)
                {
                        Cell = cell;
                        OrderSetEntity = cell.RepairOrderSetEntity;
                        CanShowConfirmationButton = showConfirmButton;
                }
                
                public bool IsViewShown
                {
                        get
                        {
                                return _view != null;
                        }
                }

                private AppCell Cell
                {
                        get;
                        set;
                }

                private CellRepairOrderSetEntity OrderSetEntity
                {
                        get;
                        set;
                }


                /// <summary>
                /// ShowView goes in as a method group bound to this instance. OnViewDismiss removes
                /// the same method, which only matches when both calls come from one controller
                /// object.
                /// </summary>
                public static void Present(RepairOrderSetInfoViewController controller, ViewPresentation type)
                {
                        Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
                }

                private void ShowView()
                {
                        Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();

                        ViewManager mainViewManager = ViewManagerRegistry.MainViewManager;
                        mainViewManager.ReuseOrCreate<ReusableDialog>("RepairOrderSetInfoDialog", delegate (ReusableDialog reusableDialog)
                        {
                                // Pushes a hidden HUD state that OnViewDismiss removes. The HUD
                                // stays hidden until the dialog's dismiss event arrives.
                                Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);
                                // Assigned inside the callback, so IsViewShown stays false until
                                // the dialog has actually been reused or created.
                                _view = reusableDialog.GetComponent<RepairOrderSetInfoView>();
                                _view.Configure(this);
                                // GetOrAddComponent means a reused dialog keeps its existing
                                // behaviours instead of collecting duplicates on each show.
                                reusableDialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                                reusableDialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                                // Without this subscription OnViewDismiss would never run, and the
                                // HUD state and presentation entry would never be removed.
                                reusableDialog.SubscribeToViewEvents(this);
                                reusableDialog.Show();
                        });

                }



                public int UnlockLevel
                {
                        get
                        {
                                return Cell.RequiredCityHallLevel;
                        }
                }

                public bool ReachedLevelRequirement
                {
                        get
                        {
                                // Equal levels count as reached. For example, city hall level 5
                                // with UnlockLevel 5 gives true, while level 4 gives false.
                                return AppUserInfo.Instance.CityHallLevel >= UnlockLevel;
                        }
                }

                public bool HasExpansion
                {
                        get
                        {
                                return Cell.HasRequiredExpansion;
                        }
                }

                public string ItemName
                {
                        get
                        {
                                return Cell.AppItem.Item.Name;
                        }
                }

                public string DooberNamePlural
                {
                        get
                        {
                                // Loads the repeatable item by id on every read; the result is not
                                // cached.
                                IAppItem repeatableItem = ItemFactory.LoadById<IAppItem>(OrderSetEntity.RepeatableItemId);
                                return repeatableItem.CellBoardItem.NamePlural;
                        }
                }

                public string TutorialImagePath
                {
                        get
                        {
                                // The same fixed image path is returned for every cell.
                                return "tutorial_brooklyn_bridge.png";
                        }
                }

                public bool CanShowConfirmationButton
                {
                        get;
                        private set;
                }

                public string DooberImagePath
                {
                        get
                        {
                                return OrderSetEntity.RepeatableItemImagePath;
                        }
                }

                public string ItemPrefabName
                {
                        get
                        {
                                // Looks up the next-level item id from the cell's current item, so
                                // the dialog shows the upgraded item. ItemImagePath below performs
                                // the same lookup.
                                int nextItemId = ItemUpgradeManager.Instance.NextLevelItemId(Cell.AppItem.ItemId);
                                IAppItem item = ItemFactory.LoadById<IAppItem>(nextItemId);
                                return item.UIImagePrefabName;
                        }
                }

                public string ItemImagePath
                {
                        get
                        {
                                int nextItemId = ItemUpgradeManager.Instance.NextLevelItemId(Cell.AppItem.ItemId);
                                IAppItem item = ItemFactory.LoadById<IAppItem>(nextItemId);
                                return item.CellBoardItem.Thumbnail;
                        }
                }

                public void OnConfirmButtonPressed()
                {
                        // Dismisses before acting, so the dialog is hidden before the camera is
                        // moved and the cell highlighted.
                        Dismiss();
                        new GameActionCenterCameraOnTransform(Cell.transform).Execute();
                        new GameActionHighlightTransform(Cell.transform, true).Execute();
                }

                public void Dismiss()
                {
                        // A second call finds _view null and does nothing.
                        if (_view != null)
                        {
                                _view.GetComponent<ReusableDialog>().Hide();
                                // Cleared here, before the dismiss event arrives. For that reason
                                // OnViewDismiss works from its GameObject argument rather than
                                // from _view.
                                _view = null;
                        }
                }

                public void OnViewDismiss(GameObject view)
                {
                        // Reverses ShowView's steps: cleans up the view, removes the hidden HUD
                        // state, drops the queued ShowView and stops listening to the dialog.
                        view.GetComponent<RepairOrderSetInfoView>().Cleanup();
                        Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);
                        Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
                        view.GetComponent<ReusableDialog>().UnsubscribeToViewEvents(this);
                }
        }
}

/*
 * Controls one stage cell in the repair order set view for a parent RepairOrderSetViewController.
 * Present loads the stage cell prefab under a parent object. The load callback stores the view and
 * calls Refresh, which configures it and registers it as a selectable element with the parent.
 * Dismiss unregisters, destroys the view and closes any open tooltip. The tooltip button
 * alternates between opening and closing a part tooltip for the stage's repeatable item.
 */
using System;
using Belsavel.Core;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
        public class RepairOrderSetStageViewController : IRepairOrderSetStageViewDelegate, IPoolableViewController
        {
                /// <summary>
                /// One prefab name for every stage cell, used both to load and to destroy it.
                /// </summary>
                private static string kPrefabName = "RepairOrderSetStageCell";

                private GameObject _parentObject;

                private RepairOrderSetStageView _stageView;

                private RepairOrderSetViewController _parentController;

                private PartItemTooltipViewController _tooltipViewController;
                 
                public RepairOrderSetStageViewController(RepairOrderSetViewController parentController,
                                                         GameObject parentObject,
                                                         CellRepairOrderSetStageEntity entity,
                                                         int index)
                {
                        _parentController = parentController;
                        _parentObject = parentObject;
                        StageEntity = entity;
                        // Index is what OnStageButtonPressed reports back to the parent.
                        Index = index;
                }

                public CellRepairOrderSetStageEntity StageEntity
                {
                        get;
                        set;
                }
                
                public int Index
                {
                        get;
                        set;
                }

                public void Present()
                {
                        ShowView();
                }
                
                private void ShowView()
                {
                        // The load request is not kept; _stageView stays null until InitializeView
                        // runs.
                        PrefabLoader.InstantiateOnObject(_parentObject, kPrefabName, InitializeView);
                }
                

                public void Refresh()
                {
                        if (StageEntity != null)
                        {
                                _stageView.Configure(this);
                                // Registration with the parent happens on every Refresh, after the
                                // view is configured.
                                _parentController.RegisterSelectableElement(_stageView);
                        }
                }

                public void Dismiss()
                {               
                        // Tooltip cleanup sits inside this check, so it only happens while a view
                        // exists.
                        if (_stageView != null)
                        {
                                // Unregisters before destroying, so the parent stops tracking the
                                // element first.
                                _parentController.UnregisterSelectableElement(_stageView);
                                PrefabLoader.DestroyObject(_stageView.gameObject, kPrefabName);
                                _stageView = null;
                                if (_tooltipViewController != null)
                                {
                                        _tooltipViewController.Dismiss();
                                        _tooltipViewController = null;
                                }
                        }
                }

                public void OnStageButtonPressed()
                {
                        _parentController.OnStageTapped(Index);
                }
                
                public void OnTooltipButtonPressed(RectTransform rectTransform)
                {
                        // A second press while the tooltip is showing closes it. If a tooltip
                        // controller exists but is no longer showing, a new one is created
                        // instead.
                        if(_tooltipViewController  != null && _tooltipViewController.IsShowing)
                        {
                                _tooltipViewController.Dismiss();
                                _tooltipViewController = null;
                        }
                        else
                        {
                                // The tooltip describes one unit of the stage's repeatable item.
                                ConstructablePart part = new ConstructablePart(StageEntity.RepeatableItemId, 1);
                                _tooltipViewController = new PartItemTooltipViewController(rectTransform,
                                                                                           rectTransform,
                                                                                           part,
                                                                                           Direction.Down);
                                PartItemTooltipViewController.Present(_tooltipViewController);
                        }
                }
                
                public int StageId 
                {
                        get
                        {
                                return StageEntity.StageId;
                        }
                }
                
                public int FulfilledCount
                {
                        get
                        {
                                // A complete stage reports its full requirement and an active
                                // stage reports the owned count; any other stage reports 0. For
                                // example, with a requirement of 10 the label reads 10/10 when
                                // complete and 0/10 when neither complete nor active.
                                if (IsComplete)
                                {
                                        return StageEntity.RepeatableItemCount;
                                }
                                else if(IsActive)
                                {
                                        return StageEntity.RepeatableItemOwnedCount;
                                }
                                return 0;
                        }
                }
                
                public int RequiredCount
                {
                        get
                        {
                                return StageEntity.RepeatableItemCount;
                        }
                }

                public string RepeatableItemImagePath
                {
                        get
                        {
                                return StageEntity.RepeatableItemImagePath;
                        }
                }

                public bool IsActive
                {
                        get
                        {
                                return StageEntity.IsActive;
                        }
                }

                public bool IsComplete
                {
                        get
                        {
                                return StageEntity.IsComplete;
                        }
                }

                private void InitializeView(GameObject obj)
                {
                        _stageView = obj.GetComponent<RepairOrderSetStageView>();
                        // Refresh both configures the view and registers it with the parent.
                        Refresh();
                }
        }
}

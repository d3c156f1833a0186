/*
 * Switches to the local board mode and takes the first cell returned for item category arguments
 * 10 and 1. It then picks one of that cell's raw goods producer entities to focus on. The first
 * idle entity and the best other entity are collected, and the constructor's preference chooses
 * between them, falling back to the other kind when the preferred one is missing. A ready entity
 * gets a highlight on its doober container and a camera move. Otherwise the entity is selected,
 * either at once or through the callback given to the camera action. Undo and Stop forward to
 * whichever sub-actions were created.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Actions;
using Belsavel.InputHandling;
using Belsavel.CellBoard;
using Belsavel.GameModes;
using Belsavel.Items;

namespace Belsavel.Game
{
    public class GameActionGoToBestRawGoodsSlot : IGameAction
    {
        public enum SelectionPreference
        {
            Idle,
            Active
        };

        private GameActionHighlightTransform _highlightAction;
        private GameActionCenterCameraOnTransform _cameraCenterAction;
        private bool _shouldSelectImmediately;
        private bool _shouldOpenActive;
        private SelectionPreference _preference;

        public GameActionGoToBestRawGoodsSlot(SelectionPreference preference = SelectionPreference.Idle, bool shouldOpenActive = true, bool shouldSelectImmediately = false)
        {
            _preference = preference;
            _shouldOpenActive = shouldOpenActive;
            _shouldSelectImmediately = shouldSelectImmediately;
        }

        public void Execute()
        {
            GameModeManager.Instance.EnableGameMode<LocalBoardMode>();

            ICellMessage cellMessage = GameContextModel<BoardMessage, SharedBoard>.Instance.GetCellsWithItemCategory(10, 1).GetFirst<ICellMessage>();

            // A missing cell message, scene cell, producer behaviour or MultiEntityItem ends the
            // action with no sub-actions, so Undo and Stop then do nothing.
            if(cellMessage == null)
            {
                return;
            }

            Cell cell = Cell.GetCellWithCellId(cellMessage.BaseCell.cellId);

            if(cell == null)
            {
                return;
            }

            RawGoodsProducerCellBehaviour cellBehaviour = cell.GetComponent<RawGoodsProducerCellBehaviour>();
            MultiEntityItem multiEntityItem = cell.GetComponent<MultiEntityItem>();

            if(cellBehaviour == null || multiEntityItem == null)
            {
                return;
            }

            RawGoodsProducerEntityBehaviour idleBehaviour = null;
            RawGoodsProducerEntityBehaviour activeBehavior = null;

            EntityMessage[] entitiesMessages = cellBehaviour.Model.EntityMessages();
            Dictionary<int, EntityBehaviour> entityMap = multiEntityItem.EntityMap;
            for(int i = 0; i < entitiesMessages.Length; i++)
            {
                EntityMessage entityMessage = entitiesMessages[i];
                // Every entity message is expected to have an entry in EntityMap. The dictionary
                // indexer throws KeyNotFoundException for an id it lacks.
                EntityBehaviour entityBehaviour = entityMap[entityMessage.entityId];

                RawGoodsProducerEntityBehaviour rawBehavior = entityBehaviour.GetComponent<RawGoodsProducerEntityBehaviour>();

                // Only the first idle entity fills idleBehaviour. Every other entity, including
                // later idle ones, competes for activeBehavior, and the largest TimeRemaining
                // wins. For example, times 5, 20 and 12 leave the 20 entity. Ties keep the earlier
                // entity because the test is strict.
                if(rawBehavior.Model.IsIdle && idleBehaviour == null)
                {
                    idleBehaviour = rawBehavior;
                }
                else if(activeBehavior == null)
                {
                    activeBehavior = rawBehavior;
                }
                else if(activeBehavior.Model.TimeRemaining < rawBehavior.Model.TimeRemaining)
                {
                    activeBehavior = rawBehavior;
                }
            }
             
            RawGoodsProducerEntityBehaviour bestBehaviour = _preference == SelectionPreference.Idle ? idleBehaviour : activeBehavior;

            // The fallback means either preference still reaches an entity when only the other
            // kind exists. bestBehaviour is null only when the cell has no entities.
            if(bestBehaviour == null)
            {
                bestBehaviour = _preference == SelectionPreference.Idle ? activeBehavior : idleBehaviour;
            }

            if(bestBehaviour != null)
            {
                if(bestBehaviour.Model.IsReady)
                {
                    // The highlight points from the right, offset 0.4 along x from the doober
                    // container.
                    _highlightAction = new GameActionHighlightTransform(bestBehaviour.DooberContainer, true, 0f, Direction.Right, new Vector3(0.4f, 0f, 0f));
                    _highlightAction.Execute();

                    _cameraCenterAction = new GameActionCenterCameraOnTransform(bestBehaviour.transform);
                    _cameraCenterAction.Execute();
                }
                else
                {
                    if(_shouldSelectImmediately)
                    {
                        SelectBehaviour(bestBehaviour);
                    }
                    else
                    {
                        // Selection is deferred to the callback handed to the camera action, so
                        // the entity is not selected while this method runs.
                        _cameraCenterAction = new GameActionCenterCameraOnTransform(bestBehaviour.transform, Vector3.zero, () => {
                            if(!_shouldSelectImmediately)
                            {
                                SelectBehaviour(bestBehaviour);
                            }
                        });
             
                        _cameraCenterAction.Execute();
                    }
                }
            }
        }

        private void SelectBehaviour(RawGoodsProducerEntityBehaviour behaviour)
        {
            // A crafting entity is selected only when _shouldOpenActive is true. A non-crafting
            // entity is always selected.
            if(_shouldOpenActive || !behaviour.Model.IsCrafting)
            {
                SelectionManager.Instance.SelectObject(behaviour.gameObject);
            }
        }

        public void Undo()
        {
            if(_cameraCenterAction != null)
            {
                _cameraCenterAction.Undo();
            }
            
            if(_highlightAction != null)
            {
                _highlightAction.Undo();
            }
        }

        public void Stop()
        {
            if(_cameraCenterAction != null)
            {
                _cameraCenterAction.Stop();
            }
            
            if(_highlightAction != null)
            {
                _highlightAction.Stop();
            }
        }
    }
}

/*
 * Takes the player to the city hall after clearing any current selection. If the city hall is
 * ready to complete at the current time, the camera centers on the default city hall cell and its
 * CTA transform is highlighted. Otherwise the city hall view is presented immediately. Only the
 * camera and highlight actions are tracked in _runningActions. Stop and Undo forward to each
 * tracked action and then clear the list, so a second call does nothing.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Actions;
using Belsavel.Core;
using Belsavel.InputHandling;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class GameActionGoToCityHall : IGameAction {
        private List<IGameAction> _runningActions = new List<IGameAction>();
        
        public void Execute()
        {
            SelectionManager.Instance.Deselect();

            if(GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.IsCityHallReadyToComplete(TimeUtils.Now))
            {
                CityHallCellBehaviour cityHallBehktContainer = CityHallCellBehaviour.GetDefaultCellBehaviour();
                // With no default city hall cell, nothing is shown and nothing is tracked.
                if(cityHallBehktContainer == null) {
                    return;
                }

                IGameAction centerCameraAction = new GameActionCenterCameraOnTransform(cityHallBehktContainer.transform);
                IGameAction highlightAction = new GameActionHighlightTransform(cityHallBehktContainer.CTATransform, shouldPopIn: true, delay: 0f);

                centerCameraAction.Execute();
                highlightAction.Execute();

                _runningActions.Add(centerCameraAction);
                _runningActions.Add(highlightAction);
            }
            else
            {
                // The view path adds nothing to _runningActions, so Stop and Undo leave a
                // presented view alone.
                CityHallViewController.Present(
                    CityHallViewController.MakeDefaultViewController(), 
                    ViewPresentation.Immediate);
            }
        }
        public void Stop()
        {
            for (int i = 0; i < _runningActions.Count; ++i)
            {
                IGameAction gameAction = _runningActions[i];
                gameAction.Stop();
            }
            _runningActions.Clear();
        }

        public void Undo()
        {
            for (int i = 0; i < _runningActions.Count; ++i)
            {
                IGameAction gameAction = _runningActions[i];
                gameAction.Undo();
            }
            _runningActions.Clear();
        }
    }
}

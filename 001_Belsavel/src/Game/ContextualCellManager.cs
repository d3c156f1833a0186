/*
 * Holds the single contextual view controller open for the selected cell, driven by
 * ContextualCellBehaviour callbacks. When selection moves between two cells with the same reusable
 * controller type, OnCellSelectionWillChange sets _reuseViewController and reconfigures the open
 * view for the new cell. The next deselection and selection calls then return early, and the
 * selection call clears the flag. Otherwise selection creates a controller by reflection and hides
 * CTAs and progress bars, and deselection dismisses the controller and shows them again.
 */
using System;
using Belsavel.InputHandling;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class ContextualCellManager : Singleton<ContextualCellManager>
    {
        private IContextualCellViewController _contextualCellViewController;
        /// <summary>
        /// Set in OnCellSelectionWillChange and cleared only in OnCellSelected or by the next
        /// OnCellSelectionWillChange. While it is set, OnCellDeselected leaves the view open.
        /// </summary>
        private bool _reuseViewController;

        #region Constructors
        protected override void OnDestroy()
        {
            DismissContextualCellView();
        }
        #endregion

        #region Event Handler
        public void OnCellSelected(ContextualCellBehaviour newSelection)
        {
            if (_reuseViewController)
            {
                _reuseViewController = false;
                return;
            }

            PresentContextualCellView(newSelection.CellBehaviour, newSelection.ViewControllerType);
            CellBoard.CTABehaviour.DisableCTAs();
            CellBoard.ProgressBarView.DisableProgressBars();
        }

        public void OnCellSelectionWillChange(ContextualCellBehaviour oldSelection, ContextualCellBehaviour newSelection)
        {
            _reuseViewController = oldSelection.ViewControllerType == newSelection.ViewControllerType && oldSelection.ShouldReuseViewController && newSelection.ShouldReuseViewController;

            if (_reuseViewController)
            {
                ConfigureContextualCellView(newSelection.CellBehaviour);
            }
        }

        public void OnCellDeselected()
        {
            if (_reuseViewController)
            {
                return;
            }

            DismissContextualCellView();
            HandleDetachedSelection();
        }

        
        /// <summary>
        /// Unlike OnCellDeselected, this ignores the reuse flag and always dismisses the view,
        /// leaving the selection itself untouched.
        /// </summary>
        public void DetachSelectedCell()
        {
            DismissContextualCellView();
            HandleDetachedSelection();
        }

        void HandleDetachedSelection()
        {
            CellBoard.CTABehaviour.EnableCTAs();
            CellBoard.ProgressBarView.EnableProgressBars();
        }

        #endregion

        #region View Presentation

        void PresentContextualCellView(MonoBehaviour cellBehaviour, Type viewControllerType)
        {
            // The type must have a public parameterless constructor for Activator.CreateInstance
            // to build it.
            _contextualCellViewController = (IContextualCellViewController)Activator.CreateInstance(viewControllerType);

            ConfigureContextualCellView(cellBehaviour);
            _contextualCellViewController.Present();

            // Added on each presentation and removed in DismissContextualCellView. A back press
            // deselects, which leads to OnCellDeselected.
            AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack += OnBackButtonPressed;
        }

        private void ConfigureContextualCellView(MonoBehaviour cellBehaviour)
        {
            _contextualCellViewController.Configure(cellBehaviour);
        }

        void DismissContextualCellView()
        {
            if (_contextualCellViewController != null)
			{
                _contextualCellViewController.Dismiss();
				_contextualCellViewController = null;

                // The handler is removed only when a controller existed, pairing it with the add
                // in PresentContextualCellView.
                AndroidBackButtonManager.Instance.AndroidBackButtonPressedStack -= OnBackButtonPressed;
            }
        }

        private void OnBackButtonPressed()
        {
            SelectionManager.Instance.Deselect();
        }
        #endregion
    }
}

/*
 * Marks a cell's game object with a contextual view controller type and links that to the
 * selection system. Each AddContextualCellBehaviour call adds one component that records the cell
 * behaviour, the controller type and the reuse setting. When the object is reported selected, the
 * component subscribes to camera-move start and narrows the shared RaycastResultFilter to the UI
 * and Camera layers. It then hands itself to ContextualCellManager, which presents the view.
 * Deselection undoes the listener and the filter and tells the manager, and several components
 * with different types may share one object.
 */
using Belsavel.CameraTools;
using Belsavel.Core;
using Belsavel.InputHandling;
using UnityEngine;
using System;
using Belsavel.UI;
using Belsavel.CellBoard;

namespace Belsavel.Game
{
    public class ContextualCellBehaviour : MonoBehaviour, ISelectionSubscriber, ISelectionChangedSubscriber
    {
        /// <summary>
        /// Set only between AddRaycastFilter and ClearRaycastFilter; a non-null value means this
        /// component changed the shared filter and must restore it.
        /// </summary>
        private RaycastResultFilter _raycastResultFilter;
        /// <summary>
        /// Holds the filter mode in force before this component changed it, so ClearRaycastFilter
        /// can put it back; null when nothing is saved.
        /// </summary>
        private RaycastResultFilter.FilterMode? _previousFilterMode;

        public MonoBehaviour CellBehaviour { get; private set; }
        public Type ViewControllerType { get; private set; }
        /// <summary>
        /// ContextualCellManager keeps the open view across a selection change only when both the
        /// old and the new component set this and share a view controller type.
        /// </summary>
        public bool ShouldReuseViewController { get; set; }

        /// <summary>
        /// Shared by every instance; while it is true, AddRaycastFilter and ClearRaycastFilter both
        /// return without touching the filter.
        /// </summary>
        public static SceneChangeResettableBool RaycastFilterDisabled = new SceneChangeResettableBool(false);

        #region Constructors

        /// <summary>
        /// Covers an object that is already selected when this component starts, so the view is
        /// presented without waiting for a new selection event.
        /// </summary>
        private void Start()
        {
            if (SelectionManager.Instance.IsSelected(gameObject))
            {
                OnManagedSelection();
            }
        }

        /// <summary>
        /// Unsubscribes from the static camera event and restores the filter even if no deselection
        /// callback arrives before destruction.
        /// </summary>
        private void OnDestroy()
        {
            RemoveListeners();
            ClearRaycastFilter();
        }

        /// <summary>
        /// If every ContextualCellBehaviour on the object has this component's type, selection ends
        /// outright. Otherwise other types remain, so DetachSelectedCell only dismisses the view
        /// and keeps the object selected. This component is still on the object during the check,
        /// so it counts.
        /// </summary>
        void Dismiss()
        {
            if (SelectionManager.Instance.IsSelected(gameObject))
            {
                if (HasOnlyContextualCellBehaviourType(CellBehaviour, ViewControllerType))
                {
                    SelectionManager.Instance.Deselect();
                }
                else
                {
                    ContextualCellManager.Instance.DetachSelectedCell();
                }
            }
            Destroy(this);
        }

        public void OnDisable()
        {
            // Does nothing when no SelectionManager instance exists.
            if (!SelectionManager.IsInstantiated()) return;
            
            if (SelectionManager.Instance.IsSelected(gameObject))
            {
                SelectionManager.Instance.Deselect();
                // OnManagedDeselection is called directly here; once the component is disabled,
                // IsActive already reports false.
                OnManagedDeselection();
            }
        }

        void AddListeners()
        {
            // Removing first means a repeated selection report cannot subscribe the handler twice;
            // removing an absent handler from a C# event has no effect.
            RemoveListeners();

            CameraController.OnCameraMoveStarted += OnCameraMoveStarted;
        }

        void RemoveListeners()
        {
            CameraController.OnCameraMoveStarted -= OnCameraMoveStarted;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Camera movement while the cell is selected ends the selection. If the cell is no longer
        /// selected, the handler just unsubscribes itself.
        /// </summary>
        void OnCameraMoveStarted()
        {
            if (SelectionManager.Instance.IsSelected(gameObject))
            {
                SelectionManager.Instance.Deselect();
            }
            else
            {
                RemoveListeners();
            }
        }
        #endregion

        #region Raycast Filter

        /// <summary>
        /// Saves the current mode, then lets raycasts hit only whitelisted layers, the UI and
        /// Camera layers, while the cell is selected.
        /// </summary>
        void AddRaycastFilter()
        {
            if(RaycastFilterDisabled.Value) {
                return;
            }
            _raycastResultFilter = RaycastResultFilter.Instance;
            _previousFilterMode = _raycastResultFilter.filterMode;

            _raycastResultFilter.filterMode = RaycastResultFilter.FilterMode.NONE_BUT_WHITE_LISTED_LAYER;

            LayerMask cellSelectionOverlayLayer = (LayerMask)LayerMask.NameToLayer("UI");
            LayerMask cameraLayer = (LayerMask)LayerMask.NameToLayer("Camera");

            _raycastResultFilter.AddToLayerWhiteList(cellSelectionOverlayLayer);
            _raycastResultFilter.AddToLayerWhiteList(cameraLayer);
        }

        /// <summary>
        /// Restores the saved mode and empties the whole whitelist, not only the two layers added.
        /// It then forgets the saved state, so a second call does nothing.
        /// </summary>
        public void ClearRaycastFilter()
        {
            if(RaycastFilterDisabled.Value) {
                return;
            }
            if (_raycastResultFilter != null)
            {
                if (_previousFilterMode.HasValue)
                {
                    _raycastResultFilter.filterMode = _previousFilterMode.Value;
                }

                _raycastResultFilter.ClearLayerWhiteList();
                _raycastResultFilter = null;
                _previousFilterMode = null;
            }
        }
        #endregion

        #region Interface

        /// <summary>
        /// Adds a new component on every call, so two calls with the same type leave two
        /// components. Start presents the view at once if the object is already selected.
        /// </summary>
        public static void AddContextualCellBehaviour<TContextualCellViewController>(MonoBehaviour cellBehaviour, bool shouldReuseViewController = true) where TContextualCellViewController : IContextualCellViewController
        {
            var contextualCellBehaviour = cellBehaviour.gameObject.AddComponent<ContextualCellBehaviour>();
            contextualCellBehaviour.CellBehaviour = cellBehaviour;
            contextualCellBehaviour.ViewControllerType = typeof(TContextualCellViewController);
            contextualCellBehaviour.ShouldReuseViewController = shouldReuseViewController;
        }

        /// <summary>
        /// Dismisses every component on the object whose type matches and leaves components of
        /// other types in place.
        /// </summary>
        public static void RemoveContextualCellBehaviour<TContextualCellViewController>(MonoBehaviour cellBehaviour) where TContextualCellViewController : IContextualCellViewController
        {
            var behaviours = cellBehaviour.gameObject.GetComponents(typeof(ContextualCellBehaviour));
            foreach (ContextualCellBehaviour contextualCellBehaviour in behaviours)
            {
                if (contextualCellBehaviour.ViewControllerType == typeof(TContextualCellViewController))
                {
                    contextualCellBehaviour.Dismiss();
                }
            }
        }

        public static void ChangeContextualCellBehaviour<TNew>(MonoBehaviour cellBehaviour, bool shouldReuseViewController = true) where TNew : IContextualCellViewController
        {
            // The existing components are gathered before the new one is added, so the loop below
            // never dismisses the new one.
            var behaviours = cellBehaviour.gameObject.GetComponents(typeof(ContextualCellBehaviour));

            AddContextualCellBehaviour<TNew>(cellBehaviour, shouldReuseViewController);

            // The new, differently typed component is already present when each old one dismisses
            // itself. HasOnlyContextualCellBehaviourType is then false, so the cell is detached
            // rather than deselected, unless TNew equals the old type.
            foreach(ContextualCellBehaviour b in behaviours)
            {
                b.Dismiss();
            }
        }

        /// <summary>
        /// Returns true when no component has a different type, including when the object has none
        /// at all.
        /// </summary>
        public static bool HasOnlyContextualCellBehaviourType(MonoBehaviour cellBehaviour, Type type)
        {
            var behaviours = cellBehaviour.gameObject.GetComponents(typeof(ContextualCellBehaviour));
            foreach (ContextualCellBehaviour contextualCellBehaviour in behaviours)
            {
                if (contextualCellBehaviour.ViewControllerType != type)
                {
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Selection Subscription

        // Subscription
        public void OnManagedSelection()
        {
            // Sets up the camera listener and the raycast filter before the manager presents the
            // view for this component.
            AddListeners();
            AddRaycastFilter();

            ContextualCellManager.Instance.OnCellSelected(this);
        }

        public void OnManagedSelectionWillChange(GameObject oldSelection, GameObject newSelection)
        {
            var oldBehaviour = oldSelection.GetComponent<ContextualCellBehaviour>();
            var newBehaviour = newSelection.GetComponent<ContextualCellBehaviour>();
            // The manager is told only when both objects carry a ContextualCellBehaviour;
            // GetComponent returns only the first one on each object.
            if (oldBehaviour != null && newBehaviour != null)
            {
                ContextualCellManager.Instance.OnCellSelectionWillChange(oldBehaviour, newBehaviour);
            }
        }

        public void OnManagedDeselection()
        {
            // Undoes what OnManagedSelection set up; the manager then decides whether the view is
            // dismissed or kept for reuse.
            RemoveListeners();
            ClearRaycastFilter();

            ContextualCellManager.Instance.OnCellDeselected();
        }

        /// <summary>
        /// A disabled component reports itself inactive.
        /// </summary>
        public bool IsActive()
        {
            return enabled;
        }

        #endregion
    }
}

/*
 * Tracks which GameObjects are selected and tells listeners about selection changes. Selecting an
 * object first announces the coming change, then deselects the current first entry, then adds the
 * new object and announces the selection. Each announcement goes first to ISelectionSubscriber
 * components in the affected object's hierarchy and then to subscribers added through
 * AddSubscriber, and only those reporting IsActive are called. Selection, subscriber and whitelist
 * state are rebuilt on Awake and on every level load, so registered subscribers have to register
 * again after a level loads.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;
using System.Linq;

namespace Belsavel.InputHandling
{
    /// <summary>
    /// This class is responsible for handling input related to selecting tappable objects in the application (see TappableObject.cs)
    /// </summary>
    public class SelectionManager : Singleton<SelectionManager>
    {
        /// <summary>
        /// Serialized so the current selection shows in the Inspector; Reset replaces the list, so
        /// values set there do not survive Awake.
        /// </summary>
        [SerializeField]
        private List<GameObject> _selectedObjects;
        /// <summary>
        /// Objects that may still be selected while this component is disabled.
        /// </summary>
        private HashSet<GameObject> _whitelistedObjects;
        /// <summary>
        /// When false, every deselection path returns early, so a new selection is added alongside
        /// the old one instead of replacing it.
        /// </summary>
        public bool deselectionEnabled = true;

        private List<ISelectionSubscriber> _subscriberList;

        #region Lifecycle Methods
        void Awake()
        {
            Reset();
        }

        void OnLevelWasLoaded(int level)
        {
            Reset();
        }

        void Reset()
        {
            _selectedObjects = new List<GameObject>();
            _whitelistedObjects = new HashSet<GameObject>();
            _subscriberList = new List<ISelectionSubscriber>();
        }
        #endregion Lifecycle Methods

        #region Public Methods

        public bool IsSelected(GameObject selected)
        {
            for (int i = 0; i < _selectedObjects.Count; ++i)  
            {
                var o = _selectedObjects[i];

                if (o == selected)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion Public Methods
        private GameObject FirstSelectedObject
        {
            get { return _selectedObjects.GetFirst(); }
        }
        private bool CanSelectObject(GameObject selected)
        {
            // A disabled manager accepts only whitelisted objects. Re-selecting the current first
            // entry is refused, so it does not go through deselection and selection again.
            if (!enabled && !_whitelistedObjects.Contains(selected))
                return false;
            return selected != FirstSelectedObject;
        }

        #region Private Methods
        /// <summary>
        /// Passing null while something is selected clears the selection: PrepareSelection
        /// deselects the current object, and the null check skips the add.
        /// </summary>
        public void SelectObject(GameObject selected)
        {
            if (CanSelectObject(selected))
            {
                PrepareSelection(selected);
                if (selected != null)
                {
                    _selectedObjects.Add(selected);
                    OnSelection(selected);
                }
            }
        }

        public void Deselect()
        {
            if (!deselectionEnabled)
                return;

            Deselect(FirstSelectedObject);
        }

        private void PrepareSelection(GameObject selected)
        {
            // The will-change notice needs both objects because it searches the new selection's
            // hierarchy.
            if (FirstSelectedObject != null && selected != null)
            {
                OnSelectionWillChange(FirstSelectedObject, selected);
            }
            Deselect(FirstSelectedObject);
        }

        private void Deselect(GameObject deselected)
        {
            if (!deselectionEnabled)
                return;

            // Notifications fire only when the object was actually in the list, so deselecting an
            // unselected object is silent.
            if (_selectedObjects.Remove(deselected))
            {
                OnDeselection(deselected);
            }
        }

        void DeselectAllObjects()
        {
            if (!deselectionEnabled)
                return;

            foreach (var o in _selectedObjects)
            {
                OnDeselection(o);
            }

            _selectedObjects.Clear();
        }
        #endregion Private Methods

        public void AddSubscriber(ISelectionSubscriber subscriber)
        {
            _subscriberList.Add(subscriber);
        }

        public void RemoveSubscriber(ISelectionSubscriber subscriber)
        {
            _subscriberList.Remove(subscriber);
        }

        #region Observer Pattern Implementations
        
        private void OnSelection(GameObject selected)
        {
            // GetComponentsInChildren with its default arguments skips inactive children.
            var subscribers = selected.GetComponentsInChildren<ISelectionSubscriber>();

            foreach (var subscriber in subscribers)
            {
                if (subscriber.IsActive())
                    subscriber.OnManagedSelection();
            }

            for (var i = 0; i < _subscriberList.Count; ++i)
            {
                var subscriber = _subscriberList[i];

                if (subscriber.IsActive())
                    subscriber.OnManagedSelection();
            }
        }

        private void OnSelectionWillChange(GameObject oldSelection, GameObject newSelection)
        {
            // Only the new selection's hierarchy is searched; components on the old selection get
            // no will-change call.
            var subscribers = newSelection.GetComponentsInChildren<ISelectionChangedSubscriber>();

            foreach (var subscriber in subscribers)
            {
                if (subscriber.IsActive())
                    subscriber.OnManagedSelectionWillChange(oldSelection, newSelection);
            }

            for (var i = 0; i < _subscriberList.Count; ++i)
            {
                // Registered subscribers get the will-change call only if they also implement
                // ISelectionChangedSubscriber.
                var subscriber = _subscriberList[i] as ISelectionChangedSubscriber;

                if (subscriber == null)
                    continue;

                if (subscriber.IsActive())
                    subscriber.OnManagedSelectionWillChange(oldSelection, newSelection);
            }
        }

        private void OnDeselection(GameObject deselected)
        {
            // A null object skips the hierarchy search, but registered subscribers are still told
            // about the deselection.
            if (deselected != null)
            {
                var subscribers = deselected.GetComponentsInChildren<ISelectionSubscriber>();

                foreach (var subscriber in subscribers)
                {
                    if (subscriber.IsActive())
                        subscriber.OnManagedDeselection();
                }
            }
            for (var i = 0; i < _subscriberList.Count; ++i)
            {
                var subscriber = _subscriberList[i];

                if (subscriber.IsActive())
                    subscriber.OnManagedDeselection();
            }
        }

        #endregion Observer Pattern Implementations

        public bool WhiteListGameObject(GameObject gameObject)
        {
            // Returns false when the object was already whitelisted, since HashSet ignores
            // duplicates.
            return _whitelistedObjects.Add(gameObject);
        }

        public bool RemoveGameObjectFromWhiteList(GameObject gameObject)
        {
            return _whitelistedObjects.Remove(gameObject);
        }
    }
}

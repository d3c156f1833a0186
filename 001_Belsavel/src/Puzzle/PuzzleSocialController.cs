/*
 * Drives a dialog for picking user profiles and sending to them. Present queues ShowView with the
 * view presentation manager, and ShowView picks a portrait or landscape prefab, creates the dialog
 * and subscribes this controller to its view events. The profile list is filled lazily through the
 * loadData callback and served to the collection view by index. Selected indices live in one
 * HashSet shared by the row, select-all and send handlers. On an orientation change the dialog is
 * marked to hide without animation, and on dismiss the controller presents itself again
 * immediately, so the prefab for the new orientation is built.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using Belsavel.Social;
using UnityEngine;
using System;

namespace Belsavel.Puzzle
{
    public class PuzzleSocialController : ICollectionViewDataProvider, ICollectionElementDataProvider<IFBUserProfile>, ICollectionElementCallbackSubscriber, IViewEventSubscriber, IViewShowBeginSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
    {
        /// <summary>
        /// Callback that fills the empty list passed to it. _Data invokes it the first time the
        /// list is needed after construction or after Clear.
        /// </summary>
        public Action<List<IFBUserProfile>> loadData;
        /// <summary>
        /// When true, prefab and row names follow the current orientation and orientation changes
        /// rebuild the dialog. When false, prefabName and rowPrefabName are always used.
        /// </summary>
        public bool shouldRotate;
        public string prefabName;
        public string landscapePrefabName;
        public string rowPrefabName;
        public string landscapeRowPrefabName;
        /// <summary>
        /// Receives the Fbuid strings of the selected rows; SendButtonTapped invokes it only when
        /// at least one row is selected.
        /// </summary>
        public Action<List<string>> sendAction;
        public Action inviteAction;
        public Vector2 cellSize;

        private List<IFBUserProfile> _data;
        /// <summary>
        /// Lazy accessor: a null backing list is replaced by a new list that is passed to loadData,
        /// so loadData must be set before any count or element query. Example: after Clear sets
        /// _data to null, the next GetElementsCount call reloads the data.
        /// </summary>
        private List<IFBUserProfile> _Data
        {
            get
            {
                // Load data lazily
                if (_data == null)
                {
                    _data = new List<IFBUserProfile>();
                    loadData(_data);
                }

                return _data;
            }
            set
            {
                _data = value;
            }
        }

        private PuzzleSocialView _socialView;
        private Dialog _dialog;
        /// <summary>
        /// Indices into _Data of the rows currently checked. They survive row reuse, so
        /// OnSetupElement can restore each checkbox.
        /// </summary>
        private HashSet<int> _selectedIndices = new HashSet<int>();
        /// <summary>
        /// Set by an orientation change and consumed in OnViewDismiss to present the dialog again.
        /// </summary>
        private bool _isRotating = false;

        /// <summary>
        /// Queues ShowView instead of showing the dialog directly, so the presentation manager
        /// decides when it appears; OnViewDismiss later removes the same delegate.
        /// </summary>
        public static void Present(PuzzleSocialController controller, ViewPresentation presentationType)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, presentationType);
        }

        private void ShowView()
        {
            string prefab = prefabName;

            if (shouldRotate)
            {
                prefab = DeviceUtils.IsGamePortraitOrientation() ? prefabName : landscapePrefabName;
            }

            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>(prefab, (dialog) =>
            {
                _dialog = dialog;
                _dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                _dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                // _socialView stays null if the prefab has no PuzzleSocialView, and
                // OnViewShowBegin checks for that.
                _socialView = _dialog.gameObject.GetComponent<PuzzleSocialView>();

                // Subscribing before Show is what routes the show, hide and dismiss callbacks
                // below to this controller.
                _dialog.SubscribeToViewEvents(this);
                _dialog.Show();

                AddListeners();
            });
        }

        private void AddListeners()
        {
            if (shouldRotate)
            {
                Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged += OnDeviceOrientationChanged;
            }
        }

        private void RemoveListeners()
        {
            if (shouldRotate)
            {
                Singleton<DeviceOrientationEventManager>.Instance.DeviceOrientationChanged -= OnDeviceOrientationChanged;
            }
        }

        /// <summary>
        /// Only marks the dialog for a non-animated hide and sets the flag; the rebuild itself
        /// happens in OnViewDismiss.
        /// </summary>
        private void OnDeviceOrientationChanged()
        {
            _dialog.GetOrAddComponent<DialogHideWithoutAnimation>();
            _isRotating = true;
        }

        #region ICollectionViewDataProvider implementation

        public int GetElementsCount()
        {
            return _Data.Count;
        }

        /// <summary>
        /// Every row uses the same prefab name, and index is ignored.
        /// </summary>
        public string GetElementName(int index)
        {
            if (shouldRotate)
            {
                return DeviceUtils.IsGamePortraitOrientation() ? rowPrefabName : landscapeRowPrefabName;
            }

            return rowPrefabName;
        }

        public string GetStandinName(int index)
        {
            return "----------";
        }

        /// <summary>
        /// Width and height both come from the view's grid layout cell size, so rows match the
        /// grid. Index is ignored, and GetElementMinSize returns the same value.
        /// </summary>
        public Size GetElementSize(int index)
        {
            Vector2 rowSize = _socialView.Layout.cellSize;
            return new Size(rowSize.x, _socialView.Layout.cellSize.y);
        }

        public Size GetElementMinSize(int index)
        {
            Vector2 rowSize = _socialView.Layout.cellSize;
            return new Size(rowSize.x, _socialView.Layout.cellSize.y);
        }

        public int GetElementFlexibleWidth(int index)
        {
            return 0;
        }

        public int GetElementFlexibleHeight(int index)
        {
            return 0;
        }

        /// <summary>
        /// Skips elements that are not PuzzleSocialRowView or whose index has no profile. Otherwise
        /// it binds a fresh row controller and restores the checkbox from _selectedIndices.
        /// </summary>
        public void OnSetupElement(ICollectionViewElement element)
        {
            PuzzleSocialRowView row = element as PuzzleSocialRowView;

            if (row == null)
            {
                return;
            }

            int index = row.Index;
            IFBUserProfile profile = GetElementData(index);

            if (profile == null)
            {
                return;
            }

            row.Configure(new PuzzleSocialRowController { parentController = this, profile = profile, index = index });
            row.ToggleCheckbox(_selectedIndices.Contains(index));
        }

        public void OnCleanupElement(ICollectionViewElement element)
        {
        }

        #endregion
        #region ICollectionElementDataProvider implementation

        /// <summary>
        /// Returns null for indices past the end instead of throwing. Indices must be non-negative,
        /// since those are passed to the list indexer unchecked.
        /// </summary>
        public IFBUserProfile GetElementData(int index) 
        {
            if (index >= _Data.Count)
            {
                return null;
            }

            return _Data[index];
        }

        #endregion
        #region IViewEventSubscriber implementation

        public void OnViewShowBegin(GameObject view)
        {
            // The view to show may already have been created
            if (_socialView != null)
            {
                _socialView.Configure(this);
            }
        }

        /// <summary>
        /// Orientation events stop being handled once a hide begins, undoing the subscription made
        /// in ShowView.
        /// </summary>
        public void OnViewHideBegin(GameObject view)
        {
            RemoveListeners();
        }

        /// <summary>
        /// Removes the queued ShowView entry and drops the view subscription. If the hide came from
        /// a rotation, it then presents again immediately, and ShowView picks the prefab for the
        /// new orientation. The manager is null-checked before the removal.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            if (Singleton<ViewPresentationManager>.Instance != null)
            {
                Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            }
            _dialog.UnsubscribeToViewEvents(this);

            if (_isRotating)
            {
                Present(this, ViewPresentation.Immediate);
                _isRotating = false;
            }
        }

        #endregion

        #region UI

        /// <summary>
        /// Called by a row controller when a checkbox changes. Select-all is turned on only when
        /// every index is selected. Example: with 3 profiles, selecting index 2 after 0 and 1 gives
        /// a count of 3 equal to 3, so select-all turns on.
        /// </summary>
        public void RowSelected(int index, bool selected)
        {
            if (selected)
            {
                _selectedIndices.Add(index);
            }
            else
            {
                _selectedIndices.Remove(index);
            }

            _socialView.ToggleSelectAll(_selectedIndices.Count == _Data.Count);
        }

        /// <summary>
        /// Selecting adds every index from 0 to Count-1. Deselecting clears the set only when every
        /// row was selected; otherwise the call leaves the selection and checkboxes untouched. When
        /// it acts, each passed row's checkbox is set to match.
        /// </summary>
        public void SelectAllTapped(PuzzleSocialRowView[] rows, bool selected)
        {
            if (selected || (!selected && _selectedIndices.Count == _Data.Count))
            {
                if (selected)
                {
                    for (int i = 0; i < _Data.Count; ++i)
                    {
                        _selectedIndices.Add(i);
                    }
                }
                else
                {
                    _selectedIndices.Clear();
                }

                foreach (PuzzleSocialRowView row in rows)
                {
                    row.ToggleCheckbox(selected);
                }
            }
        }

        /// <summary>
        /// Maps each selected index to its profile's Fbuid. The order follows HashSet enumeration,
        /// not row order.
        /// </summary>
        public void SendButtonTapped()
        {
            List<string> fbuids = new List<string>();

            foreach (int index in _selectedIndices)
            {
                fbuids.Add(_Data[index].Fbuid);
            }

            if (fbuids.Count > 0 && sendAction != null)
            {
                sendAction(fbuids);
            }
        }

        public void InviteButtonTapped()
        {
            if (inviteAction != null)
            {
                inviteAction();
            }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Makes the next _Data access call loadData again, and drops all selections, since old
        /// indices may not match the reloaded list.
        /// </summary>
        public void Clear()
        {
            _data = null;
            _selectedIndices.Clear();
        }

        /// <summary>
        /// Reading _Data here triggers the lazy load if it is needed.
        /// </summary>
        public bool HasData()
        {
            return !_Data.IsEmpty();
        }

        #endregion
    }

    /// <summary>
    /// Per-row binding that carries its index back to the parent, so a row toggle updates the
    /// shared selection set.
    /// </summary>
    public class PuzzleSocialRowController
    {
        public PuzzleSocialController parentController;
        public IFBUserProfile profile;
        public int index;

        public void RowSelected(bool selected)
        {
            parentController.RowSelected(index, selected);
        }
    }
}

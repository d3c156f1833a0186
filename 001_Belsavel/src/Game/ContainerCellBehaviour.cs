/*
 * Gives a board cell container behaviour. It owns a ContainerModel keyed by the cell's id, lets
 * other cells be stored into its slots and taken back out, and keeps a call-to-action marker in
 * step with the slot state. Awake wires cell, model and storage events to RefreshCTAState, which
 * chooses an empty-slots marker, a ready-to-upgrade marker or none; OnDestroy unhooks the same
 * handlers. Storing a cell plays a flying animation and destroys the source cell when the flight
 * ends, while unstoring asks BoardCellFactory for a new cell and enables EditableItemEditMode.
 * Selection opens a tooltip, and deselection dismisses it and clears the unlock-slot highlight
 * flag.
 */
using System;
using System.Collections.Generic;
using Belsavel.Actions;
using Belsavel.CellBoard;
using Belsavel.Core;
using GameContext = Belsavel.Core.GameContext;
using Belsavel.Game.Items;
using Belsavel.GameModes;
using Belsavel.Items;
using Belsavel.InputHandling;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    [RequireComponent(typeof(Cell))]
    [RoadConnectionDependency(true)]
    public class ContainerCellBehaviour : MonoBehaviour, IContainerCellBehaviour, ICTATap, ISelectionSubscriber
    {
        /// <summary>
        /// Raised by RegisterContainer after the container is added to ContainerEditMode; the empty
        /// lambda means raising it with no subscribers does not throw.
        /// </summary>
        public static event Action OnContainerRegisteredForContainerEditMode = () => {};

        private const string	kFloatingTextPrefab = "FloatingText";

        /// <summary>
        /// State names passed to the CTA: the first when unlocked slots are free, the second when a
        /// locked slot has all its parts.
        /// </summary>
        string _slotsAvailableCTAName = "RawGoodsEmptyState";
        string _readyToUpgradeCTAName = "RawGoodsSlotUnlockAvailable";

        /// <summary>
        /// Fractions of screen width and height where the camera centres this cell on selection.
        /// </summary>
        [SerializeField] Vector2 selectionScreenRatio = new Vector2(0.25f, 0.5f);
        /// <summary>
        /// Seconds between showing the container-full message and HandleAddItemToSlotError leaving
        /// the game mode and reselecting this cell.
        /// </summary>
        [SerializeField] float _addItemErrorDelay = 0.5f;

        CTADraggableBehaviour _cta;
        AppCell _cell;
        ContainerTooltipViewController _tooltipViewController;
        /// <summary>
        /// Pending delayed error handler, kept so a repeated failed add can stop the earlier one
        /// before scheduling a new one.
        /// </summary>
        CoroutineHelper _handleAddItemToSlotErrorCoroutine;
        /// <summary>
        /// Set when the unlock slot should be highlighted; cleared again by Cleanup.
        /// </summary>
        bool _shouldHighlightUnlockSlot = false;

        public ContainerModel	ContainerModel { get; private set; }
        public bool				ShouldHighlightUnlockSlot { get { return _shouldHighlightUnlockSlot; } }
        public ulong			CellId { get { return _cell.CellId; } }

        /// <summary>
        /// Appended to a newly created cell's own listeners when an item is unstored; it stays null
        /// unless a subclass sets it in AddListeners.
        /// </summary>
        protected IGameModeListener<EditableItemEditMode> _editableItemEditModeHandler;

        //########[ Implement MonoBehaviour ]####################################################
        void Awake()
        {
            // get the Cell element
            _cell = gameObject.GetComponent<AppCell>();
            // The added and removed handlers compare the sender's cell id with this id, so only
            // changes to this container refresh its CTA.
            ContainerModel = new ContainerModel(_cell.CellId);

            // update the state of the CTA when the cell is refreshed
            _cell.CellItemRefreshed += RefreshCTAState;
            _cell.CellItemLoaded += HandleCellItemLoaded;

            ContainerModel.OnContainerItemAddedToSlot += OnContainerItemAdded;
            ContainerModel.OnContainerItemRemovedFromSlot += OnContainerItemRemoved;
            ContainerModel.OnContainerSlotUnlocked += OnContainerSlotUnlocked;

            // Any storage change re-runs RefreshCTAState, whose upgrade branch depends on
            // NeedsParts.
            BoardStorageManager.OnStorageChanged += OnStorageChanged;

            // Computed once in Awake, so a later screen resize does not move the target. Example:
            // at 1920x1080 with the default ratio the point is (480, 540).
            var screenPoint = new Vector2(
                Screen.width * selectionScreenRatio.x,
                Screen.height * selectionScreenRatio.y
            );

			var selectionCallback = gameObject.GetOrAddComponent<PerformActionOnSelectedBehaviour>();
            selectionCallback.Action = new GameActionCenterCameraOnTransformOnScreenPoint(this.transform, screenPoint);

            _cta = gameObject.GetOrAddComponent<CTADraggableBehaviour>();
            // _cta must be assigned before this first refresh, because ShowCTA and HideCTA use it
            // without a null check.
            RefreshCTAState(_cell);

            AddListeners();
            // Subclass hooks run last, after the model, the event handlers and the CTA are set up.
            HandleAwake();
        }

        protected virtual void HandleAwake()
        { }

        void OnDestroy()
        {
            _cell.CellItemRefreshed -= RefreshCTAState;
            _cell.CellItemLoaded -= HandleCellItemLoaded;
            ContainerModel.OnContainerItemAddedToSlot -= OnContainerItemAdded;
            ContainerModel.OnContainerItemRemovedFromSlot -= OnContainerItemRemoved;
            ContainerModel.OnContainerSlotUnlocked -= OnContainerSlotUnlocked;
            BoardStorageManager.OnStorageChanged -= OnStorageChanged;
            // The model and cell are cleared only after their handlers are removed; _cta is kept
            // until HideCTA has run.
            _cell = null;
            ContainerModel = null;

            HideCTA();
            _cta = null;

            RemoveListeners();
            HandleOnDestroy();
        }

        protected virtual void HandleOnDestroy()
        {
            
        }

        protected virtual void AddListeners()
        {
        }

        protected virtual void RemoveListeners()
        {
        }

        public void RegisterContainer()
        {
            // Registration is followed by the static event; UnregisterContainer raises nothing.
            ContainerEditMode.RegisterContainer(this);
            OnContainerRegisteredForContainerEditMode();
        }

        public void UnregisterContainer()
        {
            ContainerEditMode.UnregisterContainer(this);
        }

        public Transform CellTransform { get { return _cell.gameObject.transform; } }
        /// <summary>
        /// Locked slots are ignored: 3 unlocked slots holding 3 items count as full even if 5 slots
        /// exist in total.
        /// </summary>
        public bool IsFull { get { return UnlockedSlotsCount == ContainerItemCount; }}
        public int UnlockedSlotsCount { get { return ContainerModel.UnlockedSlotCount; } }
        public int Population { get { return _cell.AppCellInfo.GetPopulation(); } }
        public int MasteryStars { get { return _cell.AppCellInfo.GetMasteryLevel(); } }

        /// <summary>
        /// Stores another cell's item in this container. When the edit mode is active and no
        /// unlocked slot is free, it shows a full message over the incoming cell and schedules the
        /// error handler; otherwise the model decides, and on success the incoming cell flies to
        /// this cell.
        /// </summary>
        public void AddCellItemToSlot(AppCell cell)
        {
            // Free slots are unlocked minus stored. For example, 4 unlocked with 4 items leaves 0,
            // so the add is refused. When the mode is not active, the else branch still asks the
            // model.
            if (UnlockedSlotsCount - ContainerItemCount < 1 && IsGameModeActive())
            {
                var containerFullError = GameContextModel<GameContext.AppStringsMessage, Core.AppStrings>.Instance.StringForKey("STORAGE:FAIL_MESSAGE:CONTAINER_FULL");
                FollowFloatingTextViewController.Present(new FollowFloatingTextViewController(kFloatingTextPrefab, cell.gameObject.transform, containerFullError));

                // Stopping the earlier coroutine leaves only one pending handler, so repeated
                // failures restart the delay.
                if (_handleAddItemToSlotErrorCoroutine != null)
                    _handleAddItemToSlotErrorCoroutine.Stop();
                _handleAddItemToSlotErrorCoroutine = CoroutineHelper.DoAfterDelay(_addItemErrorDelay, HandleAddItemToSlotError);
            }
            else
            {
                if (ContainerModel.AddCellItemToSlot(cell))
                {
					cell.gameObject.RemoveComponent<ContainerEditModeHandler>();
                    var flyConfig = new FlyingObjectConfig()
                    {
                        prefabName = "BuildingFlyingObject",
                        viewManagerName = "WorldViewManager",
                        startWorldPosition = cell.PivotWorldPosition,
                        targetWorldPosition = _cell.PivotWorldPosition,
                        viewLoadedCallback = (view) =>
                        {
                            // The cell leaves mesh merging before it is reparented under the
                            // flying view, so it moves with the view.
                            cell.MeshMergeController.Unregister();

                            cell.transform.parent = view.transform;
                            view.gameObject.SetLayerRecursively("Selection", new HashSet<int>() { LayerMask.NameToLayer("CTAs") });
                        },
                        completionCallback = () =>
                        {
                            // The source cell is destroyed only when the flight completes, because
                            // until then it is parented to the flying view.
                            cell.DestroyCell();
                        }
                    };

                    FlyingObjectViewController.Present(new FlyingObjectViewController(flyConfig));
                }
            }
        }

        /// <summary>
        /// Subclasses override this pair to use their own edit mode; the base class uses
        /// CombinedContainerEditMode.
        /// </summary>
        public virtual bool IsGameModeActive()
        {
            return GameMode.IsActive<CombinedContainerEditMode>();
        }

        public virtual void EnableGameMode()
        {
            GameModeManager.Instance.EnableGameMode<CombinedContainerEditMode>();
        }

        public void HandleSwitchToContainerEditMode()
        {
            var contextualCellBehaviour = gameObject.GetComponent<ContextualCellBehaviour>();
            contextualCellBehaviour.ClearRaycastFilter();
        }

        public bool HasLockedSlots
        {
            // For example, 2 of 5 slots unlocked gives true.
            get { return UnlockedSlotsCount < SlotsCount; }
        }

        public int SlotsCount
        {
            get { return ContainerModel.TotalContainerSlots; }
        }

        public IEnumerator<IAppItem> ContainerItems
        {
            get { return ContainerModel.GetItemsInSlots(); }
        }

        public int ContainerItemCount
        {
            get { return ContainerModel.GetItemCount(); }
        }

        public ConstructablePartList PartsForUnlockingNextSlot
        {
            // A fresh part list is requested on each read, so BuyMissingPartsCost and NeedsParts
            // each fetch it again.
            get { return ContainerModel.GetPartsForNextSlotUnlock(); }
        }

        public int BuyMissingPartsCost
        {
            get { return PartsForUnlockingNextSlot.BuyAllCost; }
        }

        public bool NeedsParts
        {
            get { return PartsForUnlockingNextSlot.NeedsParts; }
        }

        public IAppItem GetContainerItemAtIndex(int index)
        {
            return ContainerModel.GetItemAtIndex(index);
        }

        void RefreshCTAState(Cell sender = null)
        {
            // Empty slots take priority over the upgrade marker. With 3 unlocked and 1 stored, the
            // empty-slots CTA shows even if parts are ready. With 3 unlocked, 3 stored, 5 in total
            // and no parts needed, the upgrade CTA shows. With 0 unlocked slots, the empty-slots
            // CTA never shows.
            if (UnlockedSlotsCount > ContainerItemCount && UnlockedSlotsCount > 0)
            {
                // show a cta that shows that there are empty slots
                ShowCTA(_slotsAvailableCTAName, this);
            }
            else if (HasLockedSlots && NeedsParts == false)
            {
                // show a cta that shows the container can be upgraded because it has all of the
                // parts needed
                ShowCTA(_readyToUpgradeCTAName, this);
            }
            else
            {
                HideCTA();
            }

            // Runs after whichever branch was taken, so the CTA container is refreshed on every
            // state check.
            RefreshCTAContainer();
        }

        void RefreshCTAContainer()
        {
            if (_cta != null)
                _cta.RefreshContainer();
        }

        void HandleCellItemLoaded(Cell sender)
        {
            RefreshCTAContainer();
        }

        void OnContainerItemAdded(AppCellMessage appCellMessage, AppCellMessage sender)
        {
            var senderId = sender.BaseCell.cellId;
            if (senderId == CellId)
            {
                RefreshCTAState();
            }
        }

        void OnContainerItemRemoved(IAppItem item, AppCellMessage sender)
        {
            var senderId = sender.BaseCell.cellId;
            if (senderId == CellId)
            {
                RefreshCTAState();
            }
        }

        void OnContainerSlotUnlocked()
        {
            RefreshCTAState();
        }

        void OnStorageChanged()
        {
            RefreshCTAState();
        }

        /// <summary>
        /// Returns the model's result of buying every part for the next slot unlock; the slot
        /// itself is unlocked only by UnlockSlot.
        /// </summary>
        public bool BuyMissingParts()
        {
            var ok = ContainerModel.BuyAllItemsForNextSlotUnlock();
            if (!ok)
            {
                return false;
            }

            return true;
        }

        public bool UnlockSlot()
        {
            if (ContainerModel.UnlockNextSlot())
            {
                // Once the last slot is unlocked (for example 5 of 5), the cell item is refreshed
                // with true.
                if (ContainerModel.UnlockedSlotCount >= ContainerModel.TotalContainerSlots)
                {
                    _cell.RefreshCellItem(true);
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Takes an item out of the container by creating a new Placed cell for it and switching to
        /// EditableItemEditMode with that cell's listeners plus this container's handler. Nothing
        /// happens if the model refuses the removal or no factory instance exists.
        /// </summary>
        public void UnstoreItem(int itemId)
        {
            // ask the model if the item can be removed
            if (ContainerModel.CanRemoveItemFromSlots(itemId) == false)
            {
                return;
            }

            // ask the cell factory to make the new cell
            if (BoardCellFactory.Instance != null)
            {
                // the cell is created in a Placed state, so it's fixed until changed to editable
                BoardCellFactory.Instance.CreateCell(itemId, CellState.Placed, (cell) =>
                {
                    // The factory hands back a Cell, and it is cast to AppCell, so the created
                    // cell must be one.
                    var sender = (AppCell)cell;
                    // Joins the new cell's own EditableItemEditMode listeners with this
                    // container's handler, so both receive the mode switch that follows.
                    var newListeners = AddEditableItemGameModeListener(sender.GetComponents<IGameModeListener<EditableItemEditMode>>(), _editableItemEditModeHandler);
                    // Flagged as coming from a container before the edit mode is enabled.
                    sender.FromContainer = true;
                    GameModeManager.Instance.EnableGameMode<EditableItemEditMode>(newListeners);

                    var action = new GameActionCenterCameraOnTransform(cell.transform, Vector3.zero);
                    action.Execute();
                });
            }
        }

        /// <summary>
        /// Returns a new array one element longer, with newListener last; for example, 2 listeners
        /// in gives 3 out. The input array is not changed and must not be null.
        /// </summary>
        private IGameModeListener[] AddEditableItemGameModeListener(IGameModeListener[] listenerArray, IGameModeListener newListener)
        {
            var newArray = new IGameModeListener[listenerArray.Length + 1];
            listenerArray.CopyTo(newArray, 0);
            newArray[newArray.Length - 1] = newListener;
            return newArray;
        }

        void OnObjectTapEnded(TappableObject tappableObject)
        {
        }

        public void ShowCTA(string ctaStateName, ICTATap del)
        {
            _cta.ShowCTAForState(ctaStateName);
        }

        public void HideCTA()
        {
            _cta.HideCTA();
        }

        public void OnCTATap()
        {
            // Tapping the CTA selects this cell's game object through SelectionManager.
            SelectionManager.Instance.SelectObject(_cell.gameObject);
        }

        /// <summary>
        /// Dismisses the tooltip if one was presented and clears the unlock highlight; deselection
        /// calls this.
        /// </summary>
        public void Cleanup()
        {
            if (_tooltipViewController != null)
                _tooltipViewController.Dismiss();

            _shouldHighlightUnlockSlot = false;
        }

        /// <summary>
        /// Static check for whether a container can be stored. It returns false for an unknown id
        /// or for a cell without this behaviour. It also returns false, showing a floating message,
        /// while the container still holds items, so only an empty container passes.
        /// </summary>
        public static bool CanStoreContainer(ulong cellId)
        {
            var cell = Cell.GetCellWithCellId(cellId);
            if (cell == null)
            {
                return false;
            }

            var containerBehaviour = cell.gameObject.GetComponent<ContainerCellBehaviour>();
            if (containerBehaviour == null)
            {
                return false;
            }

            if (containerBehaviour.ContainerItemCount > 0)
            {
                var sendBackFailText = GameContextModel<GameContext.AppStringsMessage, Core.AppStrings>.Instance.StringForKey("STORAGE:FAIL_MESSAGE:EMPTY_CONTAINER");
                FollowFloatingTextViewController.Present(new FollowFloatingTextViewController(kFloatingTextPrefab, cell.gameObject.transform, sendBackFailText));
                return false;
            }

            return true;
        }

        public void HighlightUnlockSlot()
        {
            _shouldHighlightUnlockSlot = true;
        }

        public void HandleAddItemToSlotError(bool manualStop)
        {
            // Runs after _addItemErrorDelay: it leaves the current mode, sets the unlock highlight
            // and selects this cell.
            GameModeManager.Instance.DisableCurrentGameMode();
            _shouldHighlightUnlockSlot = true;
            SelectionManager.Instance.SelectObject(gameObject);
        }

        void CombinedContainerEditModeOnObjectTapEnded(TappableObject tappableObject)
        {
            GameModeManager.Instance.DisableCurrentGameMode();
            SelectionManager.Instance.SelectObject(gameObject);
        }

        //##########[ ISelectionSubscriber implementation ]##########
        #region ISelectionSubscriber implementation

        void ISelectionSubscriber.OnManagedSelection()
        {
            // The controller is kept in a field so Cleanup can dismiss it on deselection.
            var item = ItemFactory.LoadById<IAppItem>(_cell.ItemId);
             _tooltipViewController = new ContainerTooltipViewController(item, this);
			ContainerTooltipViewController.Present(_tooltipViewController);
        }

        void ISelectionSubscriber.OnManagedDeselection()
        {
            Cleanup ();
        }

        bool ISelectionSubscriber.IsActive()
        {
            return true;
        }

        #endregion
    }
}

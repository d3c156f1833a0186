/*
 * Ties a business container cell to two game modes by handing the game mode manager small listener
 * objects that call back into the cell. AddListeners creates those listeners and RemoveListeners
 * clears them. Entering BusinessContainerEditMode registers the container and switches the cell to
 * container editing, and leaving it unregisters the container. In EditableItemEditMode the
 * container is registered as the mode is about to start. When that mode has left, the listener
 * unregisters the container, forces LocalBoardMode back on, and reselects the cell once
 * LocalBoardMode reports that it has been entered. Awake and destroy add and remove a contextual
 * ContainerViewController for the cell.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.InputHandling;
using Belsavel.GameModes;

namespace Belsavel.Game
{
    [RoadConnectionDependency(true)]
    [RequireComponent(typeof(Cell))]
    public class BusinessContainerCellBehaviour : ContainerCellBehaviour
    {
        /// <summary>
        /// Assigned in AddListeners and set to null in RemoveListeners, so it is only non-null
        /// between those two calls.
        /// </summary>
        protected IGameModeListener<BusinessContainerEditMode> _containerEditModeListener;
        private IGameModeListener[] _containerEditModeListeners;
        public IGameModeListener[] ContainerEditModeListeners
        {
            get
            {
                // The array is built on the first read and then reused. It holds whatever
                // _containerEditModeListener referenced at that moment, and later reassignments of
                // the field do not reach it.
                return this._containerEditModeListeners ?? (this._containerEditModeListeners = new IGameModeListener[] { this._containerEditModeListener });
            }
        }

        protected override void HandleAwake()
        {
            base.HandleAwake();
            // Removal in HandleOnDestroy runs before the base teardown, which mirrors this order
            // of base setup first and contextual registration second.
            ContextualCellBehaviour.AddContextualCellBehaviour<ContainerViewController>(this, true);
        }

        protected override void HandleOnDestroy()
        {
            ContextualCellBehaviour.RemoveContextualCellBehaviour<ContainerViewController>(this);
            base.HandleOnDestroy();
        }

        public override bool IsGameModeActive()
        {
            // Checks whether the mode is active anywhere, not whether this particular cell started
            // it.
            return GameMode.IsActive<BusinessContainerEditMode>();
        }

        public override void EnableGameMode()
        {
            // Passing the cached array is how this cell's listener receives the enter and leave
            // callbacks for the mode it asks for.
            GameModeManager.Instance.EnableGameMode<BusinessContainerEditMode>(ContainerEditModeListeners);
        }

        protected override void AddListeners()
        {
            _containerEditModeListener = new BusinessContainerBusinessContainerEditModeListener(this);
            // _editableItemEditModeHandler comes from the base class. It is filled here with the
            // listener for EditableItemEditMode.
            _editableItemEditModeHandler = new BusinessContainerEditableItemEditModeListener(this);
        }

        protected override void RemoveListeners()
        {
            _containerEditModeListener = null;
            _editableItemEditModeHandler = null;
        }

        private void BusinessContainerEditModeOnObjectTapEnded(TappableObject tappableObject)
        {
            GameModeManager.Instance.DisableCurrentGameMode();
            SelectionManager.Instance.SelectObject(this.gameObject);
        }

        internal class BusinessContainerBusinessContainerEditModeListener : IGameModeListener<BusinessContainerEditMode>
        {
            private BusinessContainerCellBehaviour _cellBehaviour;

            public BusinessContainerBusinessContainerEditModeListener(BusinessContainerCellBehaviour cellBehaviour)
            {
                this._cellBehaviour = cellBehaviour;
            }

            public void WillEnterGameMode() { }

            public void DidEnterGameMode()
            {
                // The container is registered before HandleSwitchToContainerEditMode runs, so the
                // switch happens with the container already registered.
                this._cellBehaviour.RegisterContainer();

                this._cellBehaviour.HandleSwitchToContainerEditMode();
            }

            public void WillReenterGameMode() { }

            public void DidReenterGameMode() { }

            public void WillLeaveGameMode() { }

            public void DidLeaveGameMode()
            {
                this._cellBehaviour.UnregisterContainer();
            }

            public bool IsSubscribed { get; set; }
        }

        internal class BusinessContainerEditableItemEditModeListener : IGameModeListener<EditableItemEditMode>
        {
            private BusinessContainerCellBehaviour _cellBehaviour;

            public BusinessContainerEditableItemEditModeListener(BusinessContainerCellBehaviour cellBehaviour)
            {
                this._cellBehaviour = cellBehaviour;
            }

            /// <summary>
            /// Unlike the container edit listener, which registers on DidEnter, this one registers
            /// before the mode has entered.
            /// </summary>
            public void WillEnterGameMode()
            {
                this._cellBehaviour.RegisterContainer();
            }

            public void DidEnterGameMode() { }

            public void WillReenterGameMode() { }

            public void DidReenterGameMode() { }

            public void WillLeaveGameMode() { }

            public void DidLeaveGameMode()
            {
                this._cellBehaviour.UnregisterContainer();
                // Marks LocalBoardMode as the previous mode and then enables it with no listeners.
                // The entry subscription below is added after EnableGameMode returns, so it only
                // sees an entry event raised after this call.
                GameModeManager.Instance.SetPreviousGameMode<LocalBoardMode>();
                GameModeManager.Instance.EnableGameMode<LocalBoardMode>(null);
                LocalBoardMode.OnLocalBoardModeDidEnter += this.HandleOnLocalBoardModeDidEnter;
            }

            private void HandleOnLocalBoardModeDidEnter()
            {
                // Unsubscribing first makes the handler run only once for each leave of the mode.
                LocalBoardMode.OnLocalBoardModeDidEnter -= this.HandleOnLocalBoardModeDidEnter;
                SelectionManager.Instance.SelectObject(this._cellBehaviour.gameObject);
            }

            public bool IsSubscribed { get; set; }
        }
    }
}

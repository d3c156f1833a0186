/*
 * Turns the container cell into a housing container. It swaps the edit mode for
 * HouseContainerEditMode, adds a ContainerViewController as a contextual behaviour for the cell's
 * lifetime and supplies two game-mode listeners. The base Awake calls AddListeners, which creates
 * both listeners before HandleAwake runs; RemoveListeners clears them on destroy. The house-mode
 * listener registers the container after the mode is entered and unregisters it on leaving. The
 * editable-item listener is handed over when an item is unstored; it does the same around
 * EditableItemEditMode, then returns to LocalBoardMode and reselects this container.
 */
using Belsavel.CellBoard;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.Game
{
    [RequireComponent(typeof(Cell))]
    [RoadConnectionDependency(true)]
    public class HousingContainerCellBehaviour : ContainerCellBehaviour
    {
        /// <summary>
        /// Created in AddListeners and wrapped into ContainerEditModeListeners on first read.
        /// </summary>
        protected IGameModeListener<HouseContainerEditMode> _containerEditModeListener;
        private IGameModeListener[] _containerEditModeListeners;

        public IGameModeListener[] ContainerEditModeListeners
        {
            get
            {
                // Built on first read and then cached, so later changes to
                // _containerEditModeListener do not reach the array.
                return _containerEditModeListeners ?? (_containerEditModeListeners =  new [] { _containerEditModeListener });
            }
        }

        protected override void HandleAwake()
        {
            base.HandleAwake();
            // Paired with the removal in HandleOnDestroy, so the contextual behaviour lives as
            // long as this component.
            ContextualCellBehaviour.AddContextualCellBehaviour<ContainerViewController>(this, true);
        }

        protected override void HandleOnDestroy()
        {
            // Removed before the base hook, the reverse of the order in HandleAwake.
            ContextualCellBehaviour.RemoveContextualCellBehaviour<ContainerViewController>(this);
            base.HandleOnDestroy();
        }

        public override bool IsGameModeActive()
        {
            return GameMode.IsActive<HouseContainerEditMode>();
        }

        public override void EnableGameMode()
        {
            // Passing the cached array makes this container's listener part of the mode's
            // listeners.
            GameModeManager.Instance.EnableGameMode<HouseContainerEditMode>(ContainerEditModeListeners);
        }

        protected override void AddListeners()
        {
             // Called from the base Awake before HandleAwake, so both listeners exist before the
             // subclass setup runs.
             _containerEditModeListener = new HousingContainerHouseContainerEditModeListener(this);
			_editableItemEditModeHandler = new HousingContainerEditableItemEditModeListener(this);
        }

        protected override void RemoveListeners()
        {
            _containerEditModeListener = null;
			_editableItemEditModeHandler = null;
        }

        private void HouseContainerEditModeOnObjectTapEnded(TappableObject tappableObject)
        {
            GameModeManager.Instance.DisableCurrentGameMode();
            SelectionManager.Instance.SelectObject(gameObject);
        }

        //########[ IGameModeListeners ]####################################################
        internal class HousingContainerHouseContainerEditModeListener : IGameModeListener, IGameModeListener<HouseContainerEditMode>
        {
            private readonly HousingContainerCellBehaviour _cellBehaviour;

            public HousingContainerHouseContainerEditModeListener(HousingContainerCellBehaviour cellBehaviour)
            {
                _cellBehaviour = cellBehaviour;
            }

            public void WillEnterGameMode()
            { }

            public void DidEnterGameMode()
            {
                // Registering also raises the static registration event; the raycast filter is
                // then cleared for edit mode.
                _cellBehaviour.RegisterContainer();
                _cellBehaviour.HandleSwitchToContainerEditMode();
            }

            public void WillReenterGameMode()
            { }

            public void DidReenterGameMode()
            { }

            public void WillLeaveGameMode()
            { }

            public void DidLeaveGameMode()
            {
                _cellBehaviour.UnregisterContainer();
            }

            public bool IsSubscribed { get; set; }
        }

		internal class HousingContainerEditableItemEditModeListener : IGameModeListener, IGameModeListener<EditableItemEditMode>
        {
            private readonly HousingContainerCellBehaviour _cellBehaviour;

            public HousingContainerEditableItemEditModeListener(HousingContainerCellBehaviour cellBehaviour)
            {
                _cellBehaviour = cellBehaviour;
            }

            public void WillEnterGameMode()
            {
                // Registers already before the mode is entered, whereas the house-mode listener
                // waits for DidEnterGameMode.
                _cellBehaviour.RegisterContainer();
            }

            public void DidEnterGameMode()
            { }

            public void WillReenterGameMode()
            { }

            public void DidReenterGameMode()
            { }

            public void WillLeaveGameMode()
            { }

            public void DidLeaveGameMode()
            {
                _cellBehaviour.UnregisterContainer();

                // LocalBoardMode is made the previous mode and then enabled, so leaving the item
                // edit mode returns to the board.
                GameModeManager.Instance.SetPreviousGameMode<LocalBoardMode>();
                GameModeManager.Instance.EnableGameMode<LocalBoardMode>();

                LocalBoardMode.OnLocalBoardModeDidEnter += HandleOnLocalBoardModeDidEnter;
            }

            private void HandleOnLocalBoardModeDidEnter()
            {
                // Unsubscribes first, so each leave reselects the container at most once.
                LocalBoardMode.OnLocalBoardModeDidEnter -= HandleOnLocalBoardModeDidEnter;
                SelectionManager.Instance.SelectObject(_cellBehaviour.gameObject);
            }

            public bool IsSubscribed { get; set; }
        }

    }
}

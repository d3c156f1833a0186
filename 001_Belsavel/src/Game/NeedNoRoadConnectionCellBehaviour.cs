/*
 * Raises the static NeedNoRoadConnectionCellAdded event for its AppCell. It fires once in Start if
 * the cell is fully built and its item and top-level upgraded item are valid, and again whenever
 * this cell's building is finalized.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;

namespace Belsavel.Game
{
    [RequireComponent(typeof(AppCell))]
    [ShouldAttachWhileBuilding(true)]
    public class NeedNoRoadConnectionCellBehaviour : MonoBehaviour
    {
        public delegate void CellCallback(AppCell cell);

        /// <summary>
        /// Starts with an empty handler so raising it needs no null check.
        /// </summary>
        public static event CellCallback NeedNoRoadConnectionCellAdded = (AppCell a) => {};

        AppCell
            _cell;

        void Awake()
        {
            _cell = gameObject.GetRequiredComponent<AppCell>();
        }

        /// <summary>
        /// Subscribes in Start, after the initial check, and unsubscribes in OnDestroy.
        /// </summary>
        void Start()
        {
            Initialize();
            Cell.CellBuildingFinalized += HandleCellBuildingFinalized;
        }

        void OnDestroy()
        {
            Cell.CellBuildingFinalized -= HandleCellBuildingFinalized;
        }

        /// <summary>
        /// Cell.CellBuildingFinalized is shared by all cells, so events from other cells are
        /// ignored.
        /// </summary>
        void HandleCellBuildingFinalized(Cell sender)
        {
            if (_cell != sender)
            {
                return;
            }

            NeedNoRoadConnectionCellAdded(_cell);
        }

        void Initialize()
        {
            // Look for upgraded versions of this item and only give them the reward
            if (ShouldGrantResource())
            {
                NeedNoRoadConnectionCellAdded(_cell);
            }
        }

        /// <summary>
        /// Returns false while the cell is in build state or under construction, or when its item
        /// id is invalid; otherwise true only if the top-level item from the upgrade manager also
        /// loads as a valid item.
        /// </summary>
        bool ShouldGrantResource()
        {
            if (_cell.IsInBuildState || _cell.IsUnderConstruction())
            {
                return false;
            }

            var appItem = ItemFactory.LoadById<IAppItem>(_cell.ItemId);
            if (!appItem.IsValid())
            {
                return false;
            }

            int topLevelItemId = ItemUpgradeManager.Instance.TopLevelItemId(appItem.ItemId);
            var topLevelItem = ItemFactory.LoadById<ICellBoardItem>(topLevelItemId);
            return topLevelItem.IsValid();
        }
    }
}

/*
 * Keeps an OnBoardItemTooltipViewController contextual behaviour attached to the cell only while
 * its item qualifies for a tooltip. The rules are re-checked on Start and on every cell item
 * refresh. The _hasContextualCellBehaviour flag makes adding and removing idempotent, so repeated
 * checks never add it twice or remove it when absent.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.Game
{
    [RequireComponent(typeof(AppCell))]
    [RoadConnectionDependency(true)]
    public class OnBoardItemTooltipCellBehaviour : MonoBehaviour
    {
        AppCell
            _cell;

        /// <summary>
        /// Tracks whether the tooltip behaviour is currently attached, which guards
        /// AddContextualCellBehaviour and RemoveContextualCellBehaviour.
        /// </summary>
        bool
            _hasContextualCellBehaviour = false;


        #region Standard Unity hooks
        void Awake()
        {
            _cell = gameObject.GetRequiredComponent<AppCell>();
            _hasContextualCellBehaviour = false;
            _cell.CellItemRefreshed += HandleCellItemRefreshed;
        }

        void Start()
        {
            Setup();
        }

        /// <summary>
        /// Removes the tooltip behaviour before dropping the refresh handler, so nothing stays
        /// attached after destruction.
        /// </summary>
        void OnDestroy()
        {
            RemoveContextualCellBehaviour();
            _cell.CellItemRefreshed -= HandleCellItemRefreshed;
        }
        #endregion

        void HandleCellItemRefreshed(Cell sender)
        {
            Setup();
        }

        void Setup()
        {
            bool showTooltip = ShouldShowTooltip();
            if (showTooltip)
            {
                AddContextualCellBehaviour();
            }
            else
            {
                RemoveContextualCellBehaviour();
            }
        }

        void AddContextualCellBehaviour()
        {
            if (!_hasContextualCellBehaviour)
            {
                ContextualCellBehaviour.AddContextualCellBehaviour<OnBoardItemTooltipViewController>(this, true);
            }
            _hasContextualCellBehaviour = true;
        }

        void RemoveContextualCellBehaviour()
        {
            if (_hasContextualCellBehaviour)
            {
                ContextualCellBehaviour.RemoveContextualCellBehaviour<OnBoardItemTooltipViewController>(this);
            }
            _hasContextualCellBehaviour = false;
        }

        /// <summary>
        /// Loads the item from the factory by the cell's current item id on each access, so it
        /// follows item refreshes.
        /// </summary>
        public IAppItem AppItem
        {
            get
            {
                return ItemFactory.LoadById<IAppItem>(_cell.ItemId);
            }
        }

        public ulong CellId
        {
            get
            {
                return _cell.CellId;
            }
        }

        /// <summary>
        /// An invalid item gets no tooltip. A watch-to-earn item gets one only on low-end devices.
        /// Any other item gets one unless it is a POI whose id is a base item. For example, a base
        /// POI returns false, an upgraded POI returns true and any non-POI returns true.
        /// </summary>
        bool ShouldShowTooltip()
        {
            var appItem = AppItem;
            if (!appItem.IsValid())
            {
                return false;
            }

            if (appItem.IsWatchToEarn)
            {
                return DeviceUtils.Instance.IsLowEndDevice;
            }
            return (!appItem.IsPOI || !ItemUpgradeManager.Instance.IsBaseItem(appItem.ItemId));
        }
    }
}

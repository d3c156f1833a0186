/*
 * Links a cell to the limited-time space named in its base cell info. When the space manager
 * reports that space expired, the cell item is refreshed; a tap after the space's end time shows a
 * floating "event expired" text at the cell.
 */
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.InputHandling;
using Belsavel.UI;
using Belsavel.LimitedTimeSpaces;

namespace Belsavel.Game
{
    [RequireComponent(typeof(Cell))]
    public class LimitedTimeSpaceCellBehaviour : MonoBehaviour
    {
        Cell
            _cell;

        const string
            kFloatingTextPrefab = "FloatingText";

        #region Standard Unity hooks
        void Awake()
        {
            _cell = gameObject.GetComponent<Cell>();

            // A static event, so it is removed in OnDestroy to stop the manager from calling
            // destroyed cells.
            LimitedTimeSpaceManager.OnCurrentLimitedTimeSpaceExpired += HandleCurrentLimitedTimeSpaceExpired;
        }

        void OnDestroy()
        {
            LimitedTimeSpaceManager.OnCurrentLimitedTimeSpaceExpired -= HandleCurrentLimitedTimeSpaceExpired;
        }
        #endregion

        /// <summary>
        /// The manager raises this for any space; only the id stored on this cell's base cell
        /// triggers a forced item refresh.
        /// </summary>
        void HandleCurrentLimitedTimeSpaceExpired(int spaceId)
        {
            // We are interested in only current limited time space
            if (spaceId == _cell.CellInfo.BaseCell.limitedTimeSpaceId)
            {
                // This will reload the item or render default items if relevant.
                _cell.RefreshCellItem(true);
            }
        }

        void OnObjectTapEnded(TappableObject tappableObject)
        {
            LimitedTimeSpace space = LimitedTimeSpaceManager.Instance.GetSpaceWithId(_cell.CellInfo.BaseCell.limitedTimeSpaceId);

            // An end time equal to the current time already counts as expired.
            if (space.EndTime <= TimeUtils.Now)
            {
                // Handle inactive states
                ShowLimitedTimeSpaceExpiredDialog();
            }
        }

        void ShowLimitedTimeSpaceExpiredDialog()
        {
            WorldSpaceFloatingTextViewController.Present(new WorldSpaceFloatingTextViewController(kFloatingTextPrefab, gameObject.transform.position, AppStrings.Instance.StringForKey("EVENTS:EVENT_EXPIRED_TEXT"), null));
        }
    }
}

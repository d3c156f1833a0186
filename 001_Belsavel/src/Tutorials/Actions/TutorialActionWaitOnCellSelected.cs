/*
 * Waits for the player to select one board cell. At start it can make the cell's item collider
 * taller, clears any selection and whitelists the cell in the selection manager. The step exits
 * once that cell is selected. At end it restores the collider, removes the whitelist entry if it
 * added one and deselects.
 */
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.InputHandling;
using UnityEngine;

namespace Belsavel.Tutorials.Actions
{
    public class TutorialActionWaitOnCellSelected : TutorialAction
    {
        private TutorialActionCellInfo _cellInfo;
        private TutorialActionPositionInfo _positionInfo;
        private bool _objectWasWhitelisted;
        private float _originalColliderHeight;

        public override void OnActionStarted()
        {
            Cell cell = _cellInfo.GetCell();
            if (cell == null)
            {
                return;
            }
            
            _originalColliderHeight = cell.GetItemColliderHeight();
            
            // Distance comes from the message's position info. With 1.5 as the original height and
            // 2 as the distance, the collider becomes 3.5; a zero distance leaves it alone.
            if (_positionInfo.Distance > float.Epsilon)
            {
                cell.SetItemColliderHeight(_positionInfo.Distance + _originalColliderHeight);
            }

            // deselect otherwise we will never call select again on the same object
            SelectionManager.Instance.Deselect();

            // The returned flag is kept so OnActionEnded only removes a whitelist entry that this
            // step created.
            _objectWasWhitelisted = SelectionManager.Instance.WhiteListGameObject(cell.gameObject);
        }

        public override void OnActionEnded()
        {
            Cell cell = _cellInfo.GetCell();
            if (cell == null)
            {
                return;
            }
            
            cell.SetItemColliderHeight(_originalColliderHeight);
            
            if (_objectWasWhitelisted)
            {
                SelectionManager.Instance.RemoveGameObjectFromWhiteList(cell.gameObject);
            }
            
            SelectionManager.Instance.Deselect();
        }

        public override bool IsExitConditionMet()
        {
            Cell cell = _cellInfo.GetCell();
            if (cell == null)
            {
                // A cell that cannot be found ends the wait at once instead of holding the
                // tutorial on this step.
                return true;
            }
            
            return SelectionManager.Instance.IsSelected(cell.gameObject);
        }

        public override void LoadFromMessage(TutorialActionMessage message)
        {
            _cellInfo = new TutorialActionCellInfo(message);
            _positionInfo = new TutorialActionPositionInfo(message);

            base.LoadFromMessage(message);
        }
    }
}

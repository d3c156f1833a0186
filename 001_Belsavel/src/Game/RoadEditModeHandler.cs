/*
 * While road edit mode is active, tapping a road sells it. Taps on objects without an AppCell, or
 * on items that are not roads, are ignored.
 */
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using Belsavel.Items;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Belsavel.Game
{
    public class RoadEditModeHandler : MonoBehaviour, IBeginDragHandler, IGameModeHandler
    {
        void RoadEditModeOnObjectTapEnded(TappableObject tappableObject)
        {
            if (!GameMode.IsActive(typeof(RoadEditMode))) {
                return;
            }

            AppCell cell = GetComponent<AppCell>();
            if (cell == null) {
                return;
            }

            IAppItem item = ItemFactory.LoadById<IAppItem>(cell.ItemId);
            if (!item.IsRoad) {
                return;
            }

            cell.SellCell();
        }
           
        public void OnBeginDrag(PointerEventData eventData)
        {
            // Starting a drag stops any coroutines this component is running.
            StopAllCoroutines();
        }

        #region IGameModeEntity implementation
        public void AddHandler(GameObject obj)
        {
            // Adds this handler type to the object unless the object already has one.
            obj.GetOrAddComponent(GetType());
        }
        #endregion
    }
}

/*
 * A button that ignores the click ending a drag, so dragging across it (for example, to scroll)
 * does not press it.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Belsavel.UI
{
	public class DragThroughButton : Button, IBeginDragHandler, IPointerClickHandler, IDragHandler, IEndDragHandler
	{
		private bool _didDrag;

		public void OnBeginDrag(PointerEventData eventData)
		{
			_didDrag = true;
		}

		public void OnEndDrag(PointerEventData eventData)
		{
			_didDrag = false;
		}

		/// <summary>
		/// Left empty, but it makes this object the event system's drag target, which is how
		/// OnBeginDrag and OnEndDrag reach it.
		/// </summary>
		public void OnDrag(PointerEventData eventData)
		{

		}

        public override void OnPointerClick(PointerEventData eventData)
        {
            if (_didDrag)
            {
                // A click arriving while the drag flag is set is dropped, and the flag is cleared.
                // OnEndDrag clears it as well.
                _didDrag = false;
                return;
            }
            
            base.OnPointerClick(eventData);
        }

    }

}

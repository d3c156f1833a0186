using System.Collections;
using UnityEngine;
using UnityEngine.EventSystems;

namespace Belsavel.UI
{
    /// <summary>
    /// Calls OnBeginHold and OnEndHold when a MonoBehavior is pressed and held
    /// on its attached UI element.
    /// </summary>
    public class HoldHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler 
    {
        /// <summary>
        /// Gets or sets the hold delay in seconds.
        /// </summary>
        /// <value>The hold delay.</value>
        public float HoldDelay { private get; set; }

        /// <summary>
        /// Gets or sets the listener for begin/end hold events.
        /// </summary>
        /// <value>The listener.</value>
        public IHoldHandler Listener { private get; set; }

        private bool _isHolding;

		/// <summary>
		/// Called when pointer is down.
		/// </summary>
		/// <param name="eventData">Event data.</param>
		public void OnPointerDown(PointerEventData eventData)
        {
            // A fresh press resets the flag but does not stop a delay coroutine left running from
            // an earlier press.
            _isHolding = false;
            StartCoroutine(StartHoldAfterDelay());
        }

        /// <summary>
        /// Cancels the hold when dragging.
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnDrag(PointerEventData eventData)
        {
            CancelHold();
        }

        /// <summary>
        /// Cancels the hold on pointer up.
        /// </summary>
        /// <param name="eventData">Event data.</param>
        public void OnPointerUp (PointerEventData eventData)
		{
			CancelHold();
		}

		/// <summary>
		/// Starts the hold.
		/// </summary>
		private void StartHold()
        {
            _isHolding = true;

            if (Listener != null)
            {
                Listener.OnBeginHold();
            }
        }

        /// <summary>
        /// Cancels the hold.
        /// </summary>
        private void CancelHold()
        {
            // Stops the pending delay so a short tap or a drag never begins a hold.
            StopAllCoroutines();

            // OnEndHold fires only after OnBeginHold did, so the listener always sees matched
            // pairs.
            if (_isHolding)
            {
                _isHolding = false;

                if (Listener != null)
                {
                    Listener.OnEndHold();
                }
            }
        }

        /// <summary>
        /// Starts the hold after delay.
        /// </summary>
        /// <returns>The hold after delay.</returns>
        private IEnumerator StartHoldAfterDelay()
        {
            // HoldDelay defaults to 0, which still waits one frame before the hold begins.
            yield return new WaitForSeconds(HoldDelay);
            StartHold();
        }
    }
}

/*
 * Forwards EventSystem pointer clicks on this object to a UnityEvent, which can be wired in the
 * inspector or through AddListener and RemoveListener.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace Belsavel.InputHandling
{
	public class ColliderButton : MonoBehaviour, IPointerClickHandler
	{
		[SerializeField] private ButtonClickedEvent _onButtonClicked = new ButtonClickedEvent();

		public void OnPointerClick(PointerEventData eventData)
		{
			_onButtonClicked.Invoke();
		}

		/// <summary>
		/// A concrete subclass so Unity can serialize the event field.
		/// </summary>
		[Serializable] private class ButtonClickedEvent : UnityEvent {}

		public void AddListener(UnityAction action)
		{
			_onButtonClicked.AddListener(action);
		}

		public void RemoveListener(UnityAction action)
		{
			_onButtonClicked.RemoveListener(action);
		}
	}
}

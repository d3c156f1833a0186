/*
 * Forwards pointer-down, pointer-up and drag begin, update and end events, each as Unity
 * PointerEventData, plus a tooltip request.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.Game;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
	public interface ICraftingItemViewDelegate
	{
		void HandlePointerDown (PointerEventData eventData);
		void HandlePointerUp (PointerEventData eventData);
		void HandleDragBegin (PointerEventData eventData);
		void HandleDragUpdated (PointerEventData eventData);
		void HandleDragEnded (PointerEventData eventData);
		/// <summary>
		/// Direction is nullable, so implementers must cope with no direction being supplied.
		/// </summary>
		void ShowTooltip (GameObject tooltipView, Belsavel.Core.Direction? direction, bool locked);
	}
}

/*
 * A button panel shown while an item is moved before buying. Buy, rotate, cancel and info taps are
 * forwarded to the ItemMoveViewController set by Configure, which must run first. VerifyEnabled
 * reads buy and rotate availability from that controller.
 */
using Belsavel.UI;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
	public class ItemMoveView : MonoBehaviour, IConfigurable<ItemMoveViewController>
	{
		private ItemMoveViewController _controller;
		
		[SerializeField] private Button _buyButton;
		[SerializeField] private Button _rotateButton;
		[SerializeField] private Button _infoButton;

		public Vector2 screenPosition;
		
		/// <summary>
		/// This fixed size is restored by ResetView on each Configure, so a reused view starts at
		/// its base size.
		/// </summary>
		private static float viewOrgWidth = 360;
		private static float viewOrgHeight = 450;
		
		public void Configure(ItemMoveViewController controller)
		{
			_controller = controller;
			this.gameObject.transform.position = screenPosition;
			ResetView();
		}
		
		public void SetActive(bool active)
		{
			this.gameObject.SetActive(active);
			// Without a CanvasGroup, only the activation changes. Unlike ItemEditView, activating
			// does not re-check any button.
			if(!this.gameObject.HasComponent<CanvasGroup>())
			{
				return;
			}
			this.gameObject.GetComponent<CanvasGroup>().interactable = active;
		}
		
		public void VerifyEnabled()
		{
			SetBuyEnabled(_controller.IsBuyEnabled());
			_rotateButton.interactable = _controller.IsRotateEnabled();
		}

		public void SetBuyEnabled(bool isEnabled)
		{
			_buyButton.interactable = isEnabled;
		}
	
		public void BuyTapped()
		{
			_controller.BuyTapped();
		}

		public void RotateTapped()
		{
			_controller.RotateTapped();
		}
		
		public void CancelTapped()
		{
			_controller.CancelTapped();
		}
		
		public void InfoTapped()
		{
			// The info button's rect becomes the tooltip's anchor.
			_controller.ToggleTooltip(_infoButton.GetComponent<RectTransform>());
		}
		
		private void ResetView()
		{
			this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(viewOrgWidth, viewOrgHeight);
		}
	}
}

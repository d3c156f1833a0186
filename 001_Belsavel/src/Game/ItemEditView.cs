/*
 * A button panel for editing a placed item. Every tap is forwarded to the IItemEditViewController
 * set by Configure, and button interactability is read from that controller's checks. Configure
 * must run before any other method, because they all use _controller.
 */
using Belsavel.UI;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
public class ItemEditView : MonoBehaviour, IConfigurable<IItemEditViewController>
	{
		private IItemEditViewController _controller;
		
		public Vector2 screenPosition;
		[SerializeField] private Button _storeButton;
		[SerializeField] private Button _rotateButton;
		[SerializeField] private Button _sellButton;
		[SerializeField] private Button _infoButton;
		[SerializeField] private Button _confirmButton;

		/// <summary>
		/// This fixed size is restored by ResetView on every Configure, so a reused view starts at
		/// its base size.
		/// </summary>
		private static float viewOrgWidth = 360;
		private static float viewOrgHeight = 450;
		
		public void Configure(IItemEditViewController controller)
		{
			_controller = controller;
			this.gameObject.transform.position = screenPosition;
			ResetView();
		}
		
		public void SetActive(bool active)
		{
			this.gameObject.SetActive(active);
			// Without a CanvasGroup, only the activation changes; the confirm check and the
			// interactable flag are skipped.
			if(!this.gameObject.HasComponent<CanvasGroup>())
			{
				return;
			}
			if(active)
			{
				// Placement is checked again on reactivation, because the item may have moved
				// while the panel was hidden.
				SetConfirmEnabled(_controller.ConfirmEnabled());
			}
			this.gameObject.GetComponent<CanvasGroup>().interactable = active;
			
		}
		
		public void VerifyEnabled()
		{
			// Store, rotate and sell are refreshed here, but confirm is set separately through
			// SetConfirmEnabled.
			_storeButton.interactable = _controller.IsStoreEnabled();
			_rotateButton.interactable = _controller.IsRotateEnabled();
			_sellButton.interactable = _controller.IsSellEnabled();
		}
		
		public void SetConfirmEnabled(bool value)
		{
			_confirmButton.interactable = value;
		}

		public void RotateTapped()
		{
			_controller.RotateTapped();
		}

		public void StoreTapped()
		{
			_controller.StoreTapped();
		}

		public void SellTapped()
		{
			_controller.SellTapped();
		}
		
		public void InfoTapped()
		{
			// Passes the info button's rect so the tooltip is anchored at that button.
			_controller.ToggleTooltip(_infoButton.GetComponent<RectTransform>());
		}
		
		private void ResetView()
		{
			this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(viewOrgWidth, viewOrgHeight);
		}
		
		public void CancelTapped()
		{
			_controller.CancelTapped();
		}
		
		public void ConfirmTapped()
		{
			_controller.ConfirmTapped();
		}
	}
}

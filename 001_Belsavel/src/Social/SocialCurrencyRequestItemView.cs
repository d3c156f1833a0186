/*
 * One row of the social-currency request list, built like the gift row but without a gift image or
 * amount. Configure stops any earlier picture download, stores the delegate and request id, sets
 * name and level, and shows the sender's picture or a default image when the path is empty.
 * Touched toggles add or remove the request id through the delegate, while SetToggle changes the
 * toggle from code.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core.GameContext;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Social
{
	public class SocialCurrencyRequestItemViewConfig
	{
		public ISocialSelectionDelegate selectionDelegate;
		public string requestId;
		public string imagePath;
		public string friendName;
		public string giftImagePath;
		public bool defaultSelected;
		public int senderLevel;
	}
	    
	// Encapsulation of item to be presented by social slider
	public class SocialCurrencyRequestItemView : MonoBehaviour, IConfigurable<SocialCurrencyRequestItemViewConfig>, ICollectionViewElement 
	{
		[SerializeField] private Toggle _selection;
		[SerializeField] private Image _friendImage;
		[SerializeField] private FontController _friendName;
		[SerializeField] private Image _defaultFriendImage;
		[SerializeField] private FontController _senderLevel;
		
		private ISocialSelectionDelegate _selectionDelegate;
		private string _requestId;

		public int Index { get; set; }

		#region IConfigurable implementation
		
		public void Configure(SocialCurrencyRequestItemViewConfig config)
		{
			StopAllCoroutines();
			
			_selectionDelegate = config.selectionDelegate;
			_requestId = config.requestId;
			// OnToggled ignores changes not made by touch, so this preset does not reach the
			// delegate.
			_selection.SetIsOn(config.defaultSelected);

			// Setup name and text
			_friendName.text = config.friendName;
			
			// Setup image
			if (!string.IsNullOrEmpty(config.imagePath))
			{
				// Started on this row, so the next Configure's StopAllCoroutines cancels it if it
				// is still loading.
				StartCoroutine(FacebookHelper.Instance.DownloadProfileImage(config.imagePath, _friendImage, "guide_sam_thumb.png"));
				_friendImage.gameObject.SetActive(true);
				_defaultFriendImage.gameObject.SetActive(false);
			}
			else
			{
				_friendImage.gameObject.SetActive(false);
				_defaultFriendImage.gameObject.SetActive(true);
			}
			
			_senderLevel.text = config.senderLevel.ToString();
		}
		
		#endregion

		public void SetToggle(bool toggleOn)
		{
			// A change made from code, so OnToggled leaves the delegate alone and the caller must
			// keep its own selection in step.
			_selection.SetIsOn(toggleOn);
		}
		
		public void OnToggled(bool toggleOn)
		{
			// Ignore if toggle is not being triggered by user input
			if (!_selection.WasTouched())
			{
				return;
			}

			// Add request id
			if (toggleOn)
			{
				_selectionDelegate.AddSelectedSocialId(_requestId);
			}
			else
			{
				_selectionDelegate.RemoveSelectedSocialId(_requestId);
			}
		}
	}    
}

/*
 * One row of the received-gifts list. SocialGiftsCollectionDataSource fills the config, and
 * Configure shows the gift thumbnail, sender name, amount text, sender level, and either the
 * sender's profile picture or a default image when no picture path is given. Configure first stops
 * the row's coroutines, so a reused row cannot finish an earlier picture download into its new
 * content. Toggle changes made by touch add or remove the row's request id through the selection
 * delegate.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core.GameContext;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Social
{	
	public class SocialCurrencyGiftItemViewConfig
	{
		public ISocialSelectionDelegate selectionDelegate;
		public string requestId;
		public string imagePath;
		public string friendName;
		public int giftAmount;
		public string giftImagePath;
		public bool defaultSelected;
		public int senderLevel;
	}
	    
	// Encapsulation of item to be presented by social slider
	public class SocialCurrencyGiftItemView : MonoBehaviour, IConfigurable<SocialCurrencyGiftItemViewConfig>, ICollectionViewElement 
	{
		[SerializeField] private Toggle _selection;
		[SerializeField] private Image _friendImage;
		[SerializeField] private Image _giftImage;
		[SerializeField] private FontController _friendName;
		[SerializeField] private FontController _giftText;
		[SerializeField] private Image _defaultFriendImage;
		[SerializeField] private FontController _senderLevel;
		
		private ISocialSelectionDelegate _selectionDelegate;
		private string _requestId;

		public int Index { get; set; }

		#region IConfigurable implementation
		
		public void Configure(SocialCurrencyGiftItemViewConfig config)
		{
			StopAllCoroutines();
			
			_selectionDelegate = config.selectionDelegate;
			_requestId = config.requestId;
			// OnToggled ignores changes not made by touch, so setting the state here does not
			// reach the delegate.
			_selection.SetIsOn(config.defaultSelected);

			// Set gift image
			_giftImage.AsyncLoadSprite(config.giftImagePath);
			
			// Setup name and text
			_friendName.text = config.friendName;
			// The gift amount is passed as an argument to the localized string for this key.
			_giftText.text = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("FB:LOGIN:REWARD", config.giftAmount);
			
			// Setup image
			if (!string.IsNullOrEmpty(config.imagePath))
			{
				// The download runs as a coroutine on this row, so StopAllCoroutines in the next
				// Configure cancels it.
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
				// The delegate's return value is not used here; the toggle keeps whatever state
				// the user gave it.
				_selectionDelegate.AddSelectedSocialId(_requestId);
			}
			else
			{
				_selectionDelegate.RemoveSelectedSocialId(_requestId);
			}
		}
	}    
}

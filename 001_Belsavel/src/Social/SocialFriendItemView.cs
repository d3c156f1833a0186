/*
 * Row used to pick friends. Configure stops earlier downloads, stores the delegate and friend id,
 * sets the toggle and name, and starts a profile-picture download. Touched toggles are forwarded
 * to the delegate. When the delegate refuses an add, the toggle is turned back off so the row
 * matches the delegate's selection.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Social
{
	public class SocialFriendItemViewConfig
	{
		public ISocialSelectionDelegate selectionDelegate;
		public string friendId;
		public string imagePath;
		public string friendName;
		public bool defaultSelected;
	}
	    
	// Encapsulation of item to be presented by social slider
	public class SocialFriendItemView : MonoBehaviour, IConfigurable<SocialFriendItemViewConfig>, ICollectionViewElement 
	{
		[SerializeField] private Toggle _selection;
		[SerializeField] private Image _friendImage;
		[SerializeField] private FontController _friendName;
		
		private ISocialSelectionDelegate _selectionDelegate;
		private string _friendId;

		public int Index { get; set; }
		#region IConfigurable implementation
		
		public void Configure(SocialFriendItemViewConfig config)
		{
			StopAllCoroutines();
			
			_selectionDelegate = config.selectionDelegate;
			_friendId = config.friendId;
			_selection.SetIsOn(config.defaultSelected);

			// Setup name and image
			_friendName.text = config.friendName;
			// There is no empty-path check here, unlike the currency rows; the path is passed on
			// as given.
			StartCoroutine(FacebookHelper.Instance.DownloadProfileImage(config.imagePath, _friendImage, "guide_sam_thumb.png"));
		}

		public void CleanUp()
		{
		}

		#endregion

		#region ICollectionViewElement implementation

		public void OnToggled(bool toggleOn)
		{
			// Ignore if toggle is not being triggered by user input
			if (!_selection.WasTouched())
			{
				return;
			}

			// Attempt to select. If failed, reset toggle
			if (toggleOn)
			{
				// The delegate returns false to refuse the selection.
				bool selectSuccess = _selectionDelegate.AddSelectedSocialId(_friendId);
				if (!selectSuccess)
				{
					_selection.SetIsOn(false);	
				}
			}
			else
			{
				_selectionDelegate.RemoveSelectedSocialId(_friendId);
			}
		}

		#endregion
	}    
}

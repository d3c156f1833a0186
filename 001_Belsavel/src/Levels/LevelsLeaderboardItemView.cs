/*
 * Fills a UI row from a leaderboard controller: place, first word of the name, score with
 * thousands separators, a picture and an optional gift button. While a gift button is wired, the
 * row listens for social changes to refresh that button, and it unsubscribes and stops its
 * coroutines on destroy. Reset blanks the row so the collection view can reuse it before the next
 * Configure.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.UI;
using Belsavel.Social;

namespace Belsavel.Levels {
	public class LevelsLeaderboardItemView : MonoBehaviour, IConfigurable<LevelsLeaderboardItemController>, ICollectionViewElement
	{
		public int Index { get; set; }
		
        [SerializeField] private Image _image;
        [SerializeField] private FontController _place;
        [SerializeField] private FontController _name;
        [SerializeField] private FontController _score;
	    [SerializeField] private Button _giftButton;
	    /// <summary>
	    /// When true and the row has an fbuid, a blocked gift greys the button out instead of
	    /// hiding it.
	    /// </summary>
	    [SerializeField] private bool _changeGiftButtonInteractability = false;
		
		private LevelsLeaderboardItemController _controller;
		
		private void Awake () 
		{
			if (_giftButton != null) 
			{
				FBGiftingModel.SocialChanged += OnSocialChanged;
			}
		}

		private void OnDestroy ()
		{
			if (_giftButton != null) 
			{
				FBGiftingModel.SocialChanged -= OnSocialChanged;
			}
			StopAllCoroutines();
		}
		
		public void Configure (LevelsLeaderboardItemController controller)
		{
			this._controller = controller;
			this._place.text = controller.place.ToString();
			if(string.IsNullOrEmpty(controller.name)) 
			{
				this._name.text = string.Empty;
			}
			else 
			{
				// Shows only the first word of the name, so "Ann Lee" splits into ["Ann", "Lee"]
				// and "Ann" is displayed.
				string[] nameBreakdown = controller.name.Split(new char [] {' '});
				if(nameBreakdown.Length > 0) 
				{
					this._name.text = nameBreakdown[0];
				}
				else 
				{
					this._name.text = controller.name;
				}
			}
			this._score.text = controller.score.ToString("n0");
			
			// A Facebook id takes priority over imageName, and the profile download runs as a
			// coroutine on this row.
			if(!string.IsNullOrEmpty(controller.fbuid)) 
			{
				StartCoroutine(FacebookHelper.Instance.DownloadProfileImageForFbuid(controller.fbuid, "large", this._image));
			}
			else if(!string.IsNullOrEmpty(controller.imageName)) 
			{
				this._image.AsyncLoadSprite(controller.imageName);
			}

			if (_giftButton != null) 
			{
				UpdateInteractability();
			}
        }
		
		/// <summary>
		/// Puts the gift button back to visible and interactable, so a reused row starts neutral
		/// until Configure sets it again.
		/// </summary>
		public void Reset ()
		{
			_controller = null;
			_place.text = string.Empty;
			_name.text = string.Empty;
			_score.text = string.Empty;
			_image.sprite = null;
			if (_giftButton != null) 
			{
				_giftButton.gameObject.SetActive(true);
				_giftButton.interactable = true;
			}
		}

		// Button handlers
		public void SendGift ()
		{
			_controller.SendGift();
		}

		// Private methods
		private void OnSocialChanged () 
		{
			// _controller is null after Reset, so social changes that reach an unconfigured row
			// are ignored.
			if (_giftButton != null && _controller != null) 
			{
				UpdateInteractability();
			}
		}

		private void UpdateInteractability () 
		{
			// With greying enabled the button stays visible and only its interactability follows
			// CantSendGift; otherwise a blocked gift hides the whole button.
			if(_changeGiftButtonInteractability && !string.IsNullOrEmpty(_controller.fbuid)) 
			{
				_giftButton.interactable = !_controller.CantSendGift();
				_giftButton.gameObject.SetActive(true);
			} 
			else 
			{
				_giftButton.gameObject.SetActive(!_controller.CantSendGift());
			}
		}
	}
}

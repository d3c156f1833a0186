/*
 * Switches the leaderboard panel between its list, connect prompt, invite prompt and
 * connect-reward sub-views, based on the Facebook connection and the controller's data. Configure
 * wires the controller into the collection view as both data provider and callback subscriber. It
 * then subscribes to login and game context events, which rerun the same view setup; OnDestroy
 * removes those subscriptions. Configure must run before either event fires, because the handlers
 * use the controller.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Social;
using Belsavel.Levels;
using UnityEngine.UI;

namespace Belsavel.Levels
{
	public class LevelsLeaderboardView : MonoBehaviour, IConfigurable<LevelsLeaderboardController>
	{
		public GridLayoutGroup Layout { get { return _layout; } }
		[SerializeField] private GameObject _leaderboardView;
		[SerializeField] private GameObject _fbConnectView;
        [SerializeField] private GameObject _fbInviteView;
		[SerializeField] private GameObject _fbRewardView;
        [SerializeField] private FontController _fbRewardText;
		[SerializeField] private CollectionView _collectionView;
		[SerializeField] private GridLayoutGroup _layout;
		
		private LevelsLeaderboardController _controller;
		
		public void Configure (LevelsLeaderboardController controller)
		{
			this._controller = controller;
			if (_collectionView != null) 
			{
				_collectionView.ElementCallbackSubscriber = _controller;
				_collectionView.DataProvider = _controller;
			}
			FacebookManager.OnLoginSuccess += HandleOnFBLoginSuccess;
			GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
			SetupFBViews();
		}

		private void OnDestroy () 
		{
			FacebookManager.OnLoginSuccess -= HandleOnFBLoginSuccess;
			GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
		}

		private void HandleOnFBLoginSuccess () 
		{
			SetupFBViews();
		}

		private void HandleOnGameContextUpdated (System.Collections.Generic.Dictionary<string, object> updatedKeys)
		{
			// Only an update that carries the Leaderboard key re-initializes the controller, then
			// rebuilds the sub-views and reloads the list.
			if(updatedKeys.ContainsKey("Leaderboard")) 
			{
				_controller.Initialize();
				SetupFBViews();
				if(_collectionView != null) _collectionView.ReloadData();
			}
		}
		
		/// <summary>
		/// Any sub-view reference may be left unassigned, so each toggle is null-checked.
		/// </summary>
		private void SetupFBViews ()
		{
			// The list area is used when the player is connected or when the controller has fake
			// scores to show; otherwise only the connect prompt path runs.
			if(FacebookManager.Instance.IsConnected() || _controller.fakeScores.Count > 0) 
			{
				// A connected player needs neither the connect prompt nor the reward for
				// connecting.
				if(FacebookManager.Instance.IsConnected()) 
				{
					if(_fbConnectView != null)
					{
						_fbConnectView.SetActive (false);
					}
					if(_fbRewardView != null) 
					{
						_fbRewardView.SetActive(false);
					}
				} 
				else if(_controller.showFBRewardView) 
				{
					if(_fbRewardView != null) 
					{
						_fbRewardView.SetActive(true);
					}
					if(_fbRewardText != null) 
					{
						// Shows the reward with a leading plus, so an fbReward of 50 displays
						// "+50".
						_fbRewardText.text = string.Format("+{0}", _controller.fbReward);
					}
				}
				else if(_fbRewardView != null) 
				{
					_fbRewardView.SetActive(false);
				}
				// The cast reaches the element count through the data provider interface. With
				// rows, the list is shown and reloaded. Without rows, a connected player sees the
				// invite prompt instead.
				if(((ICollectionViewDataProvider)_controller).GetElementsCount() > 0) 
				{
					if(_leaderboardView != null) 
					{
						_leaderboardView.SetActive(true);
					}
					// The DataProvider check skips the reload when the collection view was never
					// wired to the controller.
					if(_collectionView != null && _collectionView.DataProvider != null) 
					{
						_collectionView.ReloadData();
					}
					if(FacebookManager.Instance.IsConnected() && _fbInviteView != null) 
					{
						_fbInviteView.SetActive(false);
					}
				}
				else 
				{
					if(_leaderboardView != null) 
					{
						_leaderboardView.SetActive(false);
					}
					if(FacebookManager.Instance.IsConnected() && _fbInviteView != null) 
					{
						_fbInviteView.SetActive(true);
					}
				}
			}
			else 
			{
				// The player is not connected and has no fake scores: hide the list and the invite
				// prompt, and show the connect prompt with its optional reward.
				if(_leaderboardView != null) 
				{
					_leaderboardView.SetActive(false);
				}
				if(_fbConnectView != null)
				{
					_fbConnectView.SetActive (true);
				}
                if(_fbInviteView != null) 
				{
                    _fbInviteView.SetActive(false);
                }
				if(_controller.showFBRewardView) 
				{
					if(_fbRewardView != null) 
					{
						_fbRewardView.SetActive(true);
					}
					if(_fbRewardText != null) 
					{
						_fbRewardText.text = string.Format("+{0}", _controller.fbReward);
					}
				}
				else if(_fbRewardView != null) 
				{
					_fbRewardView.SetActive(false);
				}
			}
		}
		
		// BUTTON HANDLERS
		
		public void FBConnectButtonPressed ()
		{
			_controller.ConnectToFacebook();
		}
		
		public void FBInviteButtonPressed ()
		{
			_controller.InviteFacebookFriends();
		}
	}
}

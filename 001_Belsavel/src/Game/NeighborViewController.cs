/*
 * Drives the neighbor slider. Present queues ShowView, which reuses or creates the
 * "NeighborSlider" view, pushes the Neighbor HUD state, subscribes to Facebook login and logout,
 * builds the neighbor list and hands itself to NeighborView as the collection data provider. While
 * the slider is shown, the controller answers the collection view's count, cell-name, size and
 * setup queries. When Facebook is not connected it reports one login-incentive cell instead of
 * neighbors. Login, logout and FBConnectTapped rebuild the list and refresh the view, and
 * OnViewDismiss undoes each registration made in ShowView.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Social;
using Belsavel.UI;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
	public class NeighborViewController : ICollectionElementDataProvider<IFBUserProfile>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider, IViewEventSubscriber, IViewShowBeginSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
	{
		/// <summary>
		/// Every cell uses this one size, and GetContentSize multiplies its width by the element
		/// count to lay the cells out in a single row.
		/// </summary>
		public static Size cellSize = new Size(170f, 200f);

		/// <summary>
		/// Set in ShowView's callback and cleared by CloseSlider, so a second CloseSlider call does
		/// nothing.
		/// </summary>
		private ReusableView _popup;
		/// <summary>
		/// Refresh and OnViewShowBegin call this directly, so both expect ShowView's callback to
		/// have run first.
		/// </summary>
		private NeighborView _neighborView;
		
		// Neighbor list caching
		private List<IFBUserProfile> _neighborList;

		/// <summary>
		/// The queued delegate is this controller's own ShowView, which OnViewDismiss removes
		/// again; delegate equality depends on the instance, so the same controller must receive
		/// the dismiss.
		/// </summary>
		public static void Present(NeighborViewController controller, ViewPresentation type)
		{
			Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
		}

		private void ShowView()
		{
			// Order inside the callback matters: the list is built before Configure so any data
			// query it makes finds the list, and view events are subscribed before Show so
			// OnViewShowBegin arrives.
			ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("NeighborSlider", (ReusableView reusableView) => 
			{ 
				Singleton<HUDStack>.Instance.Push(HUDStack.State.Neighbor);

				_popup = reusableView;

				// These are static events, so they are detached in OnViewDismiss; otherwise a
				// dismissed controller would keep refreshing its old view.
				FacebookManager.OnLoginSuccess += FBLoggedIn;
				FacebookManager.OnLogoutSuccess += FBLoggedOut;

				InitNeighborList();

				_neighborView = reusableView.GetComponent<NeighborView>();
				_neighborView.Configure(this); 

				_popup.SubscribeToViewEvents(this);
				_popup.Show();
			});
		}

		private void FBLoggedIn()
		{
			Refresh();
		}

		private void FBLoggedOut()
		{
			Refresh();
		}

		/// <summary>
		/// Starts from an empty list so that a disconnected user or a logout leaves no old
		/// neighbors behind; only a connected user gets the gifting model's friends playing the
		/// game.
		/// </summary>
		private void InitNeighborList()
		{
			_neighborList = new List<IFBUserProfile>();

			if (FacebookManager.Instance.IsConnected())
			{
				_neighborList = Singleton<FBGiftingModel>.Instance.AvailableFriendsPlayingGame();
			}
		}

		/// <summary>
		/// The list is rebuilt before the view reloads, so the view's count and setup queries read
		/// the new data.
		/// </summary>
		private void Refresh()
		{
			InitNeighborList();
			_neighborView.Refresh();
		}

		/// <summary>
		/// Hiding leads to the dismiss callbacks, which do the unsubscribing.
		/// </summary>
		public void CloseSlider()
		{
			if (_popup != null)
			{
				_popup.Hide(); // OnHideViewEnd 
				_popup = null;
			}
		}

		/// <summary>
		/// Picks one of three dialogs: coming-soon when app constants say Facebook is unsupported,
		/// add-friends when connected, or the Facebook login dialog otherwise.
		/// </summary>
		public void ShowAddsFriend()
		{			
			if (!GameContextModel<AppConstantsMessage, AppConstants>.Instance.IsFacebookSupported)
			{
				SocialComingSoonViewController.Present(new SocialComingSoonViewController(), ViewPresentation.Immediate);
				return;
			}

			if (FacebookManager.Instance.IsConnected())
			{
				NeighborAddFriendsViewController.Present(new NeighborAddFriendsViewController(false), ViewPresentation.Immediate);
			}
			else
			{
				FBLoginViewController.Present(new FBLoginViewController(), ViewPresentation.Immediate);
			}
		}
		
		#region IViewEventSubscriber
		
		public void OnViewShowBegin(GameObject view)
		{
			// Need to Refresh CollectionView to re-load the fb bonus on the fb cell component for newly installed app.
			// It is possible that owner received new facebook bonus while we are away from this app.
			_neighborView.Refresh(); 
		}

		public void OnViewHideBegin(GameObject view)
		{
		}

		/// <summary>
		/// Reverses ShowView's registrations: the event handlers, the HUD state, the queued
		/// presentation and the view-event subscription.
		/// </summary>
		public void OnViewDismiss(GameObject view)
		{
			FacebookManager.OnLoginSuccess -= FBLoggedIn;
			FacebookManager.OnLogoutSuccess -= FBLoggedOut;

			Singleton<HUDStack>.Instance.Remove(HUDStack.State.Neighbor);

			Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			view.GetComponent<ReusableView>().UnsubscribeToViewEvents(this);
		}
		
		#endregion		

		#region ICollectionElementData

		/// <summary>
		/// A disconnected user always gets exactly one cell whatever the cached list holds. A
		/// connected user gets the list size, or 0 when the list is null.
		/// </summary>
		public int GetElementsCount()
		{
			if (!FacebookManager.Instance.IsConnected())
			{
				return 1;
			}

			return _neighborList == null ? 0 : _neighborList.Count;
		}

		public string GetElementName(int index)
		{
			// If not connected, login incentive celll should be first cell shown
			if (!FacebookManager.Instance.IsConnected() && index == 0)
			{
				return "NeighborFBConnectCell";
			}

			return "NeighborCell";
		}

		public string GetStandinName(int index)
		{
			return "-------";
		}

		public Size GetElementSize(int index)
		{
			return cellSize;
		}

		public Size GetElementMinSize(int index)
		{
			return cellSize;
		}

		public int GetElementFlexibleWidth(int index)
		{
			return 0;
		}

		public int GetElementFlexibleHeight(int index)
		{
			return 0;
		}

		/// <summary>
		/// Example: with 3 neighbors the content is 3 × 170 = 510 wide and 200 high; when
		/// disconnected it is 170 by 200.
		/// </summary>
		public Size GetContentSize()
		{
			return new Size(GetElementsCount() * cellSize.width, cellSize.height);
		}

		/// <summary>
		/// Uses the same connection test as GetElementName, so the cast matches the cell type the
		/// collection view created from that name.
		/// </summary>
		public void OnSetupElement(ICollectionViewElement element)
		{         
			if (!FacebookManager.Instance.IsConnected())
			{
				if (element.Index == 0)
				{
					// If not connected, show login incentive card
					var connectView = element as NeighborFBConnectView;
					// The reward comes from app constants, and whether it is shown at all comes
					// from FacebookManager.
					connectView.Configure(new NeighborFBConnectViewConfig()
						{ controller  = this
							, connectReward = GameContextModel<AppConstantsMessage, AppConstants>.Instance.FacebookInitialLoginBonusFavor
							, showReward = FacebookManager.Instance.ShouldAwardLoginIncentive()
						});
				}
				else
				{
					Debug.LogWarning("Attempting to show too many neighbor cells for unconnected user");
				}
				return;
			}

			var itemView = element as NeighborItemView;
			var profile = GetElementData(element.Index);

			itemView.Configure(new NeighborItemViewConfig()
				{ controller  = this   
					, showLevel   = true
					, level       = profile.Level
					, name        = profile.Fullname
					, imagePath   = profile.GetPictureLink()
					, visited     = false //return if neighbor has been visited before
				});
		}

		/// <summary>
		/// Mirrors OnSetupElement's branching so each cell type gets its own CleanUp.
		/// </summary>
		public void OnCleanupElement(ICollectionViewElement element)
		{   
			if (!FacebookManager.Instance.IsConnected() && element.Index == 0)
			{
				var connectView = element as NeighborFBConnectView;
				connectView.CleanUp();
				return;
			}

			var itemView = element as NeighborItemView;
			itemView.CleanUp();
		}

		/// <summary>
		/// Indexes past the end give null instead of throwing.
		/// </summary>
		public IFBUserProfile GetElementData(int index)
		{
			if (_neighborList == null || index >= _neighborList.Count)
			{
				return null;
			}

			return _neighborList[index];
		}
		
		#endregion

		#region ICollectionElementCallbackSubscriber

		public void CellTapped(int index) {
		}

		#endregion

		/// <summary>
		/// Acts as a delegate to:
		/// 1) Deal with not-Connected state, user tap on FB to connect
		/// 2) Reload the collection view
		/// </summary>
		public void FBConnectTapped()
		{
			// For not-Connected state, when user tap connects
			if (!FacebookManager.Instance.IsConnected())
			{
				// Completion arrives through OnLoginSuccess, which calls Refresh via FBLoggedIn,
				// so nothing is reloaded here.
				FacebookManager.Instance.Login();
				return;
			}

			// At this point, reload the collection view
			Refresh();
		}
	}
}

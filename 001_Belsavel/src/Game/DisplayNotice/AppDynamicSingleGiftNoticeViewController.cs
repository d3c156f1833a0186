/*
 * Shows a gift notice that carries either a currency group reward or item rewards, and grants the
 * gift when the dialog closes. SetNoticeMessage stores the message and works out the reward image.
 * Present queues ShowView, which loads the prefab, hides the HUD and passes this controller to the
 * view as its source of text and images. Either button, or Android back, calls Dismiss, which
 * restores the HUD, posts a gift change event and applies the reward. The reward then either opens
 * edit mode for a board item or flies to the HUD.
 */
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Currency;
using Belsavel.DisplayNotice;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;

namespace Belsavel.Game.DisplayNotice
{
	public class AppDynamicSingleGiftNoticeViewController : IAppDynamicSingleGiftNotiveViewDelegate, INoticeViewController, IViewEventSubscriber, IViewDismissSubscriber
	{
		private AppDynamicSingleGiftNoticeMessage _notice;
		private AppDynamicSingleGiftNoticeView _view;
		/// <summary>
		/// Set by the action button and read in GiftItems to choose edit mode over the flying
		/// reward; it is reset each time a dialog is created.
		/// </summary>
		private bool _actionButtonTriggered = false;
		
		/// <summary>
		/// SetNoticeMessage sets these once. A currency reward sets only the image name; an item
		/// reward sets both names from the first item.
		/// </summary>
		private string _imageName;
		private string _prefabName;

		public AppDynamicSingleGiftNoticeViewController()
		{
		}
		
		#region INoticeViewController implementation
		public void SetNoticeMessage(INoticeMessage inputMessage)
		{
			this._notice = inputMessage as AppDynamicSingleGiftNoticeMessage;
			
			// A currency reward takes precedence, and item rewards are only used when it is
			// absent; Quantity and GiftItems follow the same order.
			if (this._notice.currencyGroupReward != null)
			{
				ICurrencyCost currencyCost = new GameCurrencyCost(this._notice.currencyGroupReward);
				if(currencyCost.IsValid())
				{
					_imageName = currencyCost.GetSingularCurrencyAmount().GetCurrencyThumbnail();
				}
			}
			else if(this._notice.itemRewards != null && this._notice.itemRewards.Length > 0)
			{
				IAppItem item = ItemFactory.LoadById<IAppItem>(this._notice.itemRewards[0].itemId);
				if (item != null)
				{
					_prefabName = item.UIImagePrefabName;
					_imageName = item.CellBoardItem.Thumbnail;
				}
			}
			
		}
		
		public void OnViewDismiss (GameObject view)
		{
			Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
			_notice = null;
			view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
		}

		public void Present(ViewPresentation type)
		{
			Singleton<ViewPresentationManager>.Instance.Push(ShowView, type);
		}
		#endregion

	
		void ShowView()
		{
			if (string.IsNullOrEmpty(this._notice.prefabName))
			{
				return;
			}

			MainCanvasSnapshotter.PauseAndDisplay();
			
			ViewManagerRegistry.MainViewManager.Create<Dialog>(this._notice.prefabName, delegate(Dialog dialog)
			{
				_actionButtonTriggered = false;
				// Pushed here and removed in Dismiss, so the HUD stays hidden only while the
				// dialog is up.
				Singleton<HUDStack>.Instance.Push(HUDStack.State.Hidden);

				_view = dialog.GetComponent<AppDynamicSingleGiftNoticeView>();
				_view.Configure(this);

				// Android back goes through Dismiss like the close button, so the gift is granted
				// in that case too.
				dialog.GetOrAddComponent<AndroidBackButtonCallbackBehaviour>().Callback = new AndroidBackButtonCallback(Dismiss);
				dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
				
				dialog.SubscribeToViewEvents(this);
				dialog.Show();
			});	
		}

		void Dismiss()
		{
			// _view is cleared below, so a second call removes no HUD state and grants no gift.
			if (_view != null)
			{
				Singleton<HUDStack>.Instance.Remove(HUDStack.State.Hidden);

				// This runs before _view is cleared because GiftItems uses the view to find the
				// prize rectangle and to hide the dialog.
				CollectGiftId(this._notice.giftId);
				_view = null;
			}
		}

		#region IAppDynamicSingleGiftNotiveViewDelegate implementation
		public string HeaderText 
		{
			get 
			{
				return this._notice.headerText;
			}
		}
		
		public string BodyText
		{
			get 
			{
				return this._notice.bodyText;
			}
		}
		
		public string ActionText 
		{
			get 
			{
				return this._notice.mainActionText;
			}
		}
		
		public int Quantity
		{
			get 
			{
				int quantity = 0;
				if (this._notice.currencyGroupReward != null)
				{
					ICurrencyReward reward = GameCurrencyReward.CreateGameCurrencyReward(this._notice.currencyGroupReward); 
					// The currency amount is cast to int; for example, 250 coins shows as "x250".
					quantity = (int)reward.CurrencyAmounts.GetFirst().Amount;
				}
				else if (this._notice.itemRewards != null)
				{
					ItemQuantityMessage itemQuantity = this._notice.itemRewards.GetFirst();
					quantity = itemQuantity.quantity;
				}
				return quantity;
			}
		}
		
		public int Population
		{
			get
			{
				int population = 0;
				// Only item rewards add population; with a currency reward it stays 0, which hides
				// the label.
				if (this._notice.itemRewards != null)
				{
					ItemQuantityMessage itemQuantity = this._notice.itemRewards.GetFirst();
					IAppItem item = ItemFactory.LoadById<IAppItem>(itemQuantity.itemId);
					if (item != null)
					{
						population = item.Population;
					}
				}
				return population;
			}
		}
		
		public string ImageName
		{
			get
			{
				return _imageName;
			}
		}
		
		public string ImagePrefab
		{
			get
			{
				return _prefabName;
			}
		}

		#endregion

		#region IButtonDelegate implementation
		
		public void ActionButtonTriggered ()
		{
			this._actionButtonTriggered = true;
			Dismiss();
		}
		
		public void CloseButtonTriggered ()
		{
			Dismiss();
		}
		
		#endregion

		private void CollectGiftId(int giftId)
		{
			var changeMessage = new DynamicNoticeGiftChangeEventMessage(giftId);
			Singleton<ChangeEventController>.Instance.AddChangeEvent(changeMessage);
			
			GiftItems();
		}
		
		private void GiftItems()
		{
			if (_notice != null)
			{
				RewardDescriptor rewardDescriptor = new RewardDescriptor();
				
				bool showFlyingObject = false;
				
				if (this._notice.currencyGroupReward != null)
				{
					rewardDescriptor.CurrencyReward = GameCurrencyReward.CreateGameCurrencyReward(this._notice.currencyGroupReward);
				}
				else if (this._notice.itemRewards != null)
				{
					ItemQuantityMessage itemQuantity = this._notice.itemRewards.GetFirst();
					rewardDescriptor.ItemId = itemQuantity.itemId;
					rewardDescriptor.ItemQuantity = itemQuantity.quantity;
					
					IAppItem item = ItemFactory.LoadById<IAppItem>(rewardDescriptor.ItemId);
					
					//Make sure its board item, otherwise don't go to edit mode, even if the button say Go To Edit Mode
					showFlyingObject = item != null && item.IsBoardItem;
				}
				
				// Only the first reward made from the descriptor is used.
				IReward reward = RewardFactoryManager.GetFactory().MakeRewardsWithDescriptor(rewardDescriptor).GetFirst();

				if (reward != null)
				{
					// Edit mode is used only when the action button was pressed and the item is a
					// board item; otherwise the reward flies to the HUD.
					if (this._actionButtonTriggered && showFlyingObject)
					{
						// Go to edit mode
						reward.Apply();
						
						GameActionShowItemInEditMode showItemInEditMode = new GameActionShowItemInEditMode(rewardDescriptor.ItemId);
						_view.GetComponent<Dialog>().Hide();
						showItemInEditMode.Execute();
	
					}
					else
					{
						// Takes the amount off the displayed value, and the completion callback
						// adds it back, so the HUD updates when the flying object lands.
						reward.RemoveFromDisplayValue();
						reward.Apply();

						// Kept in a local because Dismiss sets _view to null as soon as this
						// method returns, which can happen before the view-loaded callback runs.
						var view = _view;

						IFlyingObjectConfig config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(reward, _view.GetPrizeRect());
						config.prefabName = "HUDFlyingObject";
						config.viewLoadedCallback = (GameObject loadedView) =>
						{
							view.HideReward();
							view.GetComponent<Dialog>().Hide();
						};
						config.completionCallback = () =>
						{
							reward.AddToDisplayValue();
						};
						FlyingObjectViewController.Present(new FlyingObjectViewController(config));
					}
				}
				else
				{
					// With no reward, the dialog simply closes.
					_view.GetComponent<Dialog>().Hide();
				}
			}
		}
	}
}

/*
 * Controller for one subcategory button in the shop, identified by Index. Present subscribes to
 * the badging delegate's RefreshBadge and configures the view with the element data and enabled
 * state supplied by the controller delegate. Cleanup unsubscribes, so each Present needs a
 * matching Cleanup. Badge text and presses are forwarded to the delegates along with this Index.
 */
using System;
using UnityEngine;

namespace Belsavel.Game
{
	public class ShopSubcategoryItemViewController
	{
		private ShopSubcategoryItemView _itemView;
		
		private AppCategorySlotMessage _categorySlotMessage;
		
		public int Index { get; set; }
		private IShopBadgingDelegate BadgingDelegate { get; set; }
		private IShopCategoryItemViewControllerDelegate ControllerDelegate { get; set; }
		
		public ShopSubcategoryItemViewController(ShopSubcategoryItemView itemView, IShopCategoryItemViewControllerDelegate controllerDelegate, IShopBadgingDelegate badgingDelegate, int index)
		{
			_itemView = itemView;
			ControllerDelegate = controllerDelegate;
			BadgingDelegate = badgingDelegate;
			Index = index;
		}

		public static void Present(ShopSubcategoryItemViewController controller)
		{
			controller.ShowView();
		}
		
		private void ShowView()
		{
			AddListeners();
			ReloadData();
		}
		
		/// <summary>
		/// Builds a fresh config on each call, so setting Index and then calling ReloadData shows a
		/// different element.
		/// </summary>
		public void ReloadData()
		{
			_itemView.Configure(new ShopSubcategoryItemViewConfig()
			{
				controller = this,
				categoryMessage = ControllerDelegate.GetElementData(Index),
				enabled = ControllerDelegate.IsIndexEnabled(Index)
			});
		}
		
		public void Cleanup()
		{
			RemoveListeners();
		}

		private void AddListeners()
		{
			BadgingDelegate.RefreshBadge += RefreshBadge;
		}
		
		private void RemoveListeners()
		{
			BadgingDelegate.RefreshBadge -= RefreshBadge;
		}
		
		private void RefreshBadge()
		{
			_itemView.RefreshBadge();
		}
		
		public string GetBadgeText()
		{
			return BadgingDelegate.GetBadgeText(Index);
		}

		public void OnItemPressed()
		{
			ControllerDelegate.OnItemPressed(Index);
		}
	}
}

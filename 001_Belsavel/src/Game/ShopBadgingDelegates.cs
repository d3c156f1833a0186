/*
 * Badge providers for shop category buttons. Each provider returns a count and text for a button
 * index and raises RefreshBadge when that badge should be redrawn. The null delegate shows
 * nothing. The business category and subcategory delegates show permit counts as "+N" and refresh
 * on permit value changes between Setup and Cleanup. ShopCategoryDelegate shows new-item counts
 * and hooks seen-flag and user-info events whenever a RefreshBadge handler is added.
 */
using System;
using Belsavel.Core;
using Belsavel.Game;
using Belsavel.Market;
using Belsavel.UI;
using UnityEngine;
using Belsavel.Game.Items;
using System.Collections.Generic;

namespace Belsavel.Game
{
	public class NullShopBadgingDelegate : IShopBadgingDelegate
	{
		/// <summary>
		/// The empty initial handler lets RefreshBadge be invoked without a null check.
		/// </summary>
		public event Action RefreshBadge = delegate {};
		
		public string GetBadgeText(int index)
		{
			return string.Empty;
		}
		
		public int GetCount(int index)
		{
			return 0;
		}
		
		public void Setup()
		{
		}
		
		public void Cleanup()
		{
		}
	}

	public class ShopBusinessCategoryDelegate : IShopBadgingDelegate
	{
		public virtual event Action RefreshBadge = delegate {};
		
		/// <summary>
		/// A zero count yields null rather than "+0", so no badge text is shown.
		/// </summary>
		public virtual string GetBadgeText(int index)
		{
			int count = GetCount(index);
			
			if (count > 0)
				return string.Format("+{0}", count);
			else
				return null;
		}
		
		public int GetCount(int index)
		{
			// show total
			return AppDisplayValueManager.GetTotalPermitCountDisplayValue();
		}
		
		public void Setup()
		{
			AppDisplayValueManager.RegisterOnPermitValueChanged(OnPermitValueChanged);
		}
		
		public void Cleanup()
		{
			AppDisplayValueManager.UnregisterOnPermitValueChanged(OnPermitValueChanged);
		}
		
		private void OnPermitValueChanged(bool adjusted)
		{
			RefreshBadge();
		}
	}
	
	public class ShopBusinessSubCategoryDelegate : IShopBadgingDelegate
	{
		private List<AppCategorySlotMessage> _slotList;
		
		public event Action RefreshBadge = delegate {};
		
		public ShopBusinessSubCategoryDelegate(List<AppCategorySlotMessage> slotList)
		{
			_slotList = slotList;
		}
		
		public string GetBadgeText(int index)
		{
			int count = GetCount(index);
			string text;
			
			if (count > 0)
				text = string.Format("+{0}", count);
			else
				text = null;

			return text;
		}
		
		/// <summary>
		/// Walks the slot's pairs in order and stops at the first subcategory that maps to a permit
		/// key. It returns that permit's count when positive and 0 otherwise, without looking at
		/// later pairs.
		/// </summary>
		public int GetCount(int index)
		{
			if (_slotList.ContainsIndex(index))
			{
				foreach (CategorySubcategoryPairMessage pair in _slotList[index].CategorySubcategoryPairs)
				{
					string key = AppDisplayValueManager.GetKeyForPermit(pair.subcategory);

					if (!string.IsNullOrEmpty(key))
					{
						// get the permit count
						int count = DisplayValueManager.GetDisplayValue<int>(key);
						if (count > 0)
							return count;

						break;
					}
				}
			}

			return 0;
		}
		
		public void Setup()
		{
			AppDisplayValueManager.RegisterOnPermitValueChanged(OnPermitValueChanged);
		}
		
		public void Cleanup()
		{
			AppDisplayValueManager.UnregisterOnPermitValueChanged(OnPermitValueChanged);
		}
		
		private void OnPermitValueChanged(bool adjusted)
		{
			RefreshBadge();
		}
	}
	
	public class ShopCategoryDelegate : IShopBadgingDelegate
	{
		private List<AppCategorySlotMessage> _slotList;
		private bool _seenFlagDirty;

		private event Action _refreshBadgeCallback = delegate{};
		/// <summary>
		/// Each added handler also subscribes this delegate to the seen-flag and user-info events
		/// again. Each add therefore needs a matching remove to drop those subscriptions.
		/// </summary>
		public virtual event Action RefreshBadge
		{
			add
			{
				_refreshBadgeCallback += value;
				SeenFlagManager.OnSeenFlagChanged += OnSeenFlagChanged;
				AppUserInfo.OnAppUserInfoChanged += OnAppUserInfoChanged;
			}
			remove
			{
				_refreshBadgeCallback -= value;
				SeenFlagManager.OnSeenFlagChanged -= OnSeenFlagChanged;
				AppUserInfo.OnAppUserInfoChanged -= OnAppUserInfoChanged;
			}
		}
		
		public ShopCategoryDelegate(List<AppCategorySlotMessage> slotList)
		{
			_slotList = slotList;
		}
		
		public virtual string GetBadgeText(int index)
		{
			int count = GetCount(index);
			
			if (count > 0)
				return count.ToString();
			
			return null;
		}
			
		public int GetCount(int index)
		{
			if (_slotList.ContainsIndex(index))
				return _slotList[index].GetNewItemCount();
			
			return 0;
		}

		public void Setup()
		{

		}

		public void Cleanup()
		{
		}
		
		/// <summary>
		/// Only item seen flags matter. The dirty flag lets one refresh be scheduled per burst of
		/// changes, and that refresh runs a frame later.
		/// </summary>
		private void OnSeenFlagChanged(string identifier, SeenFlagType type, bool hasSeen)
		{
			if (type == SeenFlagType.Item && !_seenFlagDirty)
			{
				_seenFlagDirty = true;
				CoroutineHelper.WaitOneFrame(RefreshOnSeenFlagChanged);
			}
		}
		
		private void RefreshOnSeenFlagChanged()
		{
			_refreshBadgeCallback();
			// The flag is cleared after the callback, so new changes seen during the refresh do
			// not schedule a second one.
			_seenFlagDirty = false;
		}
		
		/// <summary>
		/// Only city hall level changes trigger a refresh; other user-info keys are ignored.
		/// </summary>
		private void OnAppUserInfoChanged (AppUserInfo.AppUserInfoKeyType type)
		{
			if (type == AppUserInfo.AppUserInfoKeyType.CityHallLevel)
				_refreshBadgeCallback();
		}
	}
}

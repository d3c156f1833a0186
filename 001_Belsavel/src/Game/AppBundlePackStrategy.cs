/*
 * Adapts the generic bundle-pack feature to this game. The strategy builds one item per content
 * entry from BundlePacksInfo and flags an item as featured when its id is in the featured set.
 * Each item takes its image prefab name and fallback thumbnail from the item definition loaded by
 * id. Touches go through one lazily created responder that toggles an item info tooltip. While the
 * bundle pack dialog is on screen, the strategy hides the HUD by pushing a Hidden state and
 * removes that state when the dialog closes.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.BundlePacks;
using Belsavel.BundlePacks.UI;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.InputHandling;
using Belsavel.Items;

namespace Belsavel.Game {
	public class AppBundlePackItem : BundlePackItem
	{
		public AppBundlePackItem(BundlePackContentMessage message, bool isFeatured = false) : base(message, isFeatured)
		{
			// The id must load as an IAppItem; its UI prefab name and board thumbnail become this
			// pack item's image and fallback sprite.
			var item = ItemFactory.LoadById<IAppItem>(message.itemId);

			ImagePrefabName = item.UIImagePrefabName;
			FallbackSprite = item.CellBoardItem.Thumbnail;
		}
	}

	public class AppBundlePackItemTouchResponder : IBundlePackItemTouchResponder
	{
		private ItemInfoTooltipViewController _tooltipViewController;

		public void OnBundlePackItemTouched(RectTransform sourceButtonTransform, IBundlePackItem bundlePackItem)
		{
			// Toggles: a touch opens a tooltip when none is showing, and a touch while one is
			// showing dismisses it instead of opening another.
			if (_tooltipViewController == null || !_tooltipViewController.IsShowing()) {
				_tooltipViewController = new ItemInfoTooltipViewController(sourceButtonTransform, sourceButtonTransform, bundlePackItem.ItemId, null);
				ItemInfoTooltipViewController.Present(_tooltipViewController);
			} else {
				if (_tooltipViewController != null) {
					_tooltipViewController.Dismiss();
					_tooltipViewController = null;
				}
			}
		}
	}

	public class AppBundlePackStrategy : BundlePackStrategy
	{
		public AppBundlePackStrategy()
		{
			BundlePackViewController.OnBundlePackDialogShown += OnBundlePackDialogShown;
			BundlePackViewController.OnBundlePackDialogHidden += OnBundlePackDialogHidden;
		}

		~AppBundlePackStrategy()
		{
			BundlePackViewController.OnBundlePackDialogShown -= OnBundlePackDialogShown;
			BundlePackViewController.OnBundlePackDialogHidden -= OnBundlePackDialogHidden;
		}

		/// <summary>
		/// Builds a new list on every read, so callers get fresh AppBundlePackItem objects each
		/// time rather than a cached set.
		/// </summary>
		public override List<IBundlePackItem> Items {
			get {
				var contents = BundlePacksInfo.Instance.Content;
				var items = new List<IBundlePackItem>();
				for (int i = 0; i < contents.Count; ++i) {
					var bundlePackContent = contents[i];
					var featured = BundlePacksInfo.Instance.FeaturedItemIds.Contains(bundlePackContent.itemId);
					items.Add(new AppBundlePackItem(bundlePackContent, featured));
				}
				return items;
			}
		}

		public override IBundlePackItemTouchResponder BundlePackItemTouchResponder {
			get {
				if (_bundlePackItemTouchResponder == null) {
					_bundlePackItemTouchResponder = new AppBundlePackItemTouchResponder();
				}
				return _bundlePackItemTouchResponder;
			}
		}

		public override string FormatTimeLeftString(int remainingSeconds)
		{
			return TimeUtils.FormatDayOrHMSString(remainingSeconds);
		}

		private void OnBundlePackDialogShown()
		{
			HUDStack.Instance.Push(HUDStack.State.Hidden);
		}

		private void OnBundlePackDialogHidden()
		{
			HUDStack.Instance.Remove(HUDStack.State.Hidden);
		}
	}
}

/*
 * Forwards every member of the bundle pack strategy to the strategy given to Initialize, and turns
 * game context updates into its own static event. Initialize has to run before any forwarded
 * member is read, because the strategy field starts unset. Whether a pack is offered at all comes
 * straight from the BundlePacksInfo model, not from the strategy.
 */
using System;
using System.Collections.Generic;
using Belsavel.BundlePacks.UI;
using Belsavel.Core.GameContext;
using Belsavel.CurrencyShop;

namespace Belsavel.BundlePacks
{
	/// <summary>
	/// The bundle pack on offer, as the game's strategy presents it. OnBundlePacksUpdated is raised
	/// whenever the game context brings new bundle pack data.
	/// </summary>
	public class BundlePacksManager : Singleton<BundlePacksManager>, IBundlePackStrategy
	{
		private const string kBundlePacksInfoGCModelKey = "BundlePacksInfo";

		public static event Action OnBundlePacksUpdated = delegate { };

		private IBundlePackStrategy _strategy;

		/// <summary>
		/// A second call only replaces the strategy.
		/// </summary>
		public void Initialize(IBundlePackStrategy strategy)
		{
			_strategy = strategy;
			// Removing the handler before adding it leaves a single subscription, so calling
			// Initialize again never raises the event twice for one update.
			GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
			GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
		}

		protected override void OnDestroy()
		{
			// The context event is static, so without this it would keep calling the handler of a
			// destroyed singleton.
			GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
			base.OnDestroy();
		}

		/// <summary>
		/// A pack is offered while the user has one with time left.
		/// </summary>
		public bool ShouldShowBundlePack()
		{
			// All three tests must pass. TimeLeft is clamped at zero, so an offer that has expired
			// reads 0 and fails the last one.
			return BundlePacksInfo.Instance.HasData() && BundlePacksInfo.Instance.Content.Count > 0 && BundlePacksInfo.Instance.TimeLeft > 0;
		}

		private void HandleGameContextUpdated(Dictionary<string, object> updatedKeys)
		{
			// Only the key's presence counts; its value is ignored.
			if (updatedKeys.ContainsKey(kBundlePacksInfoGCModelKey))
			{
				OnBundlePacksUpdated();
			}
		}

		#region IBundlePackStrategy

		/// <summary>
		/// Each member in this region reads the strategy field set by Initialize.
		/// </summary>
		public string Title
		{
			get { return _strategy.Title; }
		}

		public IStoreProduct Product
		{
			get { return _strategy.Product; }
		}

		public IStoreProduct BaseProduct
		{
			get { return _strategy.BaseProduct; }
		}

		public List<IBundlePackItem> Items
		{
			get { return _strategy.Items; }
		}

		public int DisplayedDiscount
		{
			get { return _strategy.DisplayedDiscount; }
		}

		public bool ShouldShowTimer
		{
			get { return _strategy.ShouldShowTimer; }
		}

		public int TimeLeft
		{
			get { return _strategy.TimeLeft; }
		}

		public string LabelInPlaceOfTimer
		{
			get { return _strategy.LabelInPlaceOfTimer; }
		}

		public IBundlePackItemTouchResponder BundlePackItemTouchResponder
		{
			get { return _strategy.BundlePackItemTouchResponder; }
		}

		public void RequestProducts(Action<IStoreProduct, IStoreProduct> successCallback, Action errorCallback)
		{
			_strategy.RequestProducts(successCallback, errorCallback);
		}

		public string FormatTimeLeftString(int remainingSeconds)
		{
			return _strategy.FormatTimeLeftString(remainingSeconds);
		}

		#endregion
	}
}

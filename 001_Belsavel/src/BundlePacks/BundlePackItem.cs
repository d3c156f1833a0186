using Belsavel.Items;

namespace Belsavel.BundlePacks
{
	/// <summary>
	/// One item of the bundle pack on offer, read from its content entry; a featured item is shown
	/// in the larger cell. A game sets the image prefab and fallback sprite from its item data.
	/// </summary>
	public class BundlePackItem : IBundlePackItem
	{
		private const string kItemPrefabName = "BundlePackItem";
		private const string kFeaturedItemPrefabName = "BundlePackFeaturedItem";

		private BundlePackContentMessage _message;
		private bool _isFeatured;

		public BundlePackItem(BundlePackContentMessage message, bool isFeatured = false)
		{
			_message = message;
			_isFeatured = isFeatured;
		}

		public int ItemId
		{
			get { return _message.itemId; }
		}

		public string PrefabName
		{
			get { return _isFeatured ? kFeaturedItemPrefabName : kItemPrefabName; }
		}

		/// <summary>
		/// The reward shows the item's own image.
		/// </summary>
		public string RewardPrefabName
		{
			get { return ImagePrefabName; }
		}

		public string ImagePrefabName { get; protected set; }

		public string FallbackSprite { get; protected set; }

		public string QuantityLabelText
		{
			get { return "x" + _message.quantity.ToString("n0"); }
		}

		public string NameLabelText
		{
			get { return ItemFactory.LoadById<IItem>(ItemId).Name; }
		}
	}
}

/*
 * Shows a dialog explaining why an item is locked. Configure writes the item's name, 3D image,
 * optional reason image and texts, and the close button is forwarded to the configured delegate.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Game.Items;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class ItemLockedViewConfig
	{
		public ItemLockedViewDelegate viewDelegate;
		public IAppItem appItem;
	}

	public class ItemLockedView : MonoBehaviour, IConfigurable<ItemLockedViewConfig>, IViewEventSubscriber, IViewDismissSubscriber
	{
		[SerializeField] private FontController _itemNameHeader;

		[SerializeField] private FontController _itemLockedShortText;
		[SerializeField] private FontController _itemLockedLongText;
		[SerializeField] private UI3DImage _lockedItemImage;
		[SerializeField] private Image _lockedReasonImage;

		private ItemLockedViewDelegate _delegate;

		private void Awake()
		{
			this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
		}

		private void OnDestroy()
		{
			GetComponent<ViewShowHideHelper>().Unsubscribe(this);
		}

		public void Configure(ItemLockedViewConfig config)
		{
			_delegate = config.viewDelegate;

			IAppItem appItem = config.appItem;
			_itemNameHeader.text = appItem.Item.Name;
			// The 3D image set up here is released in OnViewDismiss, so each showing has one Setup
			// and one Cleanup.
			_lockedItemImage.Setup(appItem.UIImagePrefabName, appItem.CellBoardItem.Thumbnail);

			string lockedReasonImagePath = appItem.ItemLockedImagePath;
			// A null or empty path hides the reason image instead of trying to load it.
			bool lockedReasonImageFound = !string.IsNullOrEmpty(lockedReasonImagePath);
			_lockedReasonImage.gameObject.SetActive(lockedReasonImageFound);
			if (lockedReasonImageFound)
			{
				_lockedReasonImage.AsyncLoadSprite(lockedReasonImagePath);
			}

			_itemLockedShortText.text = appItem.ItemLockedShortText;
			// The long text label shows the item's flavor text.
			_itemLockedLongText.text = appItem.FlavorText;
		}

		// called by the Dialog object after the "Hide" animation is complete
		public void OnViewDismiss(GameObject view)
		{
			_lockedItemImage.Cleanup();
		}

		public void OnClosePressed()
		{
			// Requires Configure to have stored the delegate first.
			_delegate.CloseDialog();
		}
	}
}

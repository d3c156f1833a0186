/*
 * Fills a repair order set info panel from its delegate inside Configure: the name, the unlock and
 * doober texts and three images. It then shows either the locked container or, when allowed, the
 * confirm button. The button handlers forward to the delegate, and Configure must run before any
 * button is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class RepairOrderSetInfoView : MonoBehaviour, IConfigurable<IRepairOrderSetInfoViewDelegate>
	{
		[SerializeField]
		FontController _dooberCollectionLabel;
		[SerializeField]
		FontController _unlockLabel;
		[SerializeField]
		FontController _nameLabel;
		[SerializeField]
		Image _tutorialImage;
		[SerializeField]
		Image _dooberImage;
		[SerializeField]
		UI3DImage _itemImage;
		[SerializeField]
		GameObject _lockedContainer;
		[SerializeField]
		GameObject _confirmButtonContainer;

		IRepairOrderSetInfoViewDelegate _delegate;

		public void Configure (IRepairOrderSetInfoViewDelegate config)
		{
			_delegate = config;
			_nameLabel.text = _delegate.ItemName;

			// The panel is locked when the level requirement or the expansion is missing. The
			// level message wins when both are missing, and the unlock label is left as it was
			// when neither is.
			var isLocked = !config.ReachedLevelRequirement || !config.HasExpansion;
			if (!config.ReachedLevelRequirement)
			{
				var appStrings = GameContextModel<Core.GameContext.AppStringsMessage, AppStrings>.Instance;
				_unlockLabel.text = string.Format (appStrings.StringForKey ("REPAIR_ORDER_SET:UNLOCKS_AT"), _delegate.UnlockLevel);
			}
			else if (!config.HasExpansion)
			{
				var appStrings = GameContextModel<Core.GameContext.AppStringsMessage, AppStrings>.Instance;
				_unlockLabel.text = string.Format (appStrings.StringForKey ("REPAIR_ORDER_SET:EXPAND_TO_UNLOCK"));
			}

			var strings = GameContextModel<Core.GameContext.AppStringsMessage, AppStrings>.Instance;
			// StringForKey puts the plural name into the text's format slot.
			var dooberText = string.Format (strings.StringForKey ("REPAIR_ORDER_SET_TUTORIAL:TEXT_1", _delegate.DooberNamePlural));
			_dooberCollectionLabel.text = dooberText;

			_lockedContainer.SetActive (isLocked);
			// Confirm shows only when unlocked and allowed by the delegate, so the two containers
			// are never visible together.
			_confirmButtonContainer.SetActive (!isLocked && _delegate.CanShowConfirmationButton);

			_dooberImage.AsyncLoadSprite (_delegate.DooberImagePath, null, true, true);
			_tutorialImage.AsyncLoadSprite (_delegate.TutorialImagePath, null, true, true);
			_itemImage.Setup (_delegate.ItemPrefabName, _delegate.ItemImagePath, true);
		}

		public void Cleanup ()
		{
			// Releases the 3D item image set up at the end of Configure.
			_itemImage.Cleanup ();
		}

		public void OnConfirmButtonPressed ()
		{
			_delegate.OnConfirmButtonPressed ();
		}

		public void OnCloseButtonPressed ()
		{
			_delegate.Dismiss ();
		}
	}
}

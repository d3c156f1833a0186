/*
 * Draws one needed-part row from a plain config: the item image, the completed mark, the get-more
 * and craft views, the locked or normal container, optional time and ingredient backgrounds, and
 * an amount label. Its tap handlers forward to the controller given in the config.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Game
{
	public class PartsNeededItemViewConfig
	{
		public bool isLocked;
		public bool needsParts;
		public bool needMore;
		public bool needCraft;
		public bool showAmountOwned;

		public int amountNeeded;
		public int amountOwned;

		public int minLevel;
		public bool hasIngredientsToCraft;

		public string imageName;
		public string timeNeededString;

		public PartsNeededItemViewController controller;

	}
	public class PartsNeededItemView : MonoBehaviour, IConfigurable<PartsNeededItemViewConfig>
	{
		[SerializeField] private Image _itemImage;

		[SerializeField] private FontController _quantityLabel;
		[SerializeField] private FontController _lockedLabel;

		[SerializeField] private RectTransform _completedImage;
		[SerializeField] private GameObject _getMoreView;
		[SerializeField] private GameObject _craftView;

		[SerializeField] private RectTransform _lockedContainer;
		[SerializeField] private RectTransform _normalContainer;

		[SerializeField] private FontController _timeLabel;
		[SerializeField] private GameObject _hasIngredientBackground;
		[SerializeField] private GameObject _needsIngredientBackground;
		[SerializeField] private GameObject _timeContainer;

		private PartsNeededItemViewController _controller;

		public void Configure(PartsNeededItemViewConfig config)
		{
			_controller = config.controller;
			_itemImage.AsyncLoadSprite(config.imageName);
			// The completed mark shows when the row needs no parts, and the locked and normal
			// containers are always set opposite to each other.
			_completedImage.gameObject.SetActive(!config.needsParts);
			_getMoreView.SetActive(config.needMore);
			_craftView.SetActive(config.needCraft);
			_lockedContainer.gameObject.SetActive(config.isLocked);
			_normalContainer.gameObject.SetActive(!config.isLocked);
			// The background and time fields are null-checked, so prefabs without them can still
			// use this view.
			if (_hasIngredientBackground != null)
			{
				_hasIngredientBackground.SetActive(config.hasIngredientsToCraft);
			}
			if (_needsIngredientBackground != null)
			{
				_needsIngredientBackground.SetActive(!config.hasIngredientsToCraft);
			}
			// The time container is shown only while the row has a time.
			if (_timeContainer != null)
			{
				_timeContainer.SetActive(!string.IsNullOrEmpty(config.timeNeededString));
			}
			if (_timeLabel != null)
			{
				_timeLabel.text = config.timeNeededString;
			}
			if (config.showAmountOwned)
			{
                // With owned amounts shown, the label reads owned/needed, so 3 owned of 1500
                // needed gives 3/1,500 under an English culture; otherwise it shows only the
                // needed amount.
                _quantityLabel.text = string.Format("{0}/{1}", config.amountOwned.ToString("n0"), config.amountNeeded.ToString("n0"));
			}
			else
			{
				_quantityLabel.text = config.amountNeeded.ToString("n0");
			}
			if (config.isLocked)
			{
                // The level text is written only for locked rows; an unlocked row leaves this
                // label as it was, inside its hidden container.
                _lockedLabel.text = "Level " + config.minLevel.ToString("n0");
			}
		}

		public RectTransform InfoButtonView
        {
			// The as cast yields null if the image's transform is not a RectTransform.
			get { return _itemImage.gameObject.transform as RectTransform; }
        }

		public void GetMoreTapped()
		{
			// A tap before Configure, or with a null controller in the config, does nothing.
			if (_controller != null)
			{
				_controller.GetMoreTapped();
			}
		}

		public void CraftTapped()
		{
			if (_controller != null)
			{
				_controller.CraftTapped();
			}
		}

		public void InfoTapped()
		{
			if (_controller != null)
			{
				_controller.InfoTapped();
			}
		}
	}
}

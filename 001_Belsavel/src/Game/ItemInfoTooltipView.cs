/*
 * Fills an item tooltip from its controller each time the view begins to show. OnViewShowBegin
 * hides every optional section, shows the name header, and then turns on at most one item-kind
 * section, chosen by a fixed priority of config flags. It adds the locked section last when the
 * item is locked. Each Display method reads the controller's properties at that moment. Configure
 * must run before the view shows, because the show handler reads both the config and the
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Items;
using Belsavel.Game.Items;
using Belsavel.Market;
namespace Belsavel.Game
{
	public class ItemInfoTooltipView : MonoBehaviour, IConfigurable<ItemInfoTooltipViewConfig>, IViewEventSubscriber, IViewShowBeginSubscriber
	{
		/// <summary>
		/// Holds the plain name label; business and industry items hide it and show the industry
		/// name header instead.
		/// </summary>
		[SerializeField] private RectTransform _nameHolder;
		[SerializeField] private FontController _nameLabel;
		[SerializeField] private FontController _flavorLabel;

		[SerializeField] private RectTransform _houseHolder;
		[SerializeField] private FontController _housePopulationCountLabel;

		[SerializeField] private RectTransform _businessHolder;
		[SerializeField] private FontController _businessIndustryLabel;
		[SerializeField] private RectTransform _businessIndustryHolder;
		[SerializeField] private Image _businessIndustryImage;

		[SerializeField] private RectTransform _businessMasteryHolder;
		[SerializeField] private FontController _businessMasteryCountLabel;

		[SerializeField] private FontController _businessDailyRevenueLabel;

		[SerializeField] private RectTransform _businessOwnedHolder;
		[SerializeField] private FontController _businessOwnedCountLabel;

		[SerializeField] private RectTransform _industryNameHolder;
		[SerializeField] private RectTransform _industryHolder;
		[SerializeField] private RectTransform _industryOwnedHolder;
		[SerializeField] private Image _industryHeaderImage;
		[SerializeField] private FontController _industryNameLabel;
		[SerializeField] private FontController _industryOwnedCountLabel;

		[SerializeField] private RectTransform _civicHolder;
		[SerializeField] private RectTransform _civicPopulationHolder;
		[SerializeField] private FontController _civicPopulationCountLabel;
		[SerializeField] private RectTransform _civicMasteryHolder;
		[SerializeField] private FontController _civicMasteryCountLabel;

		[SerializeField] private RectTransform _houseContainerHolder;
		[SerializeField] private RectTransform _houseContainerPopulationHolder;
		[SerializeField] private FontController _houseContainerPopulationCountLabel;
		[SerializeField] private RectTransform _houseContainerPopulationBonusHolder;
		[SerializeField] private FontController _houseContainerPopulationBonusLabel;
		[SerializeField] private FontController _houseContainerSlotsLabel;
		[SerializeField] private FontController _houseContainerMaxSlotsLabel;

		[SerializeField] private RectTransform _businessContainerHolder;
		[SerializeField] private FontController _businessContainerSlotsLabel;
		[SerializeField] private FontController _businessContainerMaxSlotsLabel;
		[SerializeField] private RectTransform _businessContainerIncomeCountHolder;
		[SerializeField] private FontController _businessContainerIncomeCountLabel;
		[SerializeField] private RectTransform _businessContainerIncomeBonusHolder;
		[SerializeField] private FontController _businessContainerIncomeBonusLabel;

		[SerializeField] private RectTransform _lockedHolder;
		[SerializeField] private FontController _lockedReasonLabel;
		[SerializeField] private Image _lockedReasonImage;

		/// <summary>
		/// Both fields are set only by Configure and are read by every Display method.
		/// </summary>
		private ItemInfoTooltipViewController _controller;
		private ItemInfoTooltipViewConfig _config;

		private void Awake()
		{
			// GetOrAddComponent makes sure the helper exists, which OnDestroy relies on when it
			// looks the helper up with plain GetComponent to unsubscribe.
			this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
		}

		private void OnDestroy()
		{
			GetComponent<ViewShowHideHelper>().Unsubscribe(this);
		}

		/// <summary>
		/// Only stores the config and its controller for the next show; nothing is drawn here,
		/// because the sections are built in OnViewShowBegin.
		/// </summary>
		public void Configure(ItemInfoTooltipViewConfig config)
		{
			_controller = config.controller;
			_config = config;
		}

		// called by the ViewShowHideHelper
		public void OnViewShowBegin(GameObject view)
		{
			// Resetting first keeps a reused tooltip from showing sections left over from an
			// earlier item; the name header is turned back on by DisplayDefaultViews rather than
			// here.
			ResetState();
			DisplayDefaultViews();
			// Only the first matching flag wins. Container flags are checked before house, civic,
			// landmark, business and industry, so an item that is both a house and a house
			// container gets the container section. With no flag set, only the name and flavor
			// text remain, plus the locked section if the item is locked.
			if (_config.isHouseContainer)
			{
				DisplayHouseContainerViews();
			}
			else if (_config.isBusinessContainer)
			{
				DisplayBusinessContainerViews();
			}
			else if (_config.isHouse)
			{
				DisplayHouseViews();
			}
			else if (_config.isCivicBuilding)
			{
				DisplayCivicViews();
			}
			else if (_config.isLandmark)
			{
				DisplayLandmarkViews();
			}
			else if (_config.isBusiness)
			{
				DisplayBusinessViews();
			}
			else if (_config.isIndustry)
			{
				DisplayIndustryViews();
			}
			// The locked section sits outside the chain above and is added on top of whichever
			// kind section was shown.
			if (_config.isLocked)
			{
				DisplayLockedViews();
			}
		}

		/// <summary>
		/// Hides the top-level sections only; inner rows such as mastery, owned or population rows
		/// are set on or off by the Display method that owns them, so they need no reset here.
		/// </summary>
		private void ResetState()
		{
			_houseHolder.gameObject.SetActive(false);
			_businessIndustryHolder.gameObject.SetActive(false);
			_businessHolder.gameObject.SetActive(false);
			_industryHolder.gameObject.SetActive(false);
			_industryNameHolder.gameObject.SetActive(false);
			_civicHolder.gameObject.SetActive(false);
			_houseContainerHolder.gameObject.SetActive(false);
			_businessContainerHolder.gameObject.SetActive(false);
			_lockedHolder.gameObject.SetActive(false);
		}

		/// <summary>
		/// Must run before the kind-specific methods, because DisplayIndustryName hides the name
		/// holder that this turns on.
		/// </summary>
		private void DisplayDefaultViews()
		{
			_nameHolder.gameObject.SetActive(true);
			_nameLabel.text = _controller.ItemName;
			_flavorLabel.text = _controller.FlavorText;
		}

		private void DisplayHouseViews()
		{
			_houseHolder.gameObject.SetActive(true);
			// n0 adds group separators and drops decimals in the current culture, so a population
			// of 1234 shows as +1,234 under an English culture.
			_housePopulationCountLabel.text = "+" + _controller.PopulationCount.ToString("n0");
		}

		/// <summary>
		/// Swaps in the industry header, then shows the business block with its industry label and
		/// image, daily revenue, and the optional mastery and owned rows.
		/// </summary>
		private void DisplayBusinessViews()
		{
			DisplayIndustryName();
			_businessHolder.gameObject.SetActive(true);
			_businessIndustryHolder.gameObject.SetActive(true);
			_businessIndustryLabel.text = _controller.IndustryName;
			_businessIndustryImage.AsyncLoadSprite(_controller.IndustryImage);

			// BusinessRevenue is tiles times revenue per tile, so a 4-tile item at 5 per tile
			// gives 20, which is formatted and placed into the shared format string.
			_businessDailyRevenueLabel.text = string.Format(AppSharedStrings.BusinessDailyRevenue, _controller.BusinessRevenue.ToString("n0"));

			// A row whose count is zero or negative is hidden rather than showing +0; its label is
			// written only when the row is visible.
			bool showMastery = _controller.BusinessMastery > 0;
			_businessMasteryHolder.gameObject.SetActive(showMastery);
			if (showMastery)
			{
				_businessMasteryCountLabel.text = "+" + _controller.BusinessMastery.ToString("n0");
			}

			bool showOwned = _controller.OwnedCount > 0;
			_businessOwnedHolder.gameObject.SetActive(showOwned);
			if (showOwned)
			{
				_businessOwnedCountLabel.text = _controller.OwnedCount.ToString("n0");
			}
		}

		/// <summary>
		/// Industry items get the industry header and an owned-count row, but none of the business
		/// revenue or mastery rows.
		/// </summary>
		private void DisplayIndustryViews()
		{
			DisplayIndustryName();
			_industryHolder.gameObject.SetActive(true);

			bool showOwned = _controller.OwnedCount > 0;
			_industryOwnedHolder.gameObject.SetActive(showOwned);
			if (showOwned)
			{
				_industryOwnedCountLabel.text = _controller.OwnedCount.ToString("n0");
			}
		}

		/// <summary>
		/// The same item name goes into a different label, under a header image chosen by the
		/// item's sub-category.
		/// </summary>
		private void DisplayIndustryName()
		{
			_nameHolder.gameObject.SetActive(false);
			_industryNameHolder.gameObject.SetActive(true);
			_industryNameLabel.text = _controller.ItemName;
			_industryHeaderImage.AsyncLoadSprite(_controller.IndustryHeaderImage);
		}

		/// <summary>
		/// Population and mastery rows are each shown only for positive values, with the same +
		/// prefix that the house section uses.
		/// </summary>
		private void DisplayCivicViews()
		{
			_civicHolder.gameObject.SetActive(true);
			bool showPopulation = _controller.PopulationCount > 0;
			_civicPopulationHolder.gameObject.SetActive(showPopulation);
			if (showPopulation)
			{
				_civicPopulationCountLabel.text = "+" + _controller.PopulationCount.ToString("n0");
			}

			bool showMastery = _controller.MasteryBonus > 0;
			_civicMasteryHolder.gameObject.SetActive(showMastery);
			if (showMastery)
			{
				_civicMasteryCountLabel.text = "+" + _controller.MasteryBonus.ToString("n0");
			}
		}

		/// <summary>
		/// Landmarks reuse the civic section and its rows, filled from the same population and
		/// mastery values as civic buildings.
		/// </summary>
		private void DisplayLandmarkViews()
		{
			_civicHolder.gameObject.SetActive(true);
			bool showPopulation = _controller.PopulationCount > 0;
			_civicPopulationHolder.gameObject.SetActive(showPopulation);
			if (showPopulation)
			{
				_civicPopulationCountLabel.text = "+" + _controller.PopulationCount.ToString("n0");
			}

			bool showMastery = _controller.MasteryBonus > 0;
			_civicMasteryHolder.gameObject.SetActive(showMastery);
			if (showMastery)
			{
				_civicMasteryCountLabel.text = "+" + _controller.MasteryBonus.ToString("n0");
			}
		}

		/// <summary>
		/// Unlike the house section, the container counts have no + prefix. The capacity labels are
		/// always written, with the starting and total slot counts placed into the shared capacity
		/// format strings.
		/// </summary>
		private void DisplayHouseContainerViews()
		{
			_houseContainerHolder.gameObject.SetActive(true);
			bool showPopulation = _controller.PopulationCount > 0;
			_houseContainerPopulationHolder.gameObject.SetActive(showPopulation);
			if (showPopulation)
			{
				_houseContainerPopulationCountLabel.text = _controller.PopulationCount.ToString("n0");
			}
			bool showPopulationBonus = _controller.PopulationBonus > 0;
			_houseContainerPopulationBonusHolder.gameObject.SetActive(showPopulationBonus);
			if (showPopulationBonus)
			{
				_houseContainerPopulationBonusLabel.text = _controller.PopulationBonus.ToString("n0");
			}
			_houseContainerSlotsLabel.text = string.Format(AppSharedStrings.ContainerCapacity, _controller.ContainerStartingSlots);
			_houseContainerMaxSlotsLabel.text = string.Format(AppSharedStrings.ContainerMaxCapacity, _controller.ContainerTotalSlots);
		}

		/// <summary>
		/// Follows the house container layout with income in place of population; IncomeCount uses
		/// the same tiles-times-revenue-per-tile product as BusinessRevenue.
		/// </summary>
		private void DisplayBusinessContainerViews()
		{
			_businessContainerHolder.gameObject.SetActive(true);
			bool showIncomeCount = _controller.IncomeCount > 0;
			_businessContainerIncomeCountHolder.gameObject.SetActive(showIncomeCount);
			if (showIncomeCount)
			{
				_businessContainerIncomeCountLabel.text = _controller.IncomeCount.ToString("n0");
			}
			bool showIncomeBonus = _controller.IncomeBonus > 0;
			_businessContainerIncomeBonusHolder.gameObject.SetActive(showIncomeBonus);
			if (showIncomeBonus)
			{
				_businessContainerIncomeBonusLabel.text = _controller.IncomeBonus.ToString("n0");
			}
			_businessContainerSlotsLabel.text = string.Format(AppSharedStrings.ContainerCapacity, _controller.ContainerStartingSlots);
			_businessContainerMaxSlotsLabel.text = string.Format(AppSharedStrings.ContainerMaxCapacity, _controller.ContainerTotalSlots);
		}

		/// <summary>
		/// The reason text and image path come from the item's locked short text and locked image
		/// path, read through the controller.
		/// </summary>
		private void DisplayLockedViews()
		{
			_lockedHolder.gameObject.SetActive(true);
			_lockedReasonLabel.text = _controller.LockedReason;
			_lockedReasonImage.AsyncLoadSprite(_controller.LockedImagePath);
		}
	}
}

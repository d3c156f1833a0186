/*
 * Loads an item by id, opens an ItemInfoTooltip view for it beside a source button, and acts as
 * the data source that the tooltip view reads. ShowView asks the main view manager to create the
 * tooltip. In the creation callback it derives the kind and locked flags from the item, configures
 * the view with them and with itself, and shows it on the parent transform in the optional
 * direction. Dismiss cancels the load request and hides a shown tooltip, while OnViewDismiss only
 * drops the event subscription. The public properties read the item or shared game data each time
 * they are called.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Items;
using Belsavel.Game.Items;
using Belsavel.Core;
using Belsavel.Market;

namespace Belsavel.Game
{
	public class ItemInfoTooltipViewController : IViewEventSubscriber, IViewDismissSubscriber
	{
		private ItemInfoTooltipView _tooltipView;
		private RectTransform _parentTransform;
		private RectTransform _sourceButtonTransform;
		private IAppItem _appItem;
		private Direction? _direction;
		/// <summary>
		/// Starts as a fresh request so that Dismiss can call Cancel even if ShowView never ran.
		/// </summary>
		private ViewLoadRequest _viewLoadRequest = new ViewLoadRequest();

		public ItemInfoTooltipViewController(RectTransform parentTransform, RectTransform sourceButton, int itemId, Direction? direction)
		{
			_parentTransform = parentTransform;
			_sourceButtonTransform = sourceButton;
			_appItem = ItemFactory.LoadById<IAppItem>(itemId);
			_direction = direction;
		}

		public static void Present(ItemInfoTooltipViewController controller)
		{
			controller.ShowView();
		}

		private void ShowView()
		{
			_viewLoadRequest = ViewManagerRegistry.MainViewManager.Create<Tooltip>("ItemInfoTooltip",
				(tooltip) =>
				{
					// The view is stored only when creation finishes, so IsShowing stays false
					// until this callback runs and becomes false again after Dismiss.
					_tooltipView = tooltip.GetComponent<ItemInfoTooltipView>();
					var config = new ItemInfoTooltipViewConfig();
					config.controller = this;
					config.isBusiness = _appItem.IsBusiness;
					config.isIndustry = _appItem.IsIndustry;
					config.isHouse = _appItem.IsHouse;
					config.isCivicBuilding = _appItem.IsCivicBuilding;
					config.isLandmark = _appItem.IsLandmark;
					config.isHouseContainer = _appItem.IsHouseContainer;
					config.isBusinessContainer = _appItem.IsBusinessContainer;
					config.isLocked = !_appItem.IsUnlocked;
					_tooltipView.Configure(config);
					tooltip.SubscribeToViewEvents(this);
					tooltip.AddIgnoreTouchArea(_sourceButtonTransform);
					tooltip.ShowOnView(_parentTransform, _direction);
				});
		}

		public bool IsShowing()
		{
			return _tooltipView != null;
		}

		public void Dismiss()
		{
			_viewLoadRequest.Cancel();
			if (_tooltipView != null)
			{
				_tooltipView.GetComponent<Tooltip>().Hide();
				_tooltipView = null;
			}
		}

		public void OnViewDismiss(GameObject view)
		{
			view.GetComponent<Tooltip>().UnsubscribeToViewEvents(this);
		}

		public string ItemName
		{
			get { return _appItem.Item.Name; }
		}

		public string FlavorText
		{
			get { return _appItem.FlavorText; }
		}

		public int PopulationCount
		{
			get { return _appItem.Population; }
		}

		public int PopulationBonus
		{
			get { return 0; }
		}

		public string IndustryName
		{
			get
			{
				if (_appItem.IsBusiness)
				{
					// For a business, the name comes from the category slot that holds the item; a
					// business with no slot, or any other kind of item, yields an empty string.
					AppCategorySlotMessage categorySlot = GameContextModel<CategorySlotDictionaryMessage, AppCategorySlotList>.Instance.GetCategorySlotForItemId(_appItem.ItemId);
					if (categorySlot != null)
					{
						return categorySlot.BaseCategorySlot.name;
					}
				}
				return string.Empty;
			}
		}

		public string IndustryImage
		{
			get
			{
				if (!_appItem.IsBusiness)
				{
					return string.Empty;
				}
				// The image is the thumbnail of the permit item for the business's sub-category;
				// other kinds of item get an empty path above.
				IAppItem permitItem = Singleton<PermitManager>.Instance.GetPermitItemForSubCategory(_appItem.SubCategory);
				return permitItem.CellBoardItem.Thumbnail;
			}
		}

		public string IndustryHeaderImage
		{
			// Appends the sub-category's string form to a fixed prefix, so a sub-category that
			// prints as Bakery gives Art/Headers/header_industry_Bakery.
			get { return "Art/Headers/header_industry_" + _appItem.SubCategory; }
		}

		public int BusinessMastery
		{
			get
			{
				// Adds the schedule's maximum mastery stars to the item's own bonus stars; for
				// example, 5 + 2 gives 7.
				return MasteryStarUtils.GetMaxMasteryStarsFromMasteryStarsSchedule() + _appItem.BonusMasteryStars;
			}
		}

		public int BusinessRevenue
		{
			get
			{
				// Multiplies the shared revenue per tile by the item's tile count; 5 per tile on a
				// 4-tile item gives 20.
				int revenuePerTile = GameContextModel<AppConstantsMessage, AppConstants>.Instance.RevenuePerTile;
				int tileCount = _appItem.CellBoardItem.TileCount;
				return revenuePerTile * tileCount;
			}
		}

		public int MasteryBonus
		{
			get { return _appItem.BonusMasteryStars; }
		}

		public int OwnedCount
		{
			get { return 0; }
		}

		public int ContainerStartingSlots
		{
			get { return _appItem.InitialUnlockedContainerSlots; }
		}

		public int ContainerTotalSlots
		{
			get { return _appItem.TotalContainerSlots; }
		}

		public int IncomeCount
		{
			get
			{
				return GameContextModel<AppConstantsMessage, AppConstants>.Instance.RevenuePerTile * _appItem.CellBoardItem.TileCount;
			}
		}

		public int IncomeBonus
		{
			get { return 0; }
		}

		public string LockedReason
		{
			get { return _appItem.ItemLockedShortText; }
		}

		public string LockedImagePath
		{
			get { return _appItem.ItemLockedImagePath; }
		}
	}
}

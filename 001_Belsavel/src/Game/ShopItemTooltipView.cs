/*
 * ShopItemTooltipViewController loads an item by id, creates the tooltip prefab, and configures it
 * with the item's type flags and with itself as data source. It then shows the tooltip on a parent
 * transform in a given direction. ShopItemTooltipView reads every displayed value from the
 * controller's properties only when its show begins, so Configure must come before showing. Each
 * show first hides the optional sections and fills in the name and flavor text. It then opens at
 * most one type-specific section, chosen in a fixed priority order, and opens the world-event
 * section on its own test. Dismiss cancels a pending load and hides an open tooltip.
 */
using UnityEngine;
using UnityEngine.UI;

using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.UI;
using Belsavel.Items;
using Belsavel.Game.Items;
using Belsavel.Game.WorldEvent;
using static Belsavel.UI.ViewManagerRegistry;

using AppStrings = Belsavel.Core.AppStrings;

namespace Belsavel.Game
{
    /// <summary>
    /// Holds the item's type flags and the controller that supplies values. The view reads these
    /// fields only when it begins showing, not when Configure is called.
    /// </summary>
    public class ShopItemTooltipViewConfig {
        public ShopItemTooltipViewController controller;
        public bool isBusiness;
        public bool isIndustry;
        public bool isHouse;
        public bool isCivicBuilding;
        public bool isLandmark;
        public bool isHouseContainer;
        public bool isBusinessContainer;
        public bool isInWorldEvent;
    }

    public class ShopItemTooltipView : MonoBehaviour, IConfigurable<ShopItemTooltipViewConfig>, IViewEventSubscriber, IViewShowBeginSubscriber {
        [SerializeField]
        private RectTransform _nameHolder;
        [SerializeField]
        private FontController _nameLabel;

        [SerializeField]
        private FontController _flavorLabel;

        [SerializeField]
        private RectTransform _businessHolder;
        [SerializeField]
        private FontController _businessDailyRevenueLabel;
        [SerializeField]
        private RectTransform _businessOwnedHolder;
        [SerializeField]
        private FontController _businessOwnedCountLabel;

        [SerializeField]
        private RectTransform _industryNameHolder;

        [SerializeField]
        private RectTransform _industryHolder;
        [SerializeField]
        private RectTransform _industryOwnedHolder;
        [SerializeField]
        private Image _industryHeaderImage;
        [SerializeField]
        private FontController _industryNameLabel;
        [SerializeField]
        private FontController _industryOwnedCountLabel;

        [SerializeField]
        private RectTransform _civicHolder;
        [SerializeField]
        private RectTransform _civicMasteryHolder;
        [SerializeField]
        private FontController _civicMasteryCountLabel;

        [SerializeField]
        private RectTransform _houseContainerHolder;
        [SerializeField]
        private RectTransform _houseContainerPopulationBonusHolder;
        [SerializeField]
        private FontController _houseContainerPopulationBonusLabel;
        [SerializeField]
        private FontController _houseContainerSlotsLabel;
        [SerializeField]
        private FontController _houseContainerMaxSlotsLabel;

        [SerializeField]
        private RectTransform _businessContainerHolder;
        [SerializeField]
        private RectTransform _businessContainerIncomeBonusHolder;
        [SerializeField]
        private FontController _businessContainerIncomeBonusLabel;
        [SerializeField]
        private FontController _businessContainerSlotsLabel;
        [SerializeField]
        private FontController _businessContainerMaxSlotsLabel;

        [SerializeField]
        private FontController _masteryStarsLabel;

        [SerializeField]
        private GameObject _mysteryCrateContainer;
        [SerializeField]
        private FontController _mysteryCrateCountLabel;

        [SerializeField]
        private FontController _dailyRevenueLabel;

        [SerializeField]
        private GameObject _worldEventContainer;
        [SerializeField]
        private FontController _worldEventLabel;
        [SerializeField]
        private Image _worldEventItemImage;

        private ShopItemTooltipViewController _controller;
        private ShopItemTooltipViewConfig _config;

        void Awake()
        {
            // Subscribing in Awake lets OnViewShowBegin receive show events from the first show
            // on. OnDestroy unsubscribes from the same helper.
            this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
        }

        void OnDestroy()
        {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        public void Configure(ShopItemTooltipViewConfig config)
        {
            this._controller = config.controller;
            this._config = config;
        }

        /// <summary>
        /// Dereferences _config and _controller, so Configure must have run before the tooltip is
        /// shown.
        /// </summary>
        public void OnViewShowBegin(GameObject view) {
            // The same instance can be shown again for a different item, so sections left on from
            // the previous show are hidden first.
            ResetState();

            DisplayDefaultViews();
            // Priority chain: house container, business container, civic, landmark, business,
            // industry. An item flagged as both business container and business shows only the
            // container section. An item matching none of these gets only the name and flavor
            // text.
            if (_config.isHouseContainer) {
                DisplayHouseContainerViews();
            } else if (_config.isBusinessContainer) {
                DisplayBusinessContainerViews();
            } else if (_config.isCivicBuilding) {
                DisplayCivicViews();
            } else if (_config.isLandmark) {
                DisplayLandmarkViews();
            } else if (_config.isBusiness) {
                DisplayBusinessViews();
            } else if (_config.isIndustry) {
                DisplayIndustryViews();
            }

            // Checked outside the chain, so the world-event section can appear together with any
            // type section.
            if (_config.isInWorldEvent) {
                DisplayWorldEventViews();
            }
        }

        /// <summary>
        /// The name holder and the owned and mastery sub-rows are not reset here.
        /// DisplayDefaultViews turns the name back on every time, and each section sets its own
        /// sub-rows on or off explicitly.
        /// </summary>
        private void ResetState() {
            _businessHolder.gameObject.SetActive(false);
            _industryHolder.gameObject.SetActive(false);
            _industryNameHolder.gameObject.SetActive(false);
            _civicHolder.gameObject.SetActive(false);
            _houseContainerHolder.gameObject.SetActive(false);
            _businessContainerHolder.gameObject.SetActive(false);
            _mysteryCrateContainer.SetActive(false);
            _worldEventContainer.SetActive(false);
        }

        private void DisplayDefaultViews()
        {
			_nameHolder.gameObject.SetActive(true);
			_nameLabel.text = _controller.ItemName;
			_flavorLabel.text = _controller.FlavorText;
        }

        private void DisplayBusinessViews()
        {
            // Business items also use the industry-style header, which hides the plain name holder
            // that DisplayDefaultViews turned on.
            DisplayIndustryName();
			_businessHolder.gameObject.SetActive(true);
			// "n0" formats with group separators and no decimals, so 1234567 becomes "1,234,567"
			// under an English culture.
			_businessDailyRevenueLabel.text = string.Format(AppSharedStrings.BusinessDailyRevenue, _controller.BusinessRevenue.ToString("n0"));

			var ownedCount = _controller.OwnedCount;
			var hasOwned = ownedCount > 0;
			_businessOwnedHolder.gameObject.SetActive(hasOwned);
			if (hasOwned)
			{
				_businessOwnedCountLabel.text = ownedCount.ToString("n0");
			}

            int maxMasteryStar = _controller.TotalMaxMasteryStar;
            // Counts of 0 or 1 use the singular string; 2 or more use the plural string.
            string masteryCharLabelKey = maxMasteryStar <= 1 ? AppSharedStrings.ShopItemTooltipMasteryCount : AppSharedStrings.ShopItemTooltipMasteryCountPlural;
            _masteryStarsLabel.text = string.Format(masteryCharLabelKey, maxMasteryStar);

			int mysteryCrateCount = _controller.MysteryCrateCount;
			// The reset hid this container, so it stays hidden when the count is 0.
			if (mysteryCrateCount > 0)
			{
				_mysteryCrateContainer.SetActive(true);
				string mysteryCrateLabelKey = mysteryCrateCount <= 1 ? AppSharedStrings.ShopItemTooltipMysteryCrateCount : AppSharedStrings.ShopItemTooltipMysteryCrateCountPlural;
				_mysteryCrateCountLabel.text = string.Format(mysteryCrateLabelKey, mysteryCrateCount);
			}

            // Passes the raw int, so this label's number format comes from the string's own
            // placeholder rather than "n0".
            _dailyRevenueLabel.text = string.Format(AppSharedStrings.ShopItemTooltipDailyRevenue, _controller.BusinessRevenue);
        }

        private void DisplayIndustryViews()
        {
            DisplayIndustryName();
			_industryHolder.gameObject.SetActive(true);

			var ownedCount = _controller.OwnedCount;
			var hasOwned = ownedCount > 0;
			_industryOwnedHolder.gameObject.SetActive(hasOwned);
			if (hasOwned)
			{
				_industryOwnedCountLabel.text = ownedCount.ToString("n0");
			}
        }

        private void DisplayIndustryName()
        {
			_nameHolder.gameObject.SetActive(false);
			_industryNameHolder.gameObject.SetActive(true);
			_industryNameLabel.text = _controller.ItemName;

			// The sprite loads asynchronously from a path the controller builds from the item's
			// subcategory.
			_industryHeaderImage.AsyncLoadSprite(_controller.IndustryHeaderImage);
        }

        private void DisplayCivicViews() {
            _civicHolder.gameObject.SetActive(true);
            var hasMastery = _controller.MasteryBonus > 0;
            _civicMasteryHolder.gameObject.SetActive(hasMastery);
            if (hasMastery) {
                // Shown with a leading plus sign, so a bonus of 3 displays as "+3".
                _civicMasteryCountLabel.text = "+" + _controller.MasteryBonus.ToString("n0");
            }
        }

        private void DisplayLandmarkViews() {
            _civicHolder.gameObject.SetActive(true);
            var hasMastery = _controller.MasteryBonus > 0;
            _civicMasteryHolder.gameObject.SetActive(hasMastery);
            if (hasMastery) {
                // Whether the row shows and its value both come from MasteryBonus, as in the
                // civic view.
                _civicMasteryCountLabel.text = "+" + _controller.MasteryBonus.ToString("n0");
            }
        }

        private void DisplayHouseContainerViews() {
            _houseContainerHolder.gameObject.SetActive(true);
            // The bonus row appears only for a positive value. The slot labels are always filled
            // in.
            var hasPopBonus = _controller.PopulationBonus > 0;
            _houseContainerPopulationBonusHolder.gameObject.SetActive(hasPopBonus);
            if (hasPopBonus) {
                _houseContainerPopulationBonusLabel.text = _controller.PopulationBonus.ToString("n0");
            }
            // Starting slots and total slots go into separate strings, for example 2 and 6.
            _houseContainerSlotsLabel.text = string.Format(AppSharedStrings.ContainerCapacity, _controller.ContainerStartingSlots);
            _houseContainerMaxSlotsLabel.text = string.Format(AppSharedStrings.ContainerMaxCapacity, _controller.ContainerTotalSlots);
        }

        private void DisplayBusinessContainerViews() {
            _businessContainerHolder.gameObject.SetActive(true);
            var hasIncomeBonus = _controller.IncomeBonus > 0;
            _businessContainerIncomeBonusHolder.gameObject.SetActive(hasIncomeBonus);
            if (hasIncomeBonus) {
                _businessContainerIncomeBonusLabel.text = _controller.IncomeBonus.ToString("n0");
            }
            _businessContainerSlotsLabel.text = string.Format(AppSharedStrings.ContainerCapacity, _controller.ContainerStartingSlots);
            _businessContainerMaxSlotsLabel.text = string.Format(AppSharedStrings.ContainerMaxCapacity, _controller.ContainerTotalSlots);
        }

        private void DisplayWorldEventViews() {
            _worldEventContainer.SetActive(true);
            _worldEventItemImage.AsyncLoadSprite(_controller.WorldEventItemImageName);
            // Fills a localized string with the current world event item's name.
            _worldEventLabel.text = GameContextModel<AppStringsMessage, AppStrings>.Instance.StringForKey("WORLD_EVENT:SHOP_TOOLTIP", _controller.WorldEventItemName);
        }
    }
    
    /// <summary>
    /// Owns the lifetime of a single tooltip instance and serves as the view's data source. Its
    /// properties are computed on every read from the item it loaded, from game constants, or from
    /// the world event manager.
    /// </summary>
    public class ShopItemTooltipViewController : IViewEventSubscriber, IViewDismissSubscriber {
        private ShopItemTooltipView _shopTooltip;
        private RectTransform _parentTransform;
        private RectTransform _sourceButtonTransform;
        private Direction _direction;

        private IAppItem _appItem;
        /// <summary>
        /// Starts as a fresh request, so Dismiss can call Cancel even if ShowView never ran.
        /// </summary>
        private ViewLoadRequest _viewLoadRequest = new ViewLoadRequest();

        public ShopItemTooltipViewController(RectTransform parentTransform, RectTransform sourceButton, int itemId, Direction direction)
        {
            _parentTransform = parentTransform;
            _sourceButtonTransform = sourceButton;
            // The item is loaded once here, and every item-based property reads from it.
            _appItem = ItemFactory.LoadById<IAppItem>(itemId);
            _direction = direction;
        }

        public static void Present(ShopItemTooltipViewController controller)
        {
            controller.ShowView();
        }
        
        private void ShowView() {
            // The request returned by Create replaces the initial one so that Dismiss can cancel
            // it. _shopTooltip is set only inside the callback.
            _viewLoadRequest = MainViewManager.Create<Tooltip>("ShopItemTooltip", delegate(Tooltip tooltip)	 {
                _shopTooltip = tooltip.GetComponent<ShopItemTooltipView>();
                _shopTooltip.Configure(new ShopItemTooltipViewConfig() {
                    controller                      = this,
                    isBusiness	                    = _appItem.IsBusiness,
                    isIndustry		                = _appItem.IsIndustry,
                    isHouse		                    = _appItem.IsHouse,
                    isCivicBuilding	                = _appItem.IsCivicBuilding,
                    isLandmark		                = _appItem.IsLandmark,
                    isHouseContainer		        = _appItem.IsHouseContainer,
                    isBusinessContainer		        = _appItem.IsBusinessContainer,
                    isInWorldEvent                  = IsInWorldEvent,
                });

                tooltip.SubscribeToViewEvents(this);
                // Registers the source button's rectangle as an area where the tooltip ignores
                // touches.
                tooltip.AddIgnoreTouchArea(_sourceButtonTransform);
                tooltip.ShowOnView(_parentTransform, _direction);
            });
        }

        /// <summary>
        /// True only from the creation callback until Dismiss. OnViewDismiss does not clear the
        /// reference.
        /// </summary>
        public bool IsShowing() {
            return _shopTooltip != null;
        }

        public void Dismiss() {
            // Cancelling first stops a load that is still in progress from showing the tooltip
            // after dismissal.
            _viewLoadRequest.Cancel();

            if (_shopTooltip != null) {
                _shopTooltip.GetComponent<Tooltip>().Hide();
                _shopTooltip = null;
            }
        }
        
        public void OnViewDismiss(GameObject view) {
            view.GetComponent<Tooltip>().UnsubscribeToViewEvents(this);
        }

        public string ItemName 
        {
            get
            {
	            return _appItem.Item.Name;
            }
        }

        public string FlavorText
        {
            get
            {
                return _appItem.FlavorText;
            }
        }

        public int PopulationBonus
        {
            get
            {
                return 0;
            }
        }

        public string IndustryHeaderImage
        {
            get
            {
                // The item's SubCategory is appended as-is to a fixed resource path prefix.
                return "Art/Headers/header_industry_" + _appItem.SubCategory;
            }
        }

        public int BusinessRevenue
        {
            get
            {
	            // Revenue is the per-tile constant times the item's tile count; for example, 25
	            // per tile across 4 tiles gives 100.
	            var tileRevenue = GameContextModel<AppConstantsMessage, AppConstants>.Instance.RevenuePerTile;
				var tileCount = _appItem.CellBoardItem.TileCount;
				return tileRevenue * tileCount;
            }
        }

	    public int TotalMaxMasteryStar
	    {
		    get
		    {
			    // Mastery stars earned at the schedule's maximum number of orders. The result
			    // depends on the schedule alone, not on this item.
			    return MasteryStarUtils.GetMasteryStarsForNumberOfOrdersFromMasteryStarsSchedule(MasteryStarUtils.GetMaxNumberOfOrdersFromMasteryStarsSchedule());
		    }
	    }

        public int MasteryBonus
        {
            get
            {
                return _appItem.BonusMasteryStars;
            }
        }

        public int OwnedCount
        {
            get
            {
	            return 0;
            }
        }

        public int IncomeBonus
        {
            get
            {
                return 0;
            }
        }

        public int ContainerStartingSlots
        {
            get
            {
                return _appItem.InitialUnlockedContainerSlots;
            }
        }

        public int ContainerTotalSlots
        {
            get
            {
                return _appItem.TotalContainerSlots;
            }
        }
        
        public int MysteryCrateCount
        {
            get
            {
                // The count of mystery crates tied to this item's id.
                return MysteryCrateHelper.NumMysteryCratesById(_appItem.ItemId);
            }
        }

        public string WorldEventItemImageName
        {
            get 
            {
                // Each read fetches the manager and the current event item id again, so the value
                // follows whichever event is active when the tooltip is shown.
                var eventMan = AppWorldEventManagerFactory.GetAppWorldEventManager();
                var eventItem = ItemFactory.LoadById<ICellBoardItem>(eventMan.EventItemId);
                return eventItem.Thumbnail;
            }
        }

        public string WorldEventItemName
        {
            get 
            {
                var eventMan = AppWorldEventManagerFactory.GetAppWorldEventManager();
                var eventItem = ItemFactory.LoadById<IItem>(eventMan.EventItemId);
                return eventItem.Name;
            }
        }

        private bool IsInWorldEvent
        {
            get 
            {
                // Decides the isInWorldEvent flag, which is read once when the tooltip is
                // configured.
                return AppWorldEventManagerFactory.GetAppWorldEventManager()
                                                  .IsRequiredForWorldEventLoot(GameContextModel<AppConstantsMessage, AppConstants>.Instance.ShopFeatureKey, _appItem.ItemId, false);
            }
        }
    }
}

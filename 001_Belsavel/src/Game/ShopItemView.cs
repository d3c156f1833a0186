/*
 * Renders one shop entry. Configure takes a config whose flags decide which badges, which price or
 * lock panel and which info footer to switch on, and each display step fills its labels and images
 * by asking the controller stored from that config. Every Configure first hides the optional
 * panels, so the same element can be configured again whenever its data reloads without leftover
 * panels. The 3D item image loads asynchronously: a spinner shown during setup is hidden by the
 * model-loaded event, which Awake subscribes and OnDestroy unsubscribes. Taps on the toggle and on
 * the info button are forwarded to the selection callback and to the controller.
 */
using System;

using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

using Belsavel.Core;
using Belsavel.UI;
using Belsavel.CellBoard;
using Belsavel.Currency;

namespace Belsavel.Game
{
public class ShopItemView : MonoBehaviour, IConfigurable<ShopItemViewConfig>,
    ICollectionViewElement, ISelectableElement
{
    /// <summary>
    /// Points at the 3D item image's transform, so anything positioned against this target lines up
    /// with the item picture rather than the whole cell.
    /// </summary>
    public Transform HighlightArrowTarget { get { return _itemImage.transform; } }

    /// <summary>
    /// Setting this also pushes the value into the toggle, keeping the flag and the visible toggle
    /// state together; reading returns the stored flag, not the toggle's current isOn.
    /// </summary>
    public bool Selected {
        get {
            return _selected;
        }
        set {
            _selected = value;
            _toggle.SetIsOn(_selected);
        }
    }
    private bool _selected;

    /// <summary>
    /// Invoked from OnItemSelected with this element and the toggle's new value; when it is null,
    /// nobody is notified.
    /// </summary>
    public ElementSelectionCallback OnElementSelected {
        get;
        set;
    }

    /// <summary>
    /// Position of this element in its collection; passed along with ToggleTooltip when the info
    /// button is pressed.
    /// </summary>
    public int Index {
        get;
        set;
    }

    [SerializeField] private Toggle _toggle;

    [SerializeField] private FontController _nameLabel;
    [SerializeField] private UI3DImage _itemImage;
    [SerializeField] private Image _itemBackgroundImage;
    [SerializeField] private Image _itemSelectedBackgroundImage;

    // Info View
    [SerializeField] private Button _infoButton;
    [SerializeField] private CanvasGroup _infoCanvasGroup;
    [SerializeField] private Image _infoWithLabel;
    [SerializeField] private Image _infoWithoutLabel;
    [SerializeField] private GameObject _infoWithTwoViews;

    [SerializeField] private GameObject _loadingSpinner;

    // Price Views
    [SerializeField] private GameObject _priceContainer;
    [SerializeField] private FontController _priceLabel;
    [SerializeField] private FontController _priceReadyLabel;
    [SerializeField] private FontController _priceBusinessLabel;
    [SerializeField] private Image _priceImage;
    
    // Featured Views
    [SerializeField] private GameObject _featuredContainer;
    [SerializeField] private FontController _priceFeaturedLabel;
    [SerializeField] private FontController _nameFeaturedLabel;
    
    // Storage Views
    [SerializeField] private GameObject _storageContainer;
    [SerializeField] private FontController _storageCountLabel;

    // New Views
    [SerializeField] private GameObject _newContainer;

    // World Event Views
    [SerializeField] private GameObject _worldEventContainer;
    [SerializeField] private Image _worldEventImage;
    
    // Sale Views
    [SerializeField] private GameObject _saleContainer;
    [SerializeField] private FontController _oldPriceLabel;
    [SerializeField] private Image _oldPriceImage;
    [SerializeField] private FontController _newPriceLabel;
    
    // Locked Views
    [SerializeField] private GameObject _lockedContainer;
    [SerializeField] private GameObject _lockedIcon;
    [SerializeField] private Image _lockReasonImage;
    [SerializeField] private FontController _lockReasonLabel;
    [SerializeField] private FontController _lockNameLabel;

    // Animated Views
    [SerializeField] private GameObject _animatedContainer;

    // Population Views
    [SerializeField] private GameObject _populationContainer;
    [SerializeField] private FontController _populationLabel;
    // Capacity views
    [SerializeField] private GameObject _housingCapacityContainer;
    [SerializeField] private GameObject _housingContainerPopulationContainer;
    [SerializeField] private FontController _housingCapacityLabel;
    [SerializeField] private FontController _housingContainerPopulationLabel;

    // Business Capacity Views
    [SerializeField] private GameObject _businessCapacityContainer;
    [SerializeField] private FontController _businessCapacityLabel;
    // Business Container Views
    [SerializeField] private GameObject _businessContainerAdditionalRevenueContainer;
    [SerializeField] private FontController _businessContainerAdditionalRevenueLabel;
    // Business Views
    [SerializeField] private GameObject _businessContainer;
    // Mastery Views
    [SerializeField] private GameObject _masteryContainer;
    [SerializeField] private FontController _masteryLabel;
    // Mystery crate views
    [SerializeField] private GameObject _mysteryCrateContainer;
    [SerializeField] private FontController _mysteryCrateLabel;

    /// <summary>
    /// Taken from the config on each Configure; every Display method and both event handlers call
    /// into it, so they depend on Configure having run at least once.
    /// </summary>
    private ShopItemViewController _controller;

    /// <summary>
    /// Shared by every shop element and read only inside Configure, so a change takes effect on
    /// each element the next time it is configured. When true, the info canvas group stops blocking
    /// raycasts.
    /// </summary>
    public static bool DisableShopInfo = false;

    #region Lifecycle

    /// <summary>
    /// Subscribes before any Configure so that the spinner turned on in DisplayBaseViews can be
    /// hidden once the model finishes loading.
    /// </summary>
    private void Awake()
    {
        if (_itemImage != null)
        {
            _itemImage.On3DModelFullyLoaded += OnUI3DModelLoaded;
        }
    }

    public void Configure(ShopItemViewConfig config)
    {
        _controller = config.controller;

        // Hides every optional panel first. DisplayBaseViews then turns the plain name label back
        // on, and the featured and locked views hide it again, so this order has to stay.
        ResetViews();
        DisplayBaseViews();
        
        // Badging
        if (config.isNew)
        {
            // Badges are independent of each other and of the item state, so any combination of
            // new, featured, animated and world event can show at once.
            DisplayNewViews();
        }
        
        if (config.isFeatured)
        {
            DisplayFeaturedViews();
        }

        if (config.isAnimated)
        {
            DisplayAnimatedViews();
        }

        if (config.isInWorldEvent)
        {
            DisplayWorldEventViews();
        }

        // Item state
        if (config.isLocked)
        {
            // Only one state panel is shown, checked in the order locked, storage, sale, plain
            // price; for example, an item that is both in storage and on sale shows only the
            // storage count.
            DisplayLockedViews();
        }
        else if (config.isInStorage)
        {
            DisplayStorageViews();
        }
        else if (config.isOnSale)
        {
            DisplaySaleViews();
        }
        else
        {
            // The business and featured variants run after DisplayPriceViews because they replace
            // the price label it has just enabled; business wins when both flags are set.
            DisplayPriceViews();

            if (config.isBusiness)
            {
                DisplayBusinessPriceViews();
            }
            else if (config.isFeatured)
            {
                DisplayFeaturedPriceViews();
            }
        }

        if(config.isHouseContainer)
        {
            // The info footer follows its own precedence: house container, business container,
            // house/civic/landmark population, business, then the info icon without a label.
            DisplayHouseContainerViews();
        }
        else if (config.isBusinessContainer)
        {
            DisplayBusinessContainerViews();
        }
        else if (config.isHouse || config.isCivicBuilding || config.isLandmark)
        {
            DisplayPopulationViews();
        }
        else if (config.isBusiness)
        {
            DisplayBusinessViews();
        }
        else
        {
            DisplayNoLabel();
        }

        _infoCanvasGroup.blocksRaycasts = !DisableShopInfo;
    }

    /// <summary>
    /// Asks the item image to clean up; the controller calls this from its Cleanup before it
    /// removes its listeners.
    /// </summary>
    public void CleanUp()
    {
        if (_itemImage != null)
        {
            _itemImage.Cleanup();
        }
    }

    /// <summary>
    /// Matches the subscription made in Awake, so a destroyed view no longer receives model-loaded
    /// callbacks.
    /// </summary>
    private void OnDestroy()
    {
        if (_itemImage != null)
        {
            _itemImage.On3DModelFullyLoaded -= OnUI3DModelLoaded;
        }
    }

    #endregion

    #region Display Views

    /// <summary>
    /// Deactivates every optional container, each price label variant and the spinner. It leaves
    /// alone the name label, the lock reason image, the info icons and the additional revenue
    /// container; every footer branch in Configure sets the info icons, and the other display
    /// methods set the rest where they use them.
    /// </summary>
    public void ResetViews()
    {
        _animatedContainer.SetActive(false);
        _businessCapacityContainer.SetActive(false);
        _featuredContainer.SetActive(false);
        _housingCapacityContainer.SetActive(false);
        _housingContainerPopulationContainer.SetActive(false);
        _lockedContainer.SetActive(false);
        _lockedIcon.SetActive(false);
        _newContainer.SetActive(false);
        _worldEventContainer.SetActive(false);
        _populationContainer.SetActive(false);
        _priceContainer.SetActive(false);
        _saleContainer.SetActive(false);
        _storageContainer.SetActive(false);

        _priceFeaturedLabel.gameObject.SetActive(false);
        _priceReadyLabel.gameObject.SetActive(false);
        _priceLabel.gameObject.SetActive(false);
        _priceBusinessLabel.gameObject.SetActive(false);

        _businessContainer.SetActive(false);
        _masteryContainer.SetActive(false);
        _mysteryCrateContainer.SetActive(false);

        _loadingSpinner.SetActive(false);
    }

    /// <summary>
    /// Runs on every Configure: it shows the name and starts both the spinner and the 3D image
    /// load. It loads a special background only when the controller returns a non-empty URL, so a
    /// null or empty URL keeps whatever sprite the image already has.
    /// </summary>
    private void DisplayBaseViews()
    {
        _nameLabel.gameObject.SetActive(true);
        _nameLabel.text = _controller.GetItemName();

        _loadingSpinner.SetActive(true);
        _itemImage.Setup(_controller.GetItemPrefabName(), _controller.GetItemImageUrl(), false);

        var bgImageUrl = _controller.GetSpecialBackgroundImageUrl();
        if (!string.IsNullOrEmpty(bgImageUrl))
        {
            _itemBackgroundImage.AsyncLoadSprite(bgImageUrl);
        }

        var selectedBgImageUrl = _controller.GetSpecialSelectedBackgroundImageUrl();
        if (!string.IsNullOrEmpty(selectedBgImageUrl))
        {
            _itemSelectedBackgroundImage.AsyncLoadSprite(selectedBgImageUrl);
        }
    }

    /// <summary>
    /// Fired by the item image once its 3D model is fully loaded; hides the spinner turned on in
    /// DisplayBaseViews.
    /// </summary>
    private void OnUI3DModelLoaded()
    {
        _loadingSpinner.SetActive(false);
    }

    /// <summary>
    /// Exactly one of the two price labels is visible: the ready label when CanPurchaseItem is
    /// true, and the other label otherwise. The price text and currency icon come from the
    /// controller, and the currency manager formats the text.
    /// </summary>
    private void DisplayPriceViews()
    {
        _priceContainer.SetActive(true);

        var canPurchase = _controller.CanPurchaseItem();

        _priceLabel.gameObject.SetActive(!canPurchase);
        _priceReadyLabel.gameObject.SetActive(canPurchase);

        if (canPurchase)
        {
            _priceReadyLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.GetItemPrice());
        }
        else
        {
            _priceLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.GetItemPrice());
        }

        _priceImage.AsyncLoadSprite(_controller.GetItemPriceImageUrl());
    }
    
    /// <summary>
    /// Acts only when the item cannot be bought, swapping the plain price label for the featured
    /// one; a purchasable featured item keeps the ready label.
    /// </summary>
    private void DisplayFeaturedPriceViews()
    {
        if (_controller.CanPurchaseItem() == false)
        {
            _priceLabel.gameObject.SetActive(false);
            _priceFeaturedLabel.gameObject.SetActive(true);
            _priceFeaturedLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.GetItemPrice());
        }
    }

    /// <summary>
    /// Same swap as the featured variant, but using the business label.
    /// </summary>
    private void DisplayBusinessPriceViews()
    {
        if (_controller.CanPurchaseItem() == false)
        {
            _priceLabel.gameObject.SetActive(false);
            _priceBusinessLabel.gameObject.SetActive(true);
            _priceBusinessLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.GetItemPrice());
        }
    }

    /// <summary>
    /// The old price uses the presale cost and the new price uses the current cost, both formatted
    /// the same way; only the old price gets the currency icon here.
    /// </summary>
    private void DisplaySaleViews()
    {
        _saleContainer.SetActive(true);
        _oldPriceLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.GetItemPresalePrice());
        _oldPriceImage.AsyncLoadSprite(_controller.GetItemPriceImageUrl());
        _newPriceLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(_controller.GetItemPrice());
    }

    /// <summary>
    /// Replaces the plain name with the name inside the locked panel. The reason image is shown or
    /// hidden on every call, because ResetViews does not touch it: an empty path hides it and skips
    /// the sprite load.
    /// </summary>
    private void DisplayLockedViews()
    {
        _lockedContainer.SetActive(true);
        _lockedIcon.SetActive(true);

        _lockReasonLabel.text = _controller.GetItemLockedText();

        _nameLabel.gameObject.SetActive(false);
        _lockNameLabel.text = _controller.GetItemName();

        var lockImagePath = _controller.GetItemLockedImageUrl();
        var hasLockImagePath = !string.IsNullOrEmpty(lockImagePath);
        _lockReasonImage.gameObject.SetActive(hasLockImagePath);
        if (hasLockImagePath)
        {
            _lockReasonImage.AsyncLoadSprite(lockImagePath);
        }
    }

    /// <summary>
    /// The n0 format adds group separators and drops decimals, so 1500 stored copies read as
    /// "1,500" under an English culture.
    /// </summary>
    private void DisplayStorageViews()
    {
        _storageContainer.SetActive(true);
        _storageCountLabel.text = _controller.GetItemStorageCount().ToString("n0");
    }
    
    private void DisplayNewViews()
    {
        _newContainer.SetActive(true);
    }

    /// <summary>
    /// Moves the name into the featured panel by hiding the plain name label, so it has to run
    /// after DisplayBaseViews, which turns that label on.
    /// </summary>
    private void DisplayFeaturedViews()
    {
        _featuredContainer.SetActive(true);
        _nameLabel.gameObject.SetActive(false);
        _nameFeaturedLabel.text = _controller.GetItemName();
    }

    private void DisplayAnimatedViews()
    {
        _animatedContainer.SetActive(true);
    }

    private void DisplayWorldEventViews()
    {
        _worldEventContainer.SetActive(true);
        // The badge image name comes from the world event manager rather than the item, so every
        // badged element shows the same badge.
        _worldEventImage.AsyncLoadSprite(_controller.WorldEventBadgeImageName);
    }

    /// <summary>
    /// Turns on exactly one info icon: the two-view icon when twoViews is true, and otherwise the
    /// labelled or the unlabelled one according to showLabel.
    /// </summary>
    private void SetInfoLabel(bool showLabel, bool twoViews = false)
    {
        _infoWithLabel.gameObject.SetActive(showLabel && !twoViews);
        _infoWithoutLabel.gameObject.SetActive(!showLabel && !twoViews);
        _infoWithTwoViews.SetActive(twoViews);
    }

    private void DisplayPopulationViews()
    {
        SetInfoLabel(true);
        _populationContainer.SetActive(true);
        // A population of 250 displays as "+250".
        _populationLabel.text = "+" + _controller.GetItemPopulationCount().ToString("n0");
    }

    /// <summary>
    /// A business footer always shows mastery stars, and adds the crate count only when that count
    /// is above zero.
    /// </summary>
    private void DisplayBusinessViews()
    {
        _businessContainer.SetActive(true);

        DisplayMasteryViews();
        DisplayMysteryCrateViews();
    }

    private void DisplayMasteryViews()
    {
        SetInfoLabel(true);
        _masteryContainer.SetActive(true);
        // Shows the controller's star total, which is the schedule maximum plus the item's bonus
        // stars, with a leading plus sign.
        _masteryLabel.text = "+" + _controller.GetBusinessMasteryStarsCount().ToString("n0");
    }

    /// <summary>
    /// When the count is zero or less, the crate panel stays hidden from ResetViews; otherwise the
    /// shared format string receives the count as its first argument.
    /// </summary>
    private void DisplayMysteryCrateViews()
    {
        int crateCount = _controller.MysteryCrateCount;

        if (crateCount > 0)
        {
            _mysteryCrateContainer.SetActive(true);
            string mysteryCrateCountFormat = AppSharedStrings.ShopItemViewMysteryCrateCount;
            _mysteryCrateLabel.text = string.Format(mysteryCrateCountFormat, crateCount);
        }
    }

    /// <summary>
    /// With population, the two-view icon shows and both numbers appear, so capacity 40 and
    /// population 12 show "40" and "12". With zero population, only the capacity shows, beside the
    /// labelled icon.
    /// </summary>
    private void DisplayHouseContainerViews()
    {
        var hasPopulation = _controller.GetItemPopulationCount() > 0;

        SetInfoLabel(true, hasPopulation);

        _housingCapacityContainer.SetActive(true);
        _housingCapacityLabel.text = _controller.GetItemCapacity().ToString("n0");

        if(hasPopulation)
        {
            _housingContainerPopulationContainer.SetActive(true);
            _housingContainerPopulationLabel.text = _controller.GetItemPopulationCount().ToString("n0");
        }
    }

    /// <summary>
    /// The additional revenue text is always written, but its container is visible only for an
    /// amount above zero.
    /// </summary>
    private void DisplayBusinessContainerViews()
    {
        SetInfoLabel(true);

        _businessCapacityContainer.SetActive(true);
        _businessCapacityLabel.text = _controller.GetItemCapacity().ToString("n0");
        _businessContainerAdditionalRevenueContainer.SetActive(_controller.GetAdditionalRevenueAmount() > 0);
        _businessContainerAdditionalRevenueLabel.text = _controller.GetAdditionalRevenueAmount().ToString("n0");
    }

    /// <summary>
    /// Used for items with no population, capacity or business footer: shows only the info icon
    /// without a label.
    /// </summary>
    private void DisplayNoLabel()
    {
        SetInfoLabel(false);
    }

    #endregion

    #region Event Handlers

    /// <summary>
    /// Sends this element's rect, the info button's rect and this element's Index through the
    /// controller to the collection controller's ToggleTooltip.
    /// </summary>
    public void OnInfoButtonPressed()
    {
        _controller.ToggleTooltip(gameObject.GetComponent<RectTransform>(), _infoButton.GetComponent<RectTransform>(), Index);
    }

    /// <summary>
    /// Ignores the change unless the toggle's WasTouched reports true. Otherwise the selection
    /// callback hears about both on and off changes, while the controller is told only when the
    /// toggle ends up on.
    /// </summary>
    public void OnItemSelected(bool enabled)
    {
        if (!_toggle.WasTouched())
        {
            return;
        }

        if (OnElementSelected != null) {
            OnElementSelected(this, enabled);
        }

        if (_toggle.isOn) {
            _controller.OnItemSelected();
        }
    }

    #endregion
}
}

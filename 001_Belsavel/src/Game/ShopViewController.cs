/*
 * Drives the market screen through one lazily created shared controller. Setup records the
 * category, subcategory and highlight to open with. Present queues ShowView with the presentation
 * manager, and ShowView loads the reusable slider view, adds event listeners and configures the
 * view. When the view begins to show, the stored subcategory is selected, a HUD state is pushed
 * and the board enters design mode; on dismissal the child controllers are disposed, items are
 * marked seen, listeners are removed and the shared instance is dropped. Item lists are cached per
 * selection and rebuilt after storage, currency and selection changes, and item taps pass an
 * affordability check that can open permit, gem, currency or coin dialogs.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Market;
using Belsavel.UI;
using Belsavel.GameModes;

namespace Belsavel.Game
{
public class ShopViewController : IShopSubCategoryCollectionViewControllerDelegate, 
                                  IGameModeListener, IGameModeListener<EditableItemEditMode>, 
                                  IViewEventSubscriber, IViewShowBeginSubscriber, IViewHideBeginSubscriber, IViewDismissSubscriber
{
    /// <summary>
    /// Subcategory to select when the view starts showing. Setup stores it here and
    /// SetupInitialSelection applies it, so it stays apart from SelectedSubCategoryIndex until
    /// then.
    /// </summary>
    private int _initialSelectedSubCategoryIndex;
    /// <summary>
    /// Last tapped item id, kept so HandleCoinPackagePurchase can repeat the tap after a coin
    /// purchase; 0 means no tap is pending.
    /// </summary>
    private int _selectedItemId;
    /// <summary>
    /// Whether the item list is shown. ShowItemList sets it, and it is false whenever an item is
    /// being edited (category index -1).
    /// </summary>
    private bool _isShowingItemList;

    /// <summary>
    /// Created on the first ReloadItems and disposed in OnViewDismiss.
    /// </summary>
    private ShopItemCollectionViewController _shopItemCollectionViewController;
    /// <summary>
    /// The tooltip currently shown, if any; ToggleTooltip replaces it or dismisses it.
    /// </summary>
    private ShopItemTooltipViewController _shopItemTooltipViewController;
    private ShopView _shopView;
    private List<IAppItem> _shopItemList;
    
    /// <summary>
    /// Starts as a null delegate so Cleanup can be called before any category is chosen. It is
    /// replaced each time SelectedCategoryIndex is assigned.
    /// </summary>
    private IShopBadgingDelegate _badgingDelegate = new NullShopBadgingDelegate();

    // to avoid excessive parsing
    private int _cachedPermitCountFrame = 0;
    /// <summary>
    /// Permit count computed on frame _cachedPermitCountFrame; CurrentPermitCount recomputes it at
    /// most once per frame.
    /// </summary>
    private int _cachedCurrentPermitCount = 0;
    private bool _scrollingEnabled = true;
    private bool _subcategoryInteractionDisabled = false;
    /// <summary>
    /// When false, ShopItemList keeps only unlocked items.
    /// </summary>
    private bool _shouldShowLockedItems = true;

    /// <summary>
    /// The shared controller. OnViewDismiss clears it, so the next Instance read constructs a new
    /// one with default state.
    /// </summary>
    private static ShopViewController _instance;
    
    const int kFeaturedCategoryIndex = 0;
    /// <summary>
    /// Category index that gets the landmark HUD state in SetupHUDState.
    /// </summary>
    const int kLandmarkCategoryIndex = 6;

    public const string kPermitTargetTransform = "SHOP_PERMIT_ICON";

    /// <summary>
    /// Starts with an empty delegate so it can be raised without a null check. It is raised after
    /// the shop view has been shown.
    /// </summary>
    public static event Action OnViewShow = delegate{};
    
    public bool IsSubscribed
    {
        get;
        set;
    }

    /// <summary>
    /// Private, so instances come only from Instance. A new controller starts with the default
    /// input delegate and no highlighted subcategory.
    /// </summary>
    private ShopViewController()
    {
        this.InputDelegate = new ShopInputDelegate();
        this.HighlightSubcategoryIndex = AppCategorySlotDisplayIndex.None;
    }

    private List<AppCategorySlotMessage> CategoryList
    {
        get
        {
            return GameContextModel<CategorySlotDictionaryMessage, AppCategorySlotList>.Instance.TopLevelCategorySlots;
        }
    }
        
    private AppCategorySlotMessage CurrentCategory
    {
        get
        {
            // ContainsIndex guards against the -1 used while editing an item and against indexes
            // past the end of the list.
            if(CategoryList.ContainsIndex (this.SelectedCategoryIndex))
            {
                return CategoryList[this.SelectedCategoryIndex];
            }
            return null;
        }
    }
    
    /* subcategoryList
     * 
     * Retrieves the subcategory list based on the currently selected
     * top-level category. If none is selected, returns an empty list.
     */
    public List<AppCategorySlotMessage> SubcategoryList
    {
        get
        {
            if(CategoryList.ContainsIndex (this.SelectedCategoryIndex))
            {
                return CategoryList[this.SelectedCategoryIndex].GetSubCategories ();
            }
            return new List<AppCategorySlotMessage>();
        }
    }

    private AppCategorySlotMessage CurrentSubcategory
    {
        get
        {
            if(SubcategoryList.ContainsIndex(this.SelectedSubCategoryIndex))
            {
                return SubcategoryList[this.SelectedSubCategoryIndex];
            }
            return null;
        }
    }

    /// <summary>
    /// Built lazily and cached. Assigning null drops the cache, which ShouldShowLockedItems,
    /// SelectSubcategory, OnStorageChanged and Setup of a shown shop do, and the next read rebuilds
    /// it for the current selection.
    /// </summary>
    private List<IAppItem> ShopItemList
    {
        get
        {
            if(_shopItemList == null)
            {
                _shopItemList = GameContextModel<CategorySlotDictionaryMessage, AppCategorySlotList>.
                                            Instance.
                                            GetShopItemsForCategorySlot(new AppCategorySlotDisplayIndex(this.SelectedCategoryIndex, 
                                                                                                        this.SelectedSubCategoryIndex));
                // The filter runs only when the list is rebuilt, so a new filter setting takes
                // effect only after the cache is dropped. For example, with items A (locked) and B
                // (unlocked), the list becomes [B].
                if(!this._shouldShowLockedItems)
                {
                    List<IAppItem> filteredItems = new List<IAppItem>();
                    for(int i = 0; i < this._shopItemList.Count; i++)
                    {
                        IAppItem item = this._shopItemList[i];
                        if(item.IsUnlocked)
                        {
                            filteredItems.Add(item);
                        }
                    }
                    this._shopItemList = filteredItems;
                }
            }
            return this._shopItemList;
        }
        set
        {
            this._shopItemList = value;
        }
    }

    public string InfoImagePath
    {
        get
        {
            // For business categories, the image is the permit thumbnail for the subcategory of
            // the first listed item; an empty list gives an empty path.
            if(IsBusinessSubcategory)
            {
                IAppItem firstItemInSubcategory = this.ShopItemList.GetFirst();
                if(firstItemInSubcategory == null)
                {
                    return string.Empty;
                }

                IAppItem permit = Singleton<PermitManager>.Instance.GetPermitItemForSubCategory(firstItemInSubcategory.SubCategory);
                return permit.CellBoardItem.Thumbnail;
            }
            else if(this.CurrentCategory != null)
            {
                return this.CurrentCategory.BaseCategorySlot.image;
            }
            return string.Empty;
        }
    }
        
    public string InfoText
    {
        get
        {
            // The subcategory name takes precedence; if there is no valid subcategory, the
            // top-level category name is used.
            if(this.CurrentSubcategory != null)
            {
                return this.CurrentSubcategory.BaseCategorySlot.name;
            }
            else if(this.CurrentCategory != null)
            {
                return this.CurrentCategory.BaseCategorySlot.name;
            }
            return string.Empty;
        }
    }
        
    public int CurrentPermitCount
    {
        get
        {
            // Recomputed only when the frame number differs from the cached one, so repeated reads
            // from UI code within one frame reuse the value.
            if(Time.frameCount != _cachedPermitCountFrame)
            {
                if(this.IsBusinessSubcategory)
                {
                    IAppItem firstItemInSubcategory = this.ShopItemList.GetFirst();
                    if(firstItemInSubcategory != null)
                    {
                        // Uses the first item's subcategory as the permit type for the whole list.
                        _cachedCurrentPermitCount = DisplayValueManager.GetDisplayValue<int>(AppDisplayValueManager.GetKeyForPermit(firstItemInSubcategory.CellBoardItem.SubCategory));
                    }
                }
                else
                {
                    _cachedCurrentPermitCount = 0;
                }
                
                _cachedPermitCountFrame = Time.frameCount; 
            }
            
            return _cachedCurrentPermitCount;
        }
    }

    public bool ShouldShowNoPermitLabel
    {
        get
        {
            // True only when a business list with at least one item is showing and the player
            // holds zero permits of that type.
            return IsBusinessSubcategory && 
                   CurrentPermitCount == 0 && HasItems &&
                   _isShowingItemList;
        }
    }
    
    public bool ShouldShowNoItemsLabel
    {
        get 
        {
            // Every category except storage shows the empty-list label.
            return !IsStorageCategory;
        }
    }

    public bool IsIndexEnabled(int index)
    {
        // When interaction is enabled, every index is enabled. When it is disabled, only the
        // highlighted subcategory stays tappable: with highlight index 2, index 2 returns true
        // while 0, 1 and 3 return false.
        return !this.SubcategoryInteractionDisabled || 
               index == this.HighlightSubcategoryIndex.subCategoryIndex;
    }
        
    public bool IsScrollingEnabled
    {
        get
        {
            return this._scrollingEnabled;
        }
        set
        {
            this._scrollingEnabled = value;
            // The item collection controller exists only after the first ReloadItems, so before
            // that the value is only stored.
            if(this._shopItemCollectionViewController != null)
            {
                this._shopItemCollectionViewController.RefreshScrolling(value);
            }
        }
    }
    
    
    public bool SubcategoryInteractionDisabled
    {
        get
        {
            return this._subcategoryInteractionDisabled;
        }
        set
        {
            // Reloads only on a real change, and only with a loaded view, because the subcategory
            // controller getter builds its controller from the view.
            if(this._subcategoryInteractionDisabled != value)
            {
            this._subcategoryInteractionDisabled = value;
            
            if(this._shopView != null)
            {
                    this.SubCategoryCollectionViewController.ReloadData();
            }
        }
    }
    }
    
    
    public IShopInputDelegate InputDelegate
    {
        get;
        set;
    }
      
    public bool ShouldShowLockedItems
    {
        get
        {
            return this._shouldShowLockedItems;
        }
        set
        {
            _shouldShowLockedItems = value;
            // Dropping the cache makes the next ShopItemList read apply the new filter.
            this.ShopItemList = null;
        }
    }
    
    /// <summary>
    /// Set by Setup; it is -1 when no item is highlighted, which is the default.
    /// </summary>
    public int HighlightItemId
    {
        get;
        private set;
    }
    
    public AppCategorySlotDisplayIndex HighlightSubcategoryIndex
    {
        get;
        set;
    }
    
    public Direction HighlightArrowDirection
    {
        get;
        set;
    }

    public bool DismissHighlightArrowOnTouch
    {
        get;
        set;
    }
    
    public bool ShowHighlightArrow
    {
        get;
        set;
    }

    public bool IsPresenting
    {
        get;
        private set;
    }
    
    public bool IsShowing
    {
        get
        {
            // True from ShowView until Dismiss or OnViewDismiss clears the view reference.
            // IsPresenting, by contrast, turns on as soon as Present queues the view.
            return _shopView != null;
        }
    }
    
    public bool IsEditingItem
    {
        get {
            // Category index -1 is the item-editing state; CurrentCategory, SubcategoryList and
            // SetupHUDState all treat it as having no regular category.
            return SelectedCategoryIndex == -1;
        }
    }

    public static ShopViewController Instance {
        get {

            // Created on demand. After OnViewDismiss sets the instance to null, the next read
            // yields a fresh controller with default settings.
            if(_instance == null) {
                _instance = new ShopViewController();
            }
            return _instance;
        }
        private set {
            _instance = value;
        }
    }

    /* Setup
     * 
     * Called immediately prior to Present(). First point of entry to let VC
     * know which tab and subcategory to use initially.
     */
    public void Setup(
        int selectedCategoryIndex = kFeaturedCategoryIndex, 
        int selectedSubCategoryIndex = 0, 
        int highlightItemId = -1, 
        bool showHighlightArrow = false,
        bool dismissHighlightArrowOnTouch = true,
        Direction arrowDirection = Direction.Undefined
        )
    {
        // Assigning the category index also rebuilds the badging delegate for that category.
        SelectedCategoryIndex = selectedCategoryIndex;
        _initialSelectedSubCategoryIndex = selectedSubCategoryIndex;
        HighlightItemId = highlightItemId;
        ShowHighlightArrow = showHighlightArrow;
        DismissHighlightArrowOnTouch = dismissHighlightArrowOnTouch;
        HighlightArrowDirection = arrowDirection;

        // Reload if we already have a view loaded
        if(_shopView != null)
        {
            // SelectSubcategory drops the cache only when the subcategory index changes, so the
            // cache is dropped here as well. Otherwise, moving from category 2 to category 3 while
            // staying on subcategory 0 would keep showing category 2's items.
            this.ShopItemList = null;
            SetupInitialSelection();
        }
    }

    public void Present(ViewPresentation type = ViewPresentation.Immediate)
    {
        // A second Present while the view is loaded does nothing.
        if(_shopView == null)
        {
            IsPresenting = true;
            // ShowView runs when the presentation manager reaches this entry; OnViewDismiss
            // removes the entry again.
            Singleton<ViewPresentationManager>.Instance.Push(ShowView, type);
        }
    }

    private void ShowView()
    {
        // Listeners and the view reference are set before Refresh configures the view. Subscribing
        // before Show lets this controller receive the view events of this showing, and
        // OnViewShowBegin reads _shopView through SetupInitialSelection.
        ViewManagerRegistry.MainViewManager.FindReuseOrCreate<ReusableView>("ShopSlider", delegate(ReusableView reusableView) {
            AddListeners();

            _shopView = reusableView.GetComponent<ShopView>();
            Refresh();            
            reusableView.SubscribeToViewEvents (this);
            reusableView.Show();

            OnViewShow();
        });

        CoreLoopTrackUtils.LogCore("HUDClicks", "Open", "Market", string.Empty, string.Empty, string.Empty, string.Empty);
    }

    public void Dismiss()
    {
        if(_shopView != null)
        {
            // The reference is cleared right away so IsShowing turns false and a later Present can
            // queue the view again.
            _shopView.GetComponent<ReusableView>().Hide();
            _shopView = null;
        }
    }

    void SetupHUDState()
    {
        // Clears all three market states before pushing the one that fits the selected category,
        // so switching categories does not stack them.
        RemoveHUDState();
        if(SelectedCategoryIndex == -1) {
            Singleton<HUDStack>.Instance.Push(HUDStack.State.MarketEdit);
            return;
        }

        if(SelectedCategoryIndex == kLandmarkCategoryIndex) {
            Singleton<HUDStack>.Instance.Push(HUDStack.State.MarketLandmark);
            return;
        }

        Singleton<HUDStack>.Instance.Push(HUDStack.State.Market);
    }

    void RemoveHUDState()
    {
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.MarketLandmark);
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.MarketEdit);
            Singleton<HUDStack>.Instance.Remove(HUDStack.State.Market);
    }

    /// <summary>
    /// Passes the flags derived from the current selection to the view; does nothing if no view is
    /// loaded.
    /// </summary>
    public void Refresh() {
        if(_shopView != null)
        {
            _shopView.Configure(new ShopViewConfig {
                controller = this,
                hasSubcategories = HasSubcategories,
                isBusinessSubcategory = IsBusinessSubcategory,
                isEditingItem = IsEditingItem
            });
        }
    }

    /// <summary>
    /// Reloads the item collection, then reconfigures the view for the current selection.
    /// </summary>
    public void ReloadData()
    {
        this.ReloadItems();
        this.Refresh();
    }
    
    private void ReloadItems ()
    {
        // Needs a loaded view, because on first use the item collection controller is built from
        // the view's collection view.
        if(_shopItemCollectionViewController == null)
        {
            _shopItemCollectionViewController = new ShopItemCollectionViewController(_shopView.ItemCollectionView, this);
        }
        _shopItemCollectionViewController.ReloadShopItemList(this.ShopItemList);
    }

    private void SetupInitialSelection()
    {
        // Runs when the view begins to show, or when Setup is called on a shop that is already
        // shown. It selects the stored subcategory, shows the item list and pushes the matching
        // HUD state.
        this.SelectSubcategory(_initialSelectedSubCategoryIndex);
        this.ShowItemList(true);      
        SetupHUDState();
    }

    #region IViewEventSubscriber implementation

    public void OnViewShowBegin (GameObject view){
        SetupInitialSelection();

        // Game state shouldn't change while the market is open
        if(GameMode.IsActive (typeof(EditableItemEditMode)))
        {
            Singleton<GameModeManager>.Instance.SetPreviousGameMode<BoardDesignMode>();
        }
        else
        {
            GameModeManager monoInstance = Singleton<GameModeManager>.Instance;

            monoInstance.EnableGameMode<BoardDesignMode>(null);
        }

        // The board grid layer stays visible while the market is open and is hidden again in
        // OnViewHideBegin.
        Camera.main.LayerCullingShow(BoardGrid.kGridLayerName);
    }

    public void OnViewHideBegin (GameObject view){
        RemoveHUDState();
        Camera.main.LayerCullingHide(BoardGrid.kGridLayerName);        
    }

    public void OnViewDismiss (GameObject view) {

        // Removes ShowView in case it is still queued with the presentation manager.
        Singleton<ViewPresentationManager>.Instance.Remove(ShowView);

        if(_shopItemCollectionViewController != null) {
            _shopItemCollectionViewController.Cleanup();
            _shopItemCollectionViewController = null;
        }
        if(_subcategoryCollectionViewController != null) {
            _subcategoryCollectionViewController.Cleanup();
            _subcategoryCollectionViewController = null;
        }
        
        _badgingDelegate.Cleanup();
        _badgingDelegate = new NullShopBadgingDelegate();

        // Items are marked seen before ClearSelection resets the indexes, so the list marked is
        // the one last shown.
        MarkSeenItems();
        ClearSelection();
        RemoveListeners();
        
        view.GetComponent<ReusableView>().UnsubscribeToViewEvents(this);

        _shopView = null;
        this.IsPresenting = false;
        // Clearing the shared instance means the next Instance read builds a fresh controller, so
        // no state from this session carries over.
        ShopViewController.Instance = null;
        
        CoreLoopTrackUtils.LogCore("HUDClicks", "Close", "Market", string.Empty, string.Empty, string.Empty, string.Empty);
    }

    #endregion

    int _selectedCategoryIndex;

    private int SelectedCategoryIndex {
        get {
            return _selectedCategoryIndex;
        }
        set {
            _selectedCategoryIndex = value;

            _badgingDelegate.Cleanup();
            // IsBusinessSubcategory reads CurrentCategory, which already uses the new index, so
            // the delegate built here matches the newly chosen category.
            _badgingDelegate = IsBusinessSubcategory ? 
                        (IShopBadgingDelegate)new ShopBusinessSubCategoryDelegate(this.SubcategoryList)
                        : new ShopCategoryDelegate(this.SubcategoryList);
            _badgingDelegate.Setup();
        }
    }

    public int SelectedSubCategoryIndex {
        get; set;
    }

    private void SelectSubcategory(int subCategoryIndex) {
        // When leaving a subcategory, its items are marked seen and the cache is dropped before
        // the index changes; selecting the same index again keeps the cached list.
        if(SelectedSubCategoryIndex != subCategoryIndex) {
            MarkSeenItems(); // existing list items for previous subcategory
            this.ShopItemList = null; // reset items for new set
        }

        SelectedSubCategoryIndex = subCategoryIndex;
        // An index past the end, or any index when the category has no subcategories, is stored
        // but not selected in the subcategory controller.
        if(SubcategoryList.ContainsIndex(this.SelectedSubCategoryIndex)) {       
            this.SubCategoryCollectionViewController.SelectIndex(this.SelectedSubCategoryIndex);
        }
        
        ReloadData();
        
        CoreLoopTrackUtils.LogCore("HUDClicks", "View", "Market", "Tab", 
                                    SelectedCategoryIndex.ToString(),
                                    SelectedSubCategoryIndex.ToString(),
                                    string.Empty);
    }

    private void ClearSelection() {
        // Assigning 0 goes through the setter, which builds a new badging delegate for the
        // featured category.
        this.SelectedCategoryIndex = 0;
        this.SelectedSubCategoryIndex = 0;
    }

    /// <summary>
    /// Each listener added here is removed in RemoveListeners, which OnViewDismiss calls.
    /// </summary>
    void AddListeners() {
        BoardStorageManager.OnStorageChanged += OnStorageChanged;
        LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged += HandleOnUserCurrencyChanged;
        AppDisplayValueManager.RegisterOnPermitValueChanged(HandlePermitDisplayValueChanged);
        EditableItemEditMode.AddListener(this);
        LocalBoardMode.OnLocalBoardModeDidEnter += HandleOnLocalBoardModeDidEnter;
    }

    void RemoveListeners() {
        BoardStorageManager.OnStorageChanged -= OnStorageChanged;
        LegacyCurrencyManagerFactory.GetCurrencyManager().OnUserCurrencyChanged -= HandleOnUserCurrencyChanged;
        AppDisplayValueManager.UnregisterOnPermitValueChanged(HandlePermitDisplayValueChanged);
        EditableItemEditMode.RemoveListener(this);
        LocalBoardMode.OnLocalBoardModeDidEnter -= HandleOnLocalBoardModeDidEnter;
    }

    /// <summary>
    /// Any change to a permit display value reconfigures the view, whatever the argument.
    /// </summary>
    void  HandlePermitDisplayValueChanged(bool adjusted)
    {
        this.Refresh();
    }

    #region IGameModeListener implementation

    public void WillEnterGameMode ()
    {
    }

    /// <summary>
    /// For the edit mode this controller listens to, entering the mode hides the item list and
    /// leaving it shows the list again.
    /// </summary>
    public void DidEnterGameMode ()
    {
        ShowItemList(false);
    }

    public void WillReenterGameMode ()
    {
    }

    public void DidReenterGameMode ()
    {
    }

    public void WillLeaveGameMode() {
        ShowItemList(true);
    }

    public void DidLeaveGameMode ()
    {
    }

    #endregion

    /// <summary>
    /// Entering the local board mode closes the market if it is open.
    /// </summary>
    private void HandleOnLocalBoardModeDidEnter() {
        if(this.IsShowing)
        {
            this.Dismiss();
        }
    }

#region IShopSubCategoryCollectionViewControllerDelegate implementation
    public void OnSubCategoryTapped (int subcategoryIndex) {
        // The board is put into design mode on every tap, even a tap on the subcategory that is
        // already selected, which otherwise does nothing.
        GameModeManager.Instance.EnableGameMode<BoardDesignMode>();

    	if(this.SelectedSubCategoryIndex != subcategoryIndex) {
            SelectSubcategory(subcategoryIndex);
        }
    }
#endregion
    
    public void OnItemTapped(int itemId)
    {
        _selectedItemId = itemId;
        // Taps in the storage category skip the affordability check. On success, the input
        // delegate handles the tap and the current list is marked seen.
        if(IsStorageCategory || 
           CanItemBePurchased(itemId, true))
        {
            CoreLoopTrackUtils.LogCore("HUDClicks", "Tap", "Market", "Market Item", itemId.ToString(), "Success", string.Empty);
            this.InputDelegate.OnItemTapped(itemId);
            MarkSeenItems ();
        }
        else
        {
            CoreLoopTrackUtils.LogCore("HUDClicks", "Tap", "Market", "Market Item", itemId.ToString(), "Failed", string.Empty);
        }
    }
    
    private bool CanItemBePurchased(int itemId, bool popDialogs )
    {
        // The checks run in a fixed order, and the first matching kind of cost decides: held in
        // storage, invalid item, business permit, gem (favor) cost, multi-currency cost, then
        // legacy coin cost.
        if(BoardStorageManager.Instance.HasItem (itemId))
        {
            return true;
        }

        IAppItem item = ItemFactory.LoadById<IAppItem>(itemId);
        if(!item.IsValid ())
        {
            return false;
        }

        if(item.IsBusiness)
        {
            if(!Singleton<PermitManager>.Instance.CanBuyItem (itemId, true))
            {
                // Not enough permits or too many of this permit type in use
                if(popDialogs) { 
                    
                    int subCategoryId = item.SubCategory;
                    int currentPermits = Singleton<PermitManager>.Instance.GetPermitOwnedCountForSubCategory (subCategoryId);
                    IAppItem item2 = Singleton<PermitManager>.Instance.GetPermitItemForSubCategory (subCategoryId);
                    // The dialog receives the permit item for this item's subcategory together
                    // with the number of those permits already owned.
                    Permit permit = new Permit(item2.ItemId, currentPermits);
                    PermitNeededViewController vc = new PermitNeededViewController(permit, item);
                    PermitNeededViewController.Present (vc, ViewPresentation.Immediate);
                }
                                
                return false;
            }
        }
        else if(item.CellBoardItem.FavorCost > 0)
        {
            if(!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(item.CellBoardItem.FavorCost, CurrencyType.Gems))
            {
                // Not enough gems
                if(popDialogs) {
                    // The action built for this item is passed to the gem upsell as its callback.
                    GameActionHighlightItemInMarket action = new GameActionHighlightItemInMarket(itemId, true, Direction.Undefined);
                    Singleton<AppUpsellManager>.Instance.DisplayGemUpsell(item.CellBoardItem.FavorCost, itemId, action.Execute);
                }
                return false; 
            }
        }
        else if(item.CellBoardItem.CurrencyCost.IsValid())
        {
            ICurrencyCost cost = item.CellBoardItem.CurrencyCost;
            if(!CurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAffordAll(cost))
            {
                // Not enough currency
                if(popDialogs) {
                    CurrencyNeededViewController.Present(new CurrencyNeededViewController(cost, item), ViewPresentation.Immediate);
                }
                return false;
            }
        }
        else
        {
            int currencyCost = item.CellBoardItem.LegacyCurrencyCost;
            if(!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(currencyCost, CurrencyType.Coins))
            {
                if(popDialogs) {
                    // HandleCoinPackagePurchase is passed as the callback, and it repeats the
                    // stored tap.
                    Singleton<AppUpsellManager>.Instance.DisplayCoinUpsell(currencyCost, HandleCoinPackagePurchase); // Not enough coins
                }                
                return false;
            }
        }
        return true;
    }

    public void HandleCoinPackagePurchase()
    {
        // Repeats the pending tap once. OnItemTapped stores the id again, so it is reset to 0
        // afterwards to prevent further repeats.
        if(this._selectedItemId != 0)
        {
            OnItemTapped(this._selectedItemId);
            this._selectedItemId = 0;
        }
    }

    public void OpenPermitInfoDialog()
    {
        PermitInfoViewController.Present(new PermitInfoViewController(), ViewPresentation.Immediate);
    }
    
    public void OnCloseButtonPressed()
    {
        this.Dismiss();
        GameModeManager.Instance.EnableGameMode<LocalBoardMode>();
    }
    

    public void ToggleTooltip(RectTransform view, RectTransform sourceButton, int itemId)
    {
        // If no tooltip is showing, a new one is created for the item, pointing up from the source
        // button; a tap while a tooltip is showing dismisses it instead.
        if(this._shopItemTooltipViewController == null ||
           !this._shopItemTooltipViewController.IsShowing())
        {
            this._shopItemTooltipViewController = new ShopItemTooltipViewController(view, sourceButton, itemId, Direction.Up);
            ShopItemTooltipViewController.Present (this._shopItemTooltipViewController);
        }
        else
        {
            this._shopItemTooltipViewController.Dismiss();
            this._shopItemTooltipViewController = null;
        }
    }

    void OnStorageChanged() {
        // Dropped even when no view is loaded, so the next read reflects the new storage contents.
        this.ShopItemList = null; // rebuild list
        
        if(this._shopView != null)
        {
            ReloadData(); // refresh UI
        }

        // When the storage category runs out of items, the market closes and the board returns to
        // local mode. IsStorageCategory being true guarantees CurrentCategory is non-null when
        // HasItems is called.
        if(!this.IsEditingItem &&
           this.IsStorageCategory && 
           !this.CurrentCategory.HasItems())
        {
            CoroutineHelper.StartCoroutine(this.DismissAfterDelay());
        }
    }

    IEnumerator DismissAfterDelay() {
        // Waits until the end of the current frame before tearing the view down, so the rest of
        // this storage change is handled first.
        yield return new WaitForEndOfFrame();
        this.Dismiss();
        GameModeManager.Instance.EnableGameMode<LocalBoardMode>();
    }
    
    void HandleOnUserCurrencyChanged (CurrencyType currencyType)
    {
        // Only coin and gem changes reload the items; other currency types are ignored.
        if (currencyType == CurrencyType.Coins ||
            currencyType == CurrencyType.Gems)
        {
            if(_shopView != null)
            {
                ReloadItems();
            }
        }
    }
    
    private bool HasSubcategories {
        get {
            return !this.SubcategoryList.IsEmpty ();
        }
    }

    private bool IsBusinessSubcategory {
        get {
            return this.CurrentCategory != null &&
                   this.CurrentCategory.IsBusinessCategory();
        }
    }

    private bool IsStorageCategory {
        get {
            return this.CurrentCategory != null &&
                   this.CurrentCategory.IsStorageCategory();
        }
    }
    
    private bool HasItems {
        get {
            return this.ShopItemList.Count > 0;
        }
    }
    private void ShowItemList(bool isVisible) {
    
        // While an item is being edited (category -1), the list is forced hidden whatever is
        // requested.
        if(!IsEditingItem) {
            _isShowingItemList = isVisible;
        } else {
            _isShowingItemList = false;
        }
        
        if(_shopView != null) {
            _shopView.ShowItemList(_isShowingItemList);  
        }
    }

    private void MarkSeenItems() {
        // Items in the featured category (index 0) are never marked seen; in other categories only
        // unlocked items are, and reading ShopItemList here may rebuild the list.
        if(this.SelectedCategoryIndex == kFeaturedCategoryIndex) {
            return;
        }
        
        List<IAppItem> itemList = this.ShopItemList;
        for(int i = 0; i < itemList.Count; i++) {
            IAppItem item = itemList[i];
            if(item.IsUnlocked) {
                SeenFlagManager.MarkSeen(item.ItemId.ToString(), SeenFlagType.Item, true);
            }
        }
    }

    ShopSubCategoryCollectionViewController _subcategoryCollectionViewController;
    ShopSubCategoryCollectionViewController SubCategoryCollectionViewController {
        get {
            // Built on first access from the view's subcategory collection view and the badging
            // delegate current at that moment, so it needs a loaded view; OnViewDismiss disposes
            // it.
            if(_subcategoryCollectionViewController == null) {
                _subcategoryCollectionViewController = new ShopSubCategoryCollectionViewController(_shopView.SubCategoryCollectionView, this, _badgingDelegate);
                _subcategoryCollectionViewController.ReloadData();
            }
            return _subcategoryCollectionViewController; 
        }
    }
}
}

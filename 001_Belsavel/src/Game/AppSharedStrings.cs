/*
 * Provides display text as static read-only properties, each asking the shared string table
 * singleton, reached through the alias below, for one fixed key and returning whatever comes back.
 * The class stores nothing, so every read is a fresh lookup and callers always see the table's
 * current contents. The only setup it needs is for that singleton to be reachable. Keys are passed
 * exactly as written. Some carry a group prefix before a colon, such as CURRENCY or FAILURE, and
 * some carry none.
 */
using Belsavel.Core;
using GameContextAppStringsModel = Belsavel.Core.AppStrings;

namespace Belsavel.Game {


    /// <summary>
    /// Every member is static and no instance state exists, so the class only groups the lookups;
    /// creating an instance gains nothing.
    /// </summary>
    public class AppSharedStrings {

        /// <summary>
        /// No group prefix here; the getter does no normalizing, so the key must match the table
        /// entry character for character.
        /// </summary>
        public static string SuccessHeader { 
            get { return GameContextAppStringsModel.Instance.StringForKey("SUCCESS_HEADER"); }
        }

        /// <summary>
        /// Three lock-reason strings follow, one per kind of requirement; these getters only fetch
        /// text, so deciding which reason applies is up to the caller.
        /// </summary>
        public static string ItemLockedLevelString { 
            get { return GameContextAppStringsModel.Instance.StringForKey("ITEM_LOCKED_LEVEL_STRING"); }
        }

        public static string ItemLockedMasteryStarsString { 
            get { return GameContextAppStringsModel.Instance.StringForKey("ITEM_LOCKED_MASTERY_STARS_STRING"); }
        }

        public static string ItemLockedMaxLevelString { 
            get { return GameContextAppStringsModel.Instance.StringForKey("ITEM_LOCKED_MAX_LEVEL_STRING"); }
        }

        /// <summary>
        /// The format comes back as stored; any values it expects are filled in by the caller,
        /// since this getter does no formatting.
        /// </summary>
        public static string ItemLockedMessageFormat { 
            get { return GameContextAppStringsModel.Instance.StringForKey("ITEM_LOCKED_MESSAGE_FORMAT"); }
        }

        /// <summary>
        /// Like the locked-message format, the limit and max formats are returned unfilled and are
        /// independent keys.
        /// </summary>
        public static string ItemLimitMessageFormat { 
            get { return GameContextAppStringsModel.Instance.StringForKey("ITEM_LIMIT_MESSAGE_FORMAT"); }
        }

        public static string ItemMaxMessageFormat { 
            get { return GameContextAppStringsModel.Instance.StringForKey("ITEM_MAX_MESSAGE_FORMAT"); }
        }

        /// <summary>
        /// From here on, the group prefix is part of the key string itself; the getter adds
        /// nothing, so moving a key to another group means editing the literal.
        /// </summary>
        public static string GemStore { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CURRENCY:GEM_STORE"); }
        }

        public static string CoinStore { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CURRENCY:COIN_STORE"); }
        }

        /// <summary>
        /// This is only the general failure title; each shortage case has its own body key below.
        /// </summary>
        public static string FailMessageTitle { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FAILURE:FAIL_MESSAGE_TITLE"); }
        }

        public static string FailMessageBodyNotEnoughFavor { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FAILURE:FAIL_MESSAGE_BODY_NOT_ENOUGH_FAVOR"); }
        }

        public static string FailMessageBodyNotEnoughCoins { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FAILURE:FAIL_MESSAGE_BODY_NOT_ENOUGH_COINS"); }
        }

        public static string FailMessageBodyNotEnoughCounters { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FAILURE:FAIL_MESSAGE_BODY_NOT_ENOUGH_COUNTERS"); }
        }

        /// <summary>
        /// Each failure body is its own key, so a new failure case needs both a table entry and a
        /// new getter here.
        /// </summary>
        public static string FailMessageBodyTooManyFBFriends { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FAILURE:FAIL_MESSAGE_BODY_TOO_MANY_FB_FRIENDS"); }
        }

        public static string FailMessageBodySocialNoSelections { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FAILURE:FAIL_MESSAGE_BODY_SOCIAL_NO_SELECTIONS"); }
        }

        /// <summary>
        /// The permit case has a dedicated title key in addition to its body, next to the general
        /// title above.
        /// </summary>
        public static string FailMessageTitleNotEnoughPermits { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FAILURE:FAIL_MESSAGE_TITLE_NOT_ENOUGH_PERMITS"); }
        }

        public static string FailMessageBodyNotEnoughPermits { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FAILURE:FAIL_MESSAGE_BODY_NOT_ENOUGH_PERMITS"); }
        }

        /// <summary>
        /// This key is unprefixed, although the failure keys around it carry one; keep it exactly
        /// as written.
        /// </summary>
        public static string ConfirmMessageBodyUseUniversalPermits { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CONFIRM_MESSAGE_BODY_USE_UNIVERSAL_PERMITS"); }
        }

        /// <summary>
        /// Returns table text, not an identifier value; like the next getter, it only reads the key
        /// shown.
        /// </summary>
        public static string MobId { 
            get { return GameContextAppStringsModel.Instance.StringForKey("MOB_ID"); }
        }

        public static string UserId { 
            get { return GameContextAppStringsModel.Instance.StringForKey("USER_ID"); }
        }

        /// <summary>
        /// Two separate confirmation keys follow; neither getter looks at any purchase data, so
        /// callers pick the one that fits.
        /// </summary>
        public static string CurrencyPurchaseFavorAmountConfirmation { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CURRENCY:CURRENCY_PURCHASE_FAVOR_AMOUNT_CONFIRMATION"); }
        }

        public static string CurrencyPurchaseCurrencyAmountConfirmation { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CURRENCY:CURRENCY_PURCHASE_CURRENCY_AMOUNT_CONFIRMATION"); }
        }

        /// <summary>
        /// Template text only; nothing version-related is read here, so the caller supplies the
        /// values.
        /// </summary>
        public static string AppVersionFormat { 
            get { return GameContextAppStringsModel.Instance.StringForKey("APP_VERSION_FORMAT"); }
        }

        public static string ItemStoredSuccessMessage { 
            get { return GameContextAppStringsModel.Instance.StringForKey("ITEM_STORED_SUCCESS_MESSAGE"); }
        }

        public static string StorageUpgradeCapacity { 
            get { return GameContextAppStringsModel.Instance.StringForKey("STORAGE_UPGRADE_CAPACITY"); }
        }

        /// <summary>
        /// Connect and logout labels are distinct keys; switching between them is left to the
        /// caller.
        /// </summary>
        public static string FBConnectButtonString { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FACEBOOK:FB_CONNECT_BUTTON_STRING"); }
        }

        public static string FBLogoutButtonString { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FACEBOOK:FB_LOGOUT_BUTTON_STRING"); }
        }

        /// <summary>
        /// The three button labels under the SOCIAL prefix share no state and can be read in any
        /// order.
        /// </summary>
        public static string SocialButtonGifts { 
            get { return GameContextAppStringsModel.Instance.StringForKey("SOCIAL:SOCIAL_BUTTON_GIFTS"); }
        }

        public static string SocialButtonRequests { 
            get { return GameContextAppStringsModel.Instance.StringForKey("SOCIAL:SOCIAL_BUTTON_REQUESTS"); }
        }

        public static string SocialButtonFriends { 
            get { return GameContextAppStringsModel.Instance.StringForKey("SOCIAL:SOCIAL_BUTTON_FRIENDS"); }
        }

        /// <summary>
        /// Received, sent and requested gift labels mirror the three buttons above but are separate
        /// table entries.
        /// </summary>
        public static string SocialReceivedGifts { 
            get { return GameContextAppStringsModel.Instance.StringForKey("SOCIAL:SOCIAL_RECEIVED_GIFTS"); }
        }

        public static string SocialSentGifts { 
            get { return GameContextAppStringsModel.Instance.StringForKey("SOCIAL:SOCIAL_SENT_GIFTS"); }
        }

        public static string SocialRequestedGifts { 
            get { return GameContextAppStringsModel.Instance.StringForKey("SOCIAL:SOCIAL_REQUESTED_GIFTS"); }
        }

        public static string FBInviteFriends { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FACEBOOK:FB_INVITE_FRIENDS"); }
        }

        public static string FBSelectFriends { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FACEBOOK:FB_SELECT_FRIENDS"); }
        }

        public static string FBRequestFromFriends { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FACEBOOK:FB_REQUEST_FROM_FRIENDS"); }
        }

        public static string FBLoginReward { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FACEBOOK:FB_LOGIN_REWARD"); }
        }

        /// <summary>
        /// The coming-soon header and body are fetched by two independent lookups.
        /// </summary>
        public static string FBComingSoonHeader { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FACEBOOK:FB_COMING_SOON_HEADER"); }
        }

        public static string FBComingSoon { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FACEBOOK:FB_COMING_SOON"); }
        }

        public static string FBMaxQuickServe { 
            get { return GameContextAppStringsModel.Instance.StringForKey("FACEBOOK:FB_MAX_QUICK_SERVE"); }
        }

        /// <summary>
        /// A separate NoQuests key further down uses the same QUEST prefix; the two are unrelated
        /// table entries.
        /// </summary>
        public static string QuestNoQuestHeader { 
            get { return GameContextAppStringsModel.Instance.StringForKey("QUEST:QUEST_NO_QUEST_HEADER"); }
        }

        public static string QuestNoQuestMessage { 
            get { return GameContextAppStringsModel.Instance.StringForKey("QUEST:QUEST_NO_QUEST_MESSAGE"); }
        }

        /// <summary>
        /// The upsell texts come as title/body pairs for favor and for coins, each half its own
        /// key.
        /// </summary>
        public static string UpsellFavorTitle { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CURRENCY:UPSELL_FAVOR_TITLE"); }
        }

        public static string UpsellFavorBody { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CURRENCY:UPSELL_FAVOR_BODY"); }
        }

        public static string UpsellCoinsTitle { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CURRENCY:UPSELL_COINS_TITLE"); }
        }

        public static string UpsellCoinsBody { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CURRENCY:UPSELL_COINS_BODY"); }
        }

        public static string CurrencyBonusAmount { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CURRENCY:CURRENCY_BONUS_AMOUNT"); }
        }

        /// <summary>
        /// Inventory-full and raw-goods-full are separate messages under the STORAGE prefix.
        /// </summary>
        public static string InventoryIsFull { 
            get { return GameContextAppStringsModel.Instance.StringForKey("STORAGE:INVENTORY_IS_FULL"); }
        }

        public static string RawGoodsIsFull { 
            get { return GameContextAppStringsModel.Instance.StringForKey("STORAGE:RAW_GOODS_IS_FULL"); }
        }

        public static string ItemsInStorage { 
            get { return GameContextAppStringsModel.Instance.StringForKey("STORAGE:ITEMS_IN_STORAGE"); }
        }

        /// <summary>
        /// This sits among the storage strings, but its key has no STORAGE prefix and is looked up
        /// as ITEMS_IN_ORDERS exactly.
        /// </summary>
        public static string ItemsInOrders { 
            get { return GameContextAppStringsModel.Instance.StringForKey("ITEMS_IN_ORDERS"); }
        }

        /// <summary>
        /// The CRAFT-prefixed keys here and below are interleaved with two unprefixed upgrade keys;
        /// the prefix must be kept per key.
        /// </summary>
        public static string StartCraft { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CRAFT:START_CRAFT"); }
        }

        public static string UpgradeIndustryHeader { 
            get { return GameContextAppStringsModel.Instance.StringForKey("UPGRADE_INDUSTRY_HEADER"); }
        }

        public static string UpgradeIndustry { 
            get { return GameContextAppStringsModel.Instance.StringForKey("UPGRADE_INDUSTRY"); }
        }

        public static string CraftingQueueFull { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CRAFT:CRAFTING_QUEUE_FULL"); }
        }

        /// <summary>
        /// Three queue-state labels; any value shown with them is added by the caller.
        /// </summary>
        public static string CraftReadyIn { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CRAFT:CRAFT_READY_IN"); }
        }

        public static string CraftReadyToCollect { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CRAFT:CRAFT_READY_TO_COLLECT"); }
        }

        public static string CraftInQueue { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CRAFT:CRAFT_IN_QUEUE"); }
        }

        /// <summary>
        /// The store texts come as header/body pairs for house, business and civic, after a general
        /// store header.
        /// </summary>
        public static string StoreHeader { 
            get { return GameContextAppStringsModel.Instance.StringForKey("STORAGE:STORE_HEADER"); }
        }

        public static string StoreHouseHeader { 
            get { return GameContextAppStringsModel.Instance.StringForKey("STORAGE:STORE_HOUSE_HEADER"); }
        }

        public static string StoreHouse { 
            get { return GameContextAppStringsModel.Instance.StringForKey("STORAGE:STORE_HOUSE"); }
        }

        public static string StoreBusinessHeader { 
            get { return GameContextAppStringsModel.Instance.StringForKey("STORAGE:STORE_BUSINESS_HEADER"); }
        }

        public static string StoreBusiness { 
            get { return GameContextAppStringsModel.Instance.StringForKey("STORAGE:STORE_BUSINESS"); }
        }

        public static string StoreCivicHeader { 
            get { return GameContextAppStringsModel.Instance.StringForKey("STORAGE:STORE_CIVIC_HEADER"); }
        }

        public static string StoreCivic { 
            get { return GameContextAppStringsModel.Instance.StringForKey("STORAGE:STORE_CIVIC"); }
        }

        public static string StorageEmptyFloatingText { 
            get { return GameContextAppStringsModel.Instance.StringForKey("STORAGE:STORAGE_EMPTY_FLOATING_TEXT"); }
        }

        public static string NoQuests { 
            get { return GameContextAppStringsModel.Instance.StringForKey("QUEST:NO_QUESTS"); }
        }

        public static string XPTooltipInfo { 
            get { return GameContextAppStringsModel.Instance.StringForKey("XP_TOOLTIP_INFO"); }
        }

        /// <summary>
        /// Each edit-mode warning has a singular key and a _PLURAL twin; these getters do no
        /// counting, so the caller chooses by count.
        /// </summary>
        public static string EditLosePopulation { 
            get { return GameContextAppStringsModel.Instance.StringForKey("EDIT_MODE:EDIT_LOSE_POPULATION"); }
        }

        public static string EditLoseRegularBusiness { 
            get { return GameContextAppStringsModel.Instance.StringForKey("EDIT_MODE:EDIT_LOSE_REGULAR_BUSINESS"); }
        }

        public static string EditLoseMasteredBusiness { 
            get { return GameContextAppStringsModel.Instance.StringForKey("EDIT_MODE:EDIT_LOSE_MASTERED_BUSINESS"); }
        }

        public static string EditLosePopulationPlural { 
            get { return GameContextAppStringsModel.Instance.StringForKey("EDIT_MODE:EDIT_LOSE_POPULATION_PLURAL"); }
        }

        public static string EditLoseRegularBusinessPlural { 
            get { return GameContextAppStringsModel.Instance.StringForKey("EDIT_MODE:EDIT_LOSE_REGULAR_BUSINESS_PLURAL"); }
        }

        public static string EditLoseMasteredBusinessPlural { 
            get { return GameContextAppStringsModel.Instance.StringForKey("EDIT_MODE:EDIT_LOSE_MASTERED_BUSINESS_PLURAL"); }
        }

        /// <summary>
        /// The revenue variant has no plural twin, unlike the three pairs above.
        /// </summary>
        public static string EditLoseMasteredBusinessRevenue { 
            get { return GameContextAppStringsModel.Instance.StringForKey("EDIT_MODE:EDIT_LOSE_MASTERED_BUSINESS_REVENUE"); }
        }

        /// <summary>
        /// There are two collection-message variants, with and without businesses; nothing here
        /// checks which case applies.
        /// </summary>
        public static string RevenueCollectionMessageWithBusinesses { 
            get { return GameContextAppStringsModel.Instance.StringForKey("REVENUE:REVENUE_COLLECTION_MESSAGE_WITH_BUSINESSES"); }
        }

        public static string RevenueCollectionMessageWithoutBusinesses { 
            get { return GameContextAppStringsModel.Instance.StringForKey("REVENUE:REVENUE_COLLECTION_MESSAGE_WITHOUT_BUSINESSES"); }
        }

        /// <summary>
        /// The next five keys carry no group prefix, unlike the container and market keys after
        /// them. The craft-source key also lacks the CRAFT prefix used earlier.
        /// </summary>
        public static string ExpansionLockedPOI { 
            get { return GameContextAppStringsModel.Instance.StringForKey("EXPANSION_LOCKED_POI"); }
        }

        public static string RepairHeader { 
            get { return GameContextAppStringsModel.Instance.StringForKey("REPAIR_HEADER"); }
        }

        public static string CraftSourceCraftAt { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CRAFT_SOURCE_CRAFT_AT"); }
        }

        public static string BaseGoodsSourceOrderAt { 
            get { return GameContextAppStringsModel.Instance.StringForKey("BASE_GOODS_SOURCE_ORDER_AT"); }
        }

        public static string BusinessDailyRevenue { 
            get { return GameContextAppStringsModel.Instance.StringForKey("BUSINESS_DAILY_REVENUE"); }
        }

        /// <summary>
        /// Current and maximum capacity are separate CONTAINER keys.
        /// </summary>
        public static string ContainerCapacity { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CONTAINER:CONTAINER_CAPACITY"); }
        }

        public static string ContainerMaxCapacity { 
            get { return GameContextAppStringsModel.Instance.StringForKey("CONTAINER:CONTAINER_MAX_CAPACITY"); }
        }

        /// <summary>
        /// The market tooltip counts also come as singular/plural pairs, for mastery and for
        /// mystery crates.
        /// </summary>
        public static string ShopItemTooltipMasteryCount { 
            get { return GameContextAppStringsModel.Instance.StringForKey("MARKET:SHOP_ITEM_TOOLTIP_MASTERY_COUNT"); }
        }

        public static string ShopItemTooltipMasteryCountPlural { 
            get { return GameContextAppStringsModel.Instance.StringForKey("MARKET:SHOP_ITEM_TOOLTIP_MASTERY_COUNT_PLURAL"); }
        }

        public static string ShopItemTooltipMysteryCrateCount { 
            get { return GameContextAppStringsModel.Instance.StringForKey("MARKET:SHOP_ITEM_TOOLTIP_MYSTERY_CRATE_COUNT"); }
        }

        public static string ShopItemTooltipMysteryCrateCountPlural { 
            get { return GameContextAppStringsModel.Instance.StringForKey("MARKET:SHOP_ITEM_TOOLTIP_MYSTERY_CRATE_COUNT_PLURAL"); }
        }

        /// <summary>
        /// This is a separate key from BusinessDailyRevenue above, although the names overlap.
        /// </summary>
        public static string ShopItemTooltipDailyRevenue { 
            get { return GameContextAppStringsModel.Instance.StringForKey("MARKET:SHOP_ITEM_TOOLTIP_DAILY_REVENUE"); }
        }

        /// <summary>
        /// The view variant of the mystery-crate count has no plural twin, unlike the tooltip pair
        /// above.
        /// </summary>
        public static string ShopItemViewMysteryCrateCount { 
            get { return GameContextAppStringsModel.Instance.StringForKey("MARKET:SHOP_ITEM_VIEW_MYSTERY_CRATE_COUNT"); }
        }

    
    }
}

/*
 * Writes game objects to a protobuf stream by turning an integer key into a typed call.
 * protobuf-net's TypeModel base invokes the Serialize override with a key and a boxed value. The
 * switch casts the value to the one type bound to that key and passes it, with the same
 * ProtoWriter, to the Write overload for that type. The method keeps no state of its own; the
 * writer is the only object it shares, and it hands it on untouched. The key and the value's
 * runtime type must agree, because the cast is the only check made before writing.
 */
using ProtoBuf;
using ProtoBuf.Meta;

using Belsavel.Core.GameContext;
using Belsavel.CellBoard;
using Belsavel.Currency;
using Belsavel.Items;
using Belsavel.Levels;
using Belsavel.Core.Initialization;
using Belsavel.ReplayEvent;
using Belsavel.Core.AppConstants;
using Belsavel.DecorationNodes;
using Belsavel.OrderBoard;
using Belsavel.Social;
using Belsavel.BundlePacks;
using Belsavel.Market;
using Belsavel.CurrencyShop;
using Belsavel.Crafting;
using Belsavel.EndGameBundles;
using Belsavel.GlobalCraftQueue;
using Belsavel.Loot;
using Belsavel.Energy;
using Belsavel.RewardedVideoAds;
using Belsavel.UserStat;
using Belsavel.Tutorials;
using Belsavel.Puzzle;
using Belsavel.LimitedTimeSpaces;
using Belsavel.LimitedTimeEvents;
using Belsavel.PerformanceTracking.ChangeEvents;
using Belsavel.Test;
using Belsavel.Game;
using Belsavel.Ads;
using Belsavel.Core.Editor;
using Belsavel.Game.Items;
using Belsavel.DisplayNotice;
using Belsavel.Core.ChangeEvents;
using Belsavel.Shop;
using Belsavel.Game.ChangeEvents;
using Belsavel.Core.API;
using Belsavel.EntityComponentSystem;
using Belsavel.Core.SocialSignOn;
using Belsavel.WorldEvent.ChangeEvents;
using Belsavel.Core;
using Belsavel.Items.ChangeEvents;
using Belsavel.PerformanceTracking;
using Belsavel.Social.ChangeEvents;
using Belsavel.WorldEvent;
using Belsavel.Game.WorldEvent;
using Belsavel.Game.Trade.ChangeEvents;
using Belsavel.Game.Trade;
using Belsavel.Game.DisplayNotice;

namespace Belsavel.Core.Protobuf {
	public sealed partial class GarnoLor : TypeModel {

        /// <summary>
        /// Writes one value to the protobuf stream, picking the typed Write overload from a numeric
        /// type key. Each key selects exactly one concrete type, and the cast in that case must
        /// match the runtime type of value. If it doesn't, the cast throws InvalidCastException
        /// before anything reaches dest. Keys run from 0 to 509 with no gaps. A key outside that
        /// range matches no case and has no default, so the method returns without writing anything
        /// and without raising an error. The pairing of number to type is the whole contract:
        /// renumbering or inserting a case changes which overload an existing key reaches.
        /// </summary>
        protected override void Serialize(int key, object value, ProtoWriter dest) {
            // Dispatch is a plain switch on int, so each lookup is a jump on the key rather than a
            // reflection call. The cost does not grow with the number of registered types.
            switch (key) {
			// Keys 0 through 16 are map-shaped messages. Examples are friend and level maps, the
			// preload map, and schedules keyed by id.
			case 0:
				// For reference-type messages, a null value passes the cast unchanged and is
				// handed to the overload as null. What happens next depends on that Write
				// overload, not on this switch.
				Write(((Belsavel.Core.GameContext.AppStringsMessage)value), dest);
				// The break ends the case after its single Write call, so exactly one overload
				// runs for a matched key. The extra semicolon after it is an empty statement and
				// changes nothing; the same pattern repeats in every case below.
				break;;
case 1:
				// The Write overload is chosen at compile time from the static type the cast
				// produces, not from the runtime type of value. Replacing the type named in a cast
				// sends the key to a different Write overload with no other change, as long as an
				// overload for the new type exists.
				Write(((Belsavel.CellBoard.CTAInfoMessage)value), dest);
				break;;
case 2:
				// GameCurrencyExchangeRateList has no Message suffix, like the types at keys 78,
				// 84, 136, 179 and 274. Searching for a key by a naming pattern can therefore miss
				// entries, so match on the full type name instead.
				// GameCurrencyExchangeRateMessage, which matches this list by name, has its own
				// key, 188.
				Write(((Belsavel.Currency.GameCurrencyExchangeRateList)value), dest);
				break;;
case 3:
				// ItemGrantScheduleMessage here and ItemGrantSchedulesMessage at key 4 differ by
				// one letter. They are separate cast targets, so a single schedule sent with key 4
				// throws InvalidCastException unless its runtime type is, or derives from, the
				// plural type. ItemGrantsAtThresholdMessage has its own key, 211.
				Write(((Belsavel.Items.ItemGrantScheduleMessage)value), dest);
				break;;
case 4:
				Write(((Belsavel.Items.ItemGrantSchedulesMessage)value), dest);
				break;;
case 5:
				// The friend map here and the level map at key 6 match by name with
				// LevelsLeaderboardFriendMessage (222) and LevelsLeaderboardLevelMessage (223),
				// and LevelsLeaderboardMessage sits at 224. A map and one of its entries are
				// written through different keys, so the caller must pick the key from the object
				// it actually holds.
				Write(((Belsavel.Levels.LevelsLeaderboardFriendMapMessage)value), dest);
				break;;
case 6:
				Write(((Belsavel.Levels.LevelsLeaderboardLevelMapMessage)value), dest);
				break;;
case 7:
				// PrefabPreloadMapMessage shares its namespace with PrefabPreloadInfoMessage (265)
				// and PreloadedPrefabEntryMessage (266). All three have distinct keys, and the
				// namespace prefix in each cast ties them to Belsavel.Core.Initialization even
				// though that namespace is also imported.
				Write(((Belsavel.Core.Initialization.PrefabPreloadMapMessage)value), dest);
				break;;
case 8:
				// The ReplayEvent cases at keys 8, 9 and 10 are neighbours only because of where
				// they sort within this block. ReplayEventRewardsMessage (301) and
				// ReplayEventRewardTierDictionaryMessage (40) are other reward-named types from
				// the same namespace, each bound to its own key.
				Write(((Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage)value), dest);
				break;;
case 9:
				Write(((Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage)value), dest);
				break;;
case 10:
				Write(((Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage)value), dest);
				break;;
case 11:
				// SharedQuestProgressMapMessage is the map form. QuestProgressMessage at key 280
				// is a separate type from the same namespace. Passing one under the other's key
				// fails at this cast, before dest receives any bytes.
				Write(((Belsavel.Core.GameContext.SharedQuestProgressMapMessage)value), dest);
				break;;
case 12:
				// StoreProductTypeToMapMessage is one of three store product shapes: this map,
				// StoreProductMessage at 349 and StoreProductListMessage at 406. Each has to be
				// written under the key that names its exact type.
				Write(((Belsavel.Shop.StoreProductTypeToMapMessage)value), dest);
				break;;
case 13:
				// TrackingPreferenceDetailsMessage, from the same Belsavel.Core.AppConstants
				// namespace, is bound separately at key 357, so the preference and its details
				// never share a key.
				Write(((Belsavel.Core.AppConstants.TrackingPreferenceMessage)value), dest);
				break;;
case 14:
				// UserDefinedNodesMessage (plural) here and UserDefinedNodeMessage (singular) at
				// key 379 differ by one letter. Passing a single node with key 14 throws at the
				// cast unless its runtime type is, or derives from, the plural type.
				Write(((Belsavel.DecorationNodes.UserDefinedNodesMessage)value), dest);
				break;;
case 15:
				// Keys 15 and 16 hold the user's scheduled grants overall and per schedule.
				// UserScheduledItemGrantPerThresholdMessage is at key 390. Each of these types is
				// written through its own key.
				Write(((Belsavel.Items.UserScheduledItemGrantsMessage)value), dest);
				break;;
case 16:
				Write(((Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage)value), dest);
				break;;
case 17:
				// Keys 17 through 54 are the keyed dictionary wrappers, ordered alphabetically by
				// type name. They include the generic Int/String-to-X dictionaries at 29-33 and
				// 44-47.
				Write(((Belsavel.OrderBoard.ActiveOrdersDictionaryMessage)value), dest);
				break;;
case 18:
				// This dictionary, AppRequestInfoMessage (107) and AppRequestInfoGroupMessage
				// (106) are all separate keys within Belsavel.Social, even though their names
				// share the AppRequestInfo stem.
				Write(((Belsavel.Social.AppRequestInfoDictionaryMessage)value), dest);
				break;;
case 19:
				// This type is written without a namespace prefix, so it resolves through the
				// using directives or the global namespace. Adding a type of the same simple name
				// to one of the imported namespaces would make this cast ambiguous.
				Write(((AssetMetaInfoDictionaryMessage)value), dest);
				break;;
case 20:
				// BundlePacksDictionaryMessage is the dictionary. BundlePackMessage (120),
				// BundlePacksInfoMessage (122) and UserBundlePackMessage (378) come from the same
				// namespace and each has its own key.
				Write(((Belsavel.BundlePacks.BundlePacksDictionaryMessage)value), dest);
				break;;
case 21:
				Write(((Belsavel.Market.CategorySlotDictionaryMessage)value), dest);
				break;;
case 22:
				Write(((Belsavel.CurrencyShop.CoinPackageDictionaryMessage)value), dest);
				break;;
case 23:
				// CraftDictionaryMessage in Belsavel.Crafting and AppCraftMessage at key 413 in
				// Belsavel.Game are different types with different keys, even though their names
				// share a stem.
				Write(((Belsavel.Crafting.CraftDictionaryMessage)value), dest);
				break;;
case 24:
				Write(((Belsavel.EndGameBundles.EndGameBundleDictionaryMessage)value), dest);
				break;;
case 25:
				// Belsavel.Items.EntityDictionaryMessage matches EntityMessage (166) by name,
				// while the game-specific AppEntityMessage is at 418. The namespace written in the
				// cast decides which type this key accepts.
				Write(((Belsavel.Items.EntityDictionaryMessage)value), dest);
				break;;
case 26:
				// Expansion types are spread over several keys. They are this dictionary,
				// UserExpansionDictionaryMessage (49), ExpansionMessage (170),
				// UserExpansionMessage (380) and AppExpansionMessage (420) in Belsavel.Game. An
				// expansion object only writes under the key of its exact type.
				Write(((Belsavel.CellBoard.ExpansionDictionaryMessage)value), dest);
				break;;
case 27:
				Write(((Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage)value), dest);
				break;;
case 28:
				// GlobalCraftQueue types occupy keys 28, 50, 199, 382 and 383, with
				// AppGlobalCraftQueueMessage at 423. They are separate cast targets despite the
				// shared prefix.
				Write(((Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage)value), dest);
				break;;
case 29:
				// Keys 29 through 33 cover int-keyed dictionaries with float, int array, int,
				// string array and string values.
				Write(((IntToFloatDictionaryMessage)value), dest);
				break;;
case 30:
				// IntToIntArrayDictionaryMessage and IntToStringArrayDictionaryMessage (32) are
				// dictionaries with array values. The standalone IntArrayMessage (209) and
				// StringArrayMessage (352) are separate keys and cannot be written through these
				// two.
				Write(((IntToIntArrayDictionaryMessage)value), dest);
				break;;
case 31:
				Write(((IntToIntDictionaryMessage)value), dest);
				break;;
case 32:
				Write(((IntToStringArrayDictionaryMessage)value), dest);
				break;;
case 33:
				Write(((IntToStringDictionaryMessage)value), dest);
				break;;
case 34:
				// Belsavel.Items.ItemDictionaryMessage is a different type from
				// Belsavel.CellBoard.UserItemDictionaryMessage at key 51. Both names contain
				// ItemDictionary, but they live in different namespaces with different keys.
				Write(((Belsavel.Items.ItemDictionaryMessage)value), dest);
				break;;
case 35:
				// ItemLootDictionaryMessage here comes from Belsavel.Loot.
				// Belsavel.Game.AppItemLootDictionaryMessage at key 85 has a near-identical name,
				// and the namespace prefix in each cast keeps the two keys apart.
				Write(((Belsavel.Loot.ItemLootDictionaryMessage)value), dest);
				break;;
case 36:
				// LevelDataDictionaryMessage and LevelProgressDictionaryMessage (37) match by name
				// with LevelDataMessage (219) and LevelProgressMessage (220). A single level entry
				// has to use those later keys.
				Write(((Belsavel.Levels.LevelDataDictionaryMessage)value), dest);
				break;;
case 37:
				Write(((Belsavel.Levels.LevelProgressDictionaryMessage)value), dest);
				break;;
case 38:
				Write(((Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage)value), dest);
				break;;
case 39:
				Write(((Belsavel.Core.GameContext.QuestDictionaryMessage)value), dest);
				break;;
case 40:
				Write(((Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage)value), dest);
				break;;
case 41:
				// The two RewardedVideoAds dictionary names at keys 41 and 42 differ only in
				// RewardPlacementToSequence versus RewardSequenceIdToSequence. Both are fully
				// qualified, so a misspelt name fails to compile rather than resolving to some
				// other type.
				Write(((Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage)value), dest);
				break;;
case 42:
				Write(((Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage)value), dest);
				break;;
case 43:
				// SharedUserStatDictionaryMessage and UserStatSubkeyDictionaryMessage (53) both
				// come from Belsavel.UserStat. In this switch they are unrelated keys with no
				// shared handling.
				Write(((Belsavel.UserStat.SharedUserStatDictionaryMessage)value), dest);
				break;;
case 44:
				// Keys 44 through 47 cover string-keyed dictionaries with bool, float, int and
				// string values.
				Write(((StringToBoolDictionaryMessage)value), dest);
				break;;
case 45:
				Write(((StringToFloatDictionaryMessage)value), dest);
				break;;
case 46:
				Write(((StringToIntDictionaryMessage)value), dest);
				break;;
case 47:
				Write(((StringToStringDictionaryMessage)value), dest);
				break;;
case 48:
				// UserActiveOrdersPerBoardDictionaryMessage and ActiveOrdersDictionaryMessage (17)
				// both come from Belsavel.OrderBoard but have separate keys. An order dictionary
				// of one shape cannot be written under the other's key.
				Write(((Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage)value), dest);
				break;;
case 49:
				Write(((Belsavel.CellBoard.UserExpansionDictionaryMessage)value), dest);
				break;;
case 50:
				Write(((Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage)value), dest);
				break;;
case 51:
				// UserItemDictionaryMessage comes from Belsavel.CellBoard, the same namespace as
				// UserItemMessage (385), not from Belsavel.Items like the item dictionary at 34.
				Write(((Belsavel.CellBoard.UserItemDictionaryMessage)value), dest);
				break;;
case 52:
				Write(((Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage)value), dest);
				break;;
case 53:
				Write(((Belsavel.UserStat.UserStatSubkeyDictionaryMessage)value), dest);
				break;;
case 54:
				Write(((Belsavel.Tutorials.UserTutorialProgressDictionaryMessage)value), dest);
				break;;
case 55:
				// Keys 55 through 76 are the list wrappers, again ordered alphabetically by type
				// name.
				Write(((Belsavel.Items.CellBoardItemListMessage)value), dest);
				break;;
case 56:
				// DecorationNodeListMessage and DecorationNodeTypeListMessage (57) match by name
				// with DecorationNodeMessage (151) and DecorationNodeTypeMessage (153).
				// DecorationNodeTypeEntryMessage has yet another key, 152, so each node shape
				// needs its own key.
				Write(((Belsavel.DecorationNodes.DecorationNodeListMessage)value), dest);
				break;;
case 57:
				Write(((Belsavel.DecorationNodes.DecorationNodeTypeListMessage)value), dest);
				break;;
case 58:
				// GameCurrencyListMessage differs from UserGameCurrencyListMessage (75) and
				// UserGameCurrencyCapListMessage (74). GameCurrencyMessage (189) and
				// UserGameCurrencyCapMessage (381) have their own keys.
				Write(((Belsavel.Currency.GameCurrencyListMessage)value), dest);
				break;;
case 59:
				// Types under Belsavel.Gate are written fully qualified, because that namespace has
				// no using directive in this file.
				Write(((Belsavel.Gate.GateListMessage)value), dest);
				break;;
case 60:
				Write(((Belsavel.Gate.GateProgressListMessage)value), dest);
				break;;
case 61:
				Write(((Belsavel.Items.ItemListMessage)value), dest);
				break;;
case 62:
				// LimitedTimeEventListMessage and LimitedTimeEventProgressListMessage (63) match
				// by name with LimitedTimeEventMessage (225) and LimitedTimeEventProgressMessage
				// (226), which are written through those keys.
				Write(((Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage)value), dest);
				break;;
case 63:
				Write(((Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage)value), dest);
				break;;
case 64:
				Write(((Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage)value), dest);
				break;;
case 65:
				// Belsavel.Loot.LootDropListMessage is separate from
				// Belsavel.Game.AppLootDropListMessage at key 91. The LootEntry and LootPool lists
				// at 66 and 67 match by name with LootEntryMessage (238) and LootPoolMessage
				// (239).
				Write(((Belsavel.Loot.LootDropListMessage)value), dest);
				break;;
case 66:
				Write(((Belsavel.Loot.LootEntryListMessage)value), dest);
				break;;
case 67:
				Write(((Belsavel.Loot.LootPoolListMessage)value), dest);
				break;;
case 68:
				Write(((Belsavel.Puzzle.PuzzleItemRewardListMessage)value), dest);
				break;;
case 69:
				Write(((Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage)value), dest);
				break;;
case 70:
				Write(((Belsavel.ReplayEvent.ReplayEventLeaderboardUserListMessage)value), dest);
				break;;
case 71:
				// ReplayEventListMessage is the list and ReplayEventMessage (294) has a separate
				// key. A single replay event sent under this key throws at the cast unless its
				// type is, or derives from, the list type.
				Write(((Belsavel.ReplayEvent.ReplayEventListMessage)value), dest);
				break;;
case 72:
				Write(((Belsavel.ReplayEvent.ReplayEventProgressListMessage)value), dest);
				break;;
case 73:
				// TutorialListMessage, TutorialMessage (366) and TutorialStepMessage (369) are
				// three keys in Belsavel.Tutorials, so a tutorial, its steps and a list of
				// tutorials are each written through their own case.
				Write(((Belsavel.Tutorials.TutorialListMessage)value), dest);
				break;;
case 74:
				Write(((Belsavel.Currency.UserGameCurrencyCapListMessage)value), dest);
				break;;
case 75:
				Write(((Belsavel.Currency.UserGameCurrencyListMessage)value), dest);
				break;;
case 76:
				Write(((Belsavel.Loot.UserLootTrackingListMessage)value), dest);
				break;;
// AppFirstTimeUserOrdersMessage (plural, this key), AppFirstTimeUserOrderMessage (421) and
// AppFirstTimeUserOrdersPerBusinessMessage (422) are three distinct keys in Belsavel.Game. Their
// names differ only by a letter or a suffix.
case 77:
				// Keys 77 through 94 are Belsavel.Game types: schedules, maps and lists specific to
				// this game. They sit apart from the shared types.
				Write(((Belsavel.Game.AppFirstTimeUserOrdersMessage)value), dest);
				break;;
case 78:
				// AppOrderBoardFeaturedCraftItemIds is bound by this exact name without a Message
				// suffix. Renaming the type changes this cast and leaves the key number as it is.
				Write(((Belsavel.Game.AppOrderBoardFeaturedCraftItemIds)value), dest);
				break;;
case 79:
				Write(((Belsavel.Game.AppOrdersSeenCountsMessage)value), dest);
				break;;
case 80:
				// This type lives in Belsavel.Game.WorldEvent, while Belsavel.WorldEvent holds
				// other world event types. Both namespaces are imported, and the full prefix ties
				// this cast to the game one. The related badging info types use keys 443 and 444.
				Write(((Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage)value), dest);
				break;;
case 81:
				Write(((Belsavel.Game.ContainerPartsScheduleMessage)value), dest);
				break;;
case 82:
				Write(((Belsavel.Game.OrderDifficultyStarsScheduleMessage)value), dest);
				break;;
case 83:
				Write(((Belsavel.Game.SpawnScheduleMessage)value), dest);
				break;;
case 84:
				// UserResponseTextLastSeen has no Message suffix, like a few other types in this
				// switch. Its key is bound by this exact name.
				Write(((Belsavel.Game.UserResponseTextLastSeen)value), dest);
				break;;
case 85:
				Write(((Belsavel.Game.AppItemLootDictionaryMessage)value), dest);
				break;;
case 86:
				// AppTimedOrderSetBalloonDistributionsDictionaryMessage is the dictionary form.
				// AppTimedOrderSetBalloonDistributionMessage (438) and
				// AppTimedOrderSetBalloonDistributionsMessage (439) are separate keys that differ
				// from each other by one letter.
				Write(((Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage)value), dest);
				break;;
case 87:
				// CityHallLevelDictionaryMessage here and CityHallLevelMessage at 448 have
				// separate keys. The city hall upgrade change events sit at 449 to 451.
				Write(((Belsavel.Game.CityHallLevelDictionaryMessage)value), dest);
				break;;
case 88:
				Write(((Belsavel.Game.PersonalizedItemNameDictionaryMessage)value), dest);
				break;;
case 89:
				Write(((Belsavel.Game.TrainStationDataDictionaryMessage)value), dest);
				break;;
case 90:
				// AppItemListMessage is in Belsavel.Game.Items, but AppItemMessage at key 425 is
				// in Belsavel.Game. The two casts name different namespaces even though the list
				// and item names match.
				Write(((Belsavel.Game.Items.AppItemListMessage)value), dest);
				break;;
case 91:
				Write(((Belsavel.Game.AppLootDropListMessage)value), dest);
				break;;
case 92:
				Write(((Belsavel.Game.AppRepairOrderSetEntityListMessage)value), dest);
				break;;
case 93:
				// CitizenResponseListMessage (93) and ProgressionHintListMessage (94) match by
				// name with CitizenResponseMessage (447) and ProgressionHintMessage (470), which
				// sit in the later Belsavel.Game block.
				Write(((Belsavel.Game.CitizenResponseListMessage)value), dest);
				break;;
case 94:
				Write(((Belsavel.Game.ProgressionHintListMessage)value), dest);
				break;;
case 95:
				// Keys 95 through 400 are the single messages, change events and requests, in
				// roughly alphabetical order of simple type name across all namespaces. A new type
				// placed in alphabetical position would shift every later key. Appending keeps
				// existing keys stable.
				Write(((Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage)value), dest);
				break;;
case 96:
				// Change events in this block come from several namespaces, including
				// Core.ChangeEvents, CellBoard.ChangeEvents, Social.ChangeEvents and
				// WorldEvent.ChangeEvents. The namespace in each cast is part of what a key
				// accepts.
				Write(((Belsavel.Core.ChangeEvents.AddCellChangeEventMessage)value), dest);
				break;;
case 97:
				Write(((Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage)value), dest);
				break;;
case 98:
				Write(((Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage)value), dest);
				break;;
case 99:
				Write(((Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage)value), dest);
				break;;
case 100:
				// Each platform's store transaction has its own key: Amazon at 100, Apple at 103
				// and Google Play at 200. CachedTransactionMessage (128) and
				// StoreTransactionResponseMessage (350) are separate again, so a transaction has
				// to be sent under its own platform type's key.
				Write(((Belsavel.Shop.AmazonMarketTransactionMessage)value), dest);
				break;;
case 101:
				Write(((Belsavel.DisplayNotice.AnnouncementNoticeMessage)value), dest);
				break;;
case 102:
				Write(((Belsavel.Core.Initialization.AppConfigFieldsMessage)value), dest);
				break;;
case 103:
				Write(((Belsavel.Shop.AppleStoreTransactionMessage)value), dest);
				break;;
case 104:
				// ApplyChangesMessage from Belsavel.Core.API is a different cast target from
				// ChangeEventMessageList (136). A list of change events sent under this key throws
				// InvalidCastException unless its runtime type is, or derives from,
				// ApplyChangesMessage.
				Write(((Belsavel.Core.API.ApplyChangesMessage)value), dest);
				break;;
case 105:
				Write(((Belsavel.Social.AppRequestHistoryMessage)value), dest);
				break;;
case 106:
				Write(((Belsavel.Social.AppRequestInfoGroupMessage)value), dest);
				break;;
case 107:
				Write(((Belsavel.Social.AppRequestInfoMessage)value), dest);
				break;;
case 108:
				Write(((Belsavel.Social.AppRequestLimitMessage)value), dest);
				break;;
case 109:
				Write(((Belsavel.Social.AppRequestUserInfoMessage)value), dest);
				break;;
case 110:
				Write(((Belsavel.Core.AppVersionsMessage)value), dest);
				break;;
case 111:
				Write(((Belsavel.Core.AssetLODDeviceTierCacheMessage)value), dest);
				break;;
case 112:
				Write(((Belsavel.Core.AssetMetaInfoMessage)value), dest);
				break;;
case 113:
				Write(((Belsavel.Loot.BaseLootDropMessage)value), dest);
				break;;
case 114:
				Write(((Belsavel.Items.BoardItemSummariesMessage)value), dest);
				break;;
case 115:
				Write(((Belsavel.Items.BoardItemSummaryMessage)value), dest);
				break;;
case 116:
				Write(((Belsavel.CellBoard.BoardMessage)value), dest);
				break;;
case 117:
				Write(((Belsavel.BundlePacks.BundlePackContentMessage)value), dest);
				break;;
case 118:
				Write(((Belsavel.BundlePacks.BundlePackCriteriaMessage)value), dest);
				break;;
case 119:
				Write(((Belsavel.BundlePacks.BundlePackDisplayInfoMessage)value), dest);
				break;;
case 120:
				Write(((Belsavel.BundlePacks.BundlePackMessage)value), dest);
				break;;
case 121:
				Write(((Belsavel.DisplayNotice.BundlePackNoticeMessage)value), dest);
				break;;
case 122:
				Write(((Belsavel.BundlePacks.BundlePacksInfoMessage)value), dest);
				break;;
case 123:
				Write(((Belsavel.Core.ChangeEvents.BuyAllConstructablePartsChangeEventMessage)value), dest);
				break;;
case 124:
				Write(((Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage)value), dest);
				break;;
case 125:
				Write(((Belsavel.Core.ChangeEvents.BuyAndStoreItemChangeEventMessage)value), dest);
				break;;
case 126:
				Write(((Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage)value), dest);
				break;;
case 127:
				Write(((Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage)value), dest);
				break;;
case 128:
				Write(((Belsavel.Shop.CachedTransactionMessage)value), dest);
				break;;
case 129:
				// CallResultMessage, RequestMessage (302), ResponseMessage (304) and ErrorMessage
				// (167) are all Belsavel.Core.API types with separate keys. Which one is written
				// depends only on the key the caller passes with the object.
				Write(((Belsavel.Core.API.CallResultMessage)value), dest);
				break;;
case 130:
				Write(((Belsavel.Market.CategorySlotMessage)value), dest);
				break;;
case 131:
				Write(((Belsavel.Market.CategorySubcategoryPairMessage)value), dest);
				break;;
case 132:
				Write(((Belsavel.Items.CellBoardItemMessage)value), dest);
				break;;
case 133:
				Write(((Belsavel.Core.ChangeEvents.CellChangeEventMessage)value), dest);
				break;;
case 134:
				Write(((Belsavel.CellBoard.CellMessage)value), dest);
				break;;
case 135:
				// ChangeEventMessage (135) and ChangeEventMessageList (136) sit among the concrete
				// change events. Which one a value is written as depends only on the key the
				// caller passes, not on any subtype check here.
				Write(((Belsavel.Core.ChangeEvents.ChangeEventMessage)value), dest);
				break;;
case 136:
				Write(((Belsavel.Core.ChangeEvents.ChangeEventMessageList)value), dest);
				break;;
case 137:
				Write(((Belsavel.CellBoard.CitizenMessage)value), dest);
				break;;
case 138:
				Write(((Belsavel.CurrencyShop.CoinPackageMessage)value), dest);
				break;;
case 139:
				Write(((Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage)value), dest);
				break;;
case 140:
				Write(((Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage)value), dest);
				break;;
case 141:
				Write(((Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage)value), dest);
				break;;
case 142:
				Write(((Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage)value), dest);
				break;;
case 143:
				Write(((Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage)value), dest);
				break;;
case 144:
				Write(((Belsavel.Core.ContentPackagesMessage)value), dest);
				break;;
case 145:
				Write(((Belsavel.Currency.CostMessage)value), dest);
				break;;
case 146:
				Write(((Belsavel.Crafting.CraftMessage)value), dest);
				break;;
case 147:
				Write(((Belsavel.Crafting.CraftPartMessage)value), dest);
				break;;
case 148:
				Write(((Belsavel.Crafting.CraftProductMessage)value), dest);
				break;;
case 149:
				Write(((Belsavel.DisplayNotice.DailyBonusNoticeMessage)value), dest);
				break;;
case 150:
				Write(((Belsavel.Core.API.DebugForceSDVUpdateMessage)value), dest);
				break;;
case 151:
				Write(((Belsavel.DecorationNodes.DecorationNodeMessage)value), dest);
				break;;
case 152:
				Write(((Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage)value), dest);
				break;;
case 153:
				Write(((Belsavel.DecorationNodes.DecorationNodeTypeMessage)value), dest);
				break;;
case 154:
				// The global:: qualifier forces lookup from the root namespace. A type named
				// DetailsViewMessage in Belsavel.Core.Protobuf or an imported namespace can
				// therefore not capture this cast. The same applies to the other global:: casts
				// below.
				Write(((global::DetailsViewMessage)value), dest);
				break;;
case 155:
				Write(((Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage)value), dest);
				break;;
case 156:
				Write(((Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage)value), dest);
				break;;
case 157:
				Write(((Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage)value), dest);
				break;;
case 158:
				Write(((Belsavel.DisplayNotice.DisplayNoticeMessage)value), dest);
				break;;
case 159:
				Write(((Belsavel.DisplayNotice.DisplayNoticesMessage)value), dest);
				break;;
case 160:
				Write(((Belsavel.PerformanceTracking.ChangeEvents.DownloadSampleMessage)value), dest);
				break;;
case 161:
				Write(((Belsavel.DisplayNotice.DynamicItemNoticeMessage)value), dest);
				break;;
case 162:
				Write(((Belsavel.Core.ChangeEvents.DynamicNoticeGiftChangeEventMessage)value), dest);
				break;;
case 163:
				Write(((Belsavel.Core.EditUsernameMessage)value), dest);
				break;;
case 164:
				Write(((Belsavel.EndGameBundles.EndGameBundleInfoMessage)value), dest);
				break;;
case 165:
				Write(((Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage)value), dest);
				break;;
case 166:
				Write(((Belsavel.Items.EntityMessage)value), dest);
				break;;
case 167:
				// ErrorMessage is a class whose nested enum ErrorType is bound separately at key
				// 505. Writing the whole message and writing only its error type use different
				// keys and different kinds of cast: a reference cast here, an unboxing cast there.
				Write(((Belsavel.Core.API.ErrorMessage)value), dest);
				break;;
case 168:
				Write(((Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage)value), dest);
				break;;
case 169:
				Write(((Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage)value), dest);
				break;;
case 170:
				Write(((Belsavel.CellBoard.ExpansionMessage)value), dest);
				break;;
case 171:
				Write(((global::ExpirationViewMessage)value), dest);
				break;;
case 172:
				Write(((Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage)value), dest);
				break;;
case 173:
				Write(((Belsavel.Core.API.FacebookLoginMessage)value), dest);
				break;;
case 174:
				Write(((Belsavel.Core.API.FacebookLogoutMessage)value), dest);
				break;;
case 175:
				Write(((Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage)value), dest);
				break;;
case 176:
				Write(((Belsavel.Core.API.FacebookUpdateGameFriendsMessage)value), dest);
				break;;
case 177:
				Write(((Belsavel.Social.FacebookUserInfoMessage)value), dest);
				break;;
case 178:
				Write(((Belsavel.DisplayNotice.FBLoginNoticeMessage)value), dest);
				break;;
case 179:
				// FBXData and ProtoProcessedSkinnedFBXData (274) both come from
				// Belsavel.Core.Editor. Neither name ends in Message, and they are separate keys.
				Write(((Belsavel.Core.Editor.FBXData)value), dest);
				break;;
case 180:
				Write(((Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage)value), dest);
				break;;
case 181:
				Write(((Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage)value), dest);
				break;;
case 182:
				Write(((Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage)value), dest);
				break;;
case 183:
				Write(((Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage)value), dest);
				break;;
case 184:
				Write(((Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage)value), dest);
				break;;
case 185:
				// GameContextMessage and GameSettingsMessage (190) are separate keys within
				// Belsavel.Core.GameContext, as are UserInfoMessage (384), UserProgressMessage
				// (387) and UserSettingsMessage (391).
				Write(((Belsavel.Core.GameContext.GameContextMessage)value), dest);
				break;;
case 186:
				Write(((Belsavel.Currency.GameCurrencyAmountGroupMessage)value), dest);
				break;;
case 187:
				Write(((Belsavel.Currency.GameCurrencyAmountMessage)value), dest);
				break;;
case 188:
				Write(((Belsavel.Currency.GameCurrencyExchangeRateMessage)value), dest);
				break;;
case 189:
				Write(((Belsavel.Currency.GameCurrencyMessage)value), dest);
				break;;
case 190:
				Write(((Belsavel.Core.GameContext.GameSettingsMessage)value), dest);
				break;;
case 191:
				Write(((Belsavel.Gate.GateMessage)value), dest);
				break;;
case 192:
				Write(((Belsavel.Gate.GatePassOptionsMessage)value), dest);
				break;;
case 193:
				Write(((Belsavel.Gate.GateProgressMessage)value), dest);
				break;;
case 194:
				Write(((Belsavel.Core.API.GetGroupDataMessage)value), dest);
				break;;
case 195:
				Write(((Belsavel.Core.API.GetLeaderboardMessage)value), dest);
				break;;
case 196:
				Write(((Belsavel.Core.API.GetNewsMessage)value), dest);
				break;;
case 197:
				Write(((Belsavel.Core.API.GetReplayEventLeaderboardMessage)value), dest);
				break;;
case 198:
				Write(((Belsavel.Core.GameContext.GiftMessage)value), dest);
				break;;
case 199:
				Write(((Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage)value), dest);
				break;;
case 200:
				Write(((Belsavel.Shop.GooglePlayTransactionMessage)value), dest);
				break;;
case 201:
				Write(((Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage)value), dest);
				break;;
case 202:
				Write(((Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage)value), dest);
				break;;
case 203:
				Write(((Belsavel.CellBoard.GroundBlockMessage)value), dest);
				break;;
case 204:
				Write(((Belsavel.CellBoard.GroundMessage)value), dest);
				break;;
case 205:
				Write(((Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage)value), dest);
				break;;
case 206:
				Write(((Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage)value), dest);
				break;;
case 207:
				Write(((global::IllustrationViewMessage)value), dest);
				break;;
case 208:
				Write(((Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage)value), dest);
				break;;
case 209:
				// IntArrayMessage is cast without any namespace, like the types at 19, 29 to 33,
				// 44 to 47, 316, 352 and 395. The type it means is whatever that simple name
				// resolves to from Belsavel.Core.Protobuf and the using directives above.
				Write(((IntArrayMessage)value), dest);
				break;;
case 210:
				Write(((global::IntroViewMessage)value), dest);
				break;;
case 211:
				Write(((Belsavel.Items.ItemGrantsAtThresholdMessage)value), dest);
				break;;
case 212:
				Write(((Belsavel.Loot.ItemLootMessage)value), dest);
				break;;
case 213:
				Write(((Belsavel.Items.ItemMessage)value), dest);
				break;;
case 214:
				Write(((Belsavel.Items.ItemPartMessage)value), dest);
				break;;
case 215:
				Write(((Belsavel.Items.ItemQuantityMessage)value), dest);
				break;;
case 216:
				Write(((Belsavel.EntityComponentSystem.ItemRequirementComponentMessage)value), dest);
				break;;
case 217:
				Write(((Belsavel.Core.ItemRequirementMessage)value), dest);
				break;;
case 218:
				Write(((Belsavel.Items.ItemSummariesMessage)value), dest);
				break;;
case 219:
				Write(((Belsavel.Levels.LevelDataMessage)value), dest);
				break;;
case 220:
				Write(((Belsavel.Levels.LevelProgressMessage)value), dest);
				break;;
case 221:
				Write(((Belsavel.Core.LevelScheduleMessage)value), dest);
				break;;
case 222:
				Write(((Belsavel.Levels.LevelsLeaderboardFriendMessage)value), dest);
				break;;
case 223:
				Write(((Belsavel.Levels.LevelsLeaderboardLevelMessage)value), dest);
				break;;
case 224:
				Write(((Belsavel.Levels.LevelsLeaderboardMessage)value), dest);
				break;;
case 225:
				Write(((Belsavel.LimitedTimeEvents.LimitedTimeEventMessage)value), dest);
				break;;
case 226:
				Write(((Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage)value), dest);
				break;;
case 227:
				Write(((Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage)value), dest);
				break;;
case 228:
				Write(((Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage)value), dest);
				break;;
case 229:
				Write(((Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage)value), dest);
				break;;
case 230:
				Write(((Belsavel.Core.ChangeEvents.LocalNotificationsCanceledChangeEventMessage)value), dest);
				break;;
case 231:
				Write(((Belsavel.Core.ChangeEvents.LocalNotificationsScheduledChangeEventMessage)value), dest);
				break;;
case 232:
				// LoginMessage and LoginResponseMessage (233) are Belsavel.Core.API types.
				// LoginSuccessChangeEventMessage (234) comes from Belsavel.Core.ChangeEvents
				// instead, so the three login-related objects each need their own key.
				Write(((Belsavel.Core.API.LoginMessage)value), dest);
				break;;
case 233:
				Write(((Belsavel.Core.API.LoginResponseMessage)value), dest);
				break;;
case 234:
				Write(((Belsavel.Core.ChangeEvents.LoginSuccessChangeEventMessage)value), dest);
				break;;
case 235:
				Write(((Belsavel.Core.ChangeEvents.LootChangeEventMessage)value), dest);
				break;;
case 236:
				Write(((Belsavel.Loot.LootDropItemRewardMessage)value), dest);
				break;;
case 237:
				Write(((Belsavel.Loot.LootDropKeyRewardMessage)value), dest);
				break;;
case 238:
				Write(((Belsavel.Loot.LootEntryMessage)value), dest);
				break;;
case 239:
				Write(((Belsavel.Loot.LootPoolMessage)value), dest);
				break;;
case 240:
				Write(((Belsavel.DisplayNotice.MandatoryNoticeMessage)value), dest);
				break;;
case 241:
				Write(((Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage)value), dest);
				break;;
case 242:
				Write(((Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage)value), dest);
				break;;
case 243:
				Write(((Belsavel.Core.GameContext.NewsMessage)value), dest);
				break;;
case 244:
				Write(((Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage)value), dest);
				break;;
case 245:
				Write(((Belsavel.Core.GameContext.NotificationSettingsMessage)value), dest);
				break;;
case 246:
				Write(((Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage)value), dest);
				break;;
case 247:
				Write(((Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage)value), dest);
				break;;
case 248:
				Write(((Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage)value), dest);
				break;;
case 249:
				Write(((Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage)value), dest);
				break;;
case 250:
				Write(((Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage)value), dest);
				break;;
case 251:
				Write(((Belsavel.Core.API.OrderBoardUpdateTicketsMessage)value), dest);
				break;;
case 252:
				Write(((Belsavel.OrderBoard.OrderDiscardComponentMessage)value), dest);
				break;;
case 253:
				Write(((Belsavel.OrderBoard.OrderItemRewardsComponentMessage)value), dest);
				break;;
case 254:
				// Belsavel.OrderBoard.OrderMessage and Belsavel.Game.AppOrderMessage (429) have
				// separate keys. An order object is accepted only under the key of its exact type
				// or a base type.
				Write(((Belsavel.OrderBoard.OrderMessage)value), dest);
				break;;
case 255:
				Write(((Belsavel.Energy.OutOfEnergyPromotionMessage)value), dest);
				break;;
case 256:
				Write(((Belsavel.Core.PackageMessage)value), dest);
				break;;
case 257:
				Write(((Belsavel.Core.ChangeEvents.PassGateChangeEventMessage)value), dest);
				break;;
case 258:
				Write(((Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage)value), dest);
				break;;
case 259:
				// The Belsavel.Test types sit at 259 to 261. ObjectLoggerResultsMessage follows
				// PerformanceTestResultsMessage here, so keys in this block cannot always be found
				// by alphabetical search alone.
				Write(((Belsavel.Test.PerformanceTestMessage)value), dest);
				break;;
case 260:
				Write(((Belsavel.Test.PerformanceTestResultsMessage)value), dest);
				break;;
case 261:
				Write(((Belsavel.Test.ObjectLoggerResultsMessage)value), dest);
				break;;
case 262:
				Write(((Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage)value), dest);
				break;;
case 263:
				Write(((Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage)value), dest);
				break;;
case 264:
				// PlaceWallTileChangeEventMessage is a Belsavel.Game.ChangeEvents type placed
				// among the shared types, not in the game blocks at 77 to 94 and 407 to 502. Its
				// key is 264, next to PlaceGroundTileChangeEventMessage.
				Write(((Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage)value), dest);
				break;;
case 265:
				Write(((Belsavel.Core.Initialization.PrefabPreloadInfoMessage)value), dest);
				break;;
case 266:
				Write(((Belsavel.Core.Initialization.PreloadedPrefabEntryMessage)value), dest);
				break;;
case 267:
				Write(((Belsavel.Ads.PromotionAdDialogItemMessage)value), dest);
				break;;
case 268:
				Write(((Belsavel.Ads.PromotionAdDialogMessage)value), dest);
				break;;
case 269:
				Write(((Belsavel.Ads.PromotionAdIconItemMessage)value), dest);
				break;;
case 270:
				Write(((Belsavel.Ads.PromotionAdIconMessage)value), dest);
				break;;
case 271:
				Write(((Belsavel.Ads.PromotionAdMenuItemMessage)value), dest);
				break;;
case 272:
				Write(((Belsavel.Ads.PromotionAdMenuMessage)value), dest);
				break;;
case 273:
				Write(((Belsavel.Ads.PromotionAdsMessage)value), dest);
				break;;
case 274:
				Write(((Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData)value), dest);
				break;;
case 275:
				Write(((Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage)value), dest);
				break;;
case 276:
				Write(((Belsavel.Puzzle.PuzzleItemRewardMessage)value), dest);
				break;;
case 277:
				Write(((Belsavel.Core.GameContext.PuzzleUserInfoMessage)value), dest);
				break;;
case 278:
				Write(((Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage)value), dest);
				break;;
case 279:
				Write(((Belsavel.Core.GameContext.QuestMessage)value), dest);
				break;;
case 280:
				Write(((Belsavel.Core.GameContext.QuestProgressMessage)value), dest);
				break;;
case 281:
				// QuestRewardsMessage is looked up from the root namespace, while QuestMessage
				// (279), QuestProgressMessage (280), QuestCriterionMessage (283) and
				// QuestTaskMessage (284) come from Belsavel.Core.GameContext.
				Write(((global::QuestRewardsMessage)value), dest);
				break;;
case 282:
				Write(((Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage)value), dest);
				break;;
case 283:
				Write(((Belsavel.Core.GameContext.QuestCriterionMessage)value), dest);
				break;;
case 284:
				Write(((Belsavel.Core.GameContext.QuestTaskMessage)value), dest);
				break;;
case 285:
				// RateThisGameDeclinedChangeEventMessage is named like a change event but its cast
				// uses Belsavel.DisplayNotice, the same namespace as RateThisGameNoticeMessage at
				// 286. The key follows the namespace as written.
				Write(((Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage)value), dest);
				break;;
case 286:
				Write(((Belsavel.DisplayNotice.RateThisGameNoticeMessage)value), dest);
				break;;
case 287:
				Write(((Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage)value), dest);
				break;;
case 288:
				Write(((Belsavel.Core.GameContext.ReceivedRequestMessage)value), dest);
				break;;
case 289:
				Write(((Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage)value), dest);
				break;;
case 290:
				Write(((Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage)value), dest);
				break;;
case 291:
				Write(((Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage)value), dest);
				break;;
case 292:
				Write(((Belsavel.Core.ChangeEvents.ReplayEventIntroDialogSeenChangeEventMessage)value), dest);
				break;;
case 293:
				Write(((Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage)value), dest);
				break;;
case 294:
				Write(((Belsavel.ReplayEvent.ReplayEventMessage)value), dest);
				break;;
case 295:
				// This type lives in Belsavel.Puzzle.DisplayNotice, not Belsavel.DisplayNotice like
				// the other notice messages. The full path is required because that namespace is
				// not imported.
				Write(((Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage)value), dest);
				break;;
case 296:
				Write(((Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage)value), dest);
				break;;
case 297:
				Write(((Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage)value), dest);
				break;;
case 298:
				Write(((Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage)value), dest);
				break;;
case 299:
				Write(((Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage)value), dest);
				break;;
case 300:
				// ReplayEventProgressMessage (300), ReplayEventProgressListMessage (72),
				// ReplayEventProgressChangeEventMessage (298) and
				// ReplayEventProgressLeaderboardMessage (299) share a stem but each has its own
				// key.
				Write(((Belsavel.ReplayEvent.ReplayEventProgressMessage)value), dest);
				break;;
case 301:
				Write(((Belsavel.ReplayEvent.ReplayEventRewardsMessage)value), dest);
				break;;
case 302:
				Write(((Belsavel.Core.API.RequestMessage)value), dest);
				break;;
case 303:
				Write(((Belsavel.Core.API.ResetUserMessage)value), dest);
				break;;
case 304:
				Write(((Belsavel.Core.API.ResponseMessage)value), dest);
				break;;
case 305:
				Write(((Belsavel.EntityComponentSystem.RewardComponentMessage)value), dest);
				break;;
case 306:
				// The RewardedVideoAds config, limiter, placement, sequence entry, sequence and
				// user views messages take keys 306 to 311.
				// UserRewardedVideoAdsRewardSequenceDataMessage is at 389, apart from the rest.
				Write(((Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage)value), dest);
				break;;
case 307:
				Write(((Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage)value), dest);
				break;;
case 308:
				Write(((Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage)value), dest);
				break;;
case 309:
				Write(((Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage)value), dest);
				break;;
case 310:
				Write(((Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage)value), dest);
				break;;
case 311:
				Write(((Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage)value), dest);
				break;;
case 312:
				// RewardItemMessage and its nested ItemRewardType at key 506 have separate keys.
				// The enum key unboxes, while this one is a reference cast that lets a null value
				// through to the overload.
				Write(((Belsavel.Items.RewardItemMessage)value), dest);
				break;;
case 313:
				Write(((global::RewardViewMessage)value), dest);
				break;;
case 314:
				Write(((Belsavel.Puzzle.SaveEditedLevelDataMessage)value), dest);
				break;;
case 315:
				Write(((Belsavel.Puzzle.SaveWorldMessage)value), dest);
				break;;
case 316:
				// SelfDescribingProtobufMessage is dispatched like any other message. Its key is
				// fixed at 316 like the rest, so its self-describing content does not change
				// routing.
				Write(((SelfDescribingProtobufMessage)value), dest);
				break;;
case 317:
				Write(((Belsavel.Core.ChangeEvents.SellCellChangeEventMessage)value), dest);
				break;;
case 318:
				Write(((Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage)value), dest);
				break;;
case 319:
				Write(((Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage)value), dest);
				break;;
case 320:
				Write(((Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage)value), dest);
				break;;
case 321:
				Write(((Belsavel.Social.ChangeEvents.SendGiftChangeEventMessage)value), dest);
				break;;
case 322:
				Write(((Belsavel.Social.ChangeEvents.SendRequestChangeEventMessage)value), dest);
				break;;
case 323:
				// SessionMessage and SetDeviceTokenMessage (324) are Belsavel.Core.API types
				// placed by name among the change events. Nothing in this switch groups them by
				// namespace.
				Write(((Belsavel.Core.API.SessionMessage)value), dest);
				break;;
case 324:
				Write(((Belsavel.Core.API.SetDeviceTokenMessage)value), dest);
				break;;
case 325:
				Write(((Belsavel.Core.AppConstants.SharedConstantsMessage)value), dest);
				break;;
case 326:
				Write(((Belsavel.Core.ChangeEvents.ShownPackChangeEventMessage)value), dest);
				break;;
case 327:
				Write(((Belsavel.OrderBoard.SingleOrderItemRequirementMessage)value), dest);
				break;;
case 328:
				Write(((Belsavel.OrderBoard.SingleOrderRewardMessage)value), dest);
				break;;
case 329:
				Write(((Belsavel.OrderBoard.SingleOrderSlotMessage)value), dest);
				break;;
case 330:
				Write(((Belsavel.OrderBoard.SingleOrderTicketMessage)value), dest);
				break;;
case 331:
				Write(((Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage)value), dest);
				break;;
case 332:
				// The SocialSignOn requests and responses at 332 to 339 are all separate keys,
				// with FacebookSignInParametersMessage at 175 and UpdateSocialProfileMessage at
				// 374 apart from them. A response object will not pass the cast for its request's
				// key.
				Write(((Belsavel.Core.SocialSignOn.SocialLoginMessage)value), dest);
				break;;
case 333:
				Write(((Belsavel.Core.SocialSignOn.SocialNetworkSignInParametersMessage)value), dest);
				break;;
case 334:
				Write(((Belsavel.Core.SocialSignOn.SocialSignInMessage)value), dest);
				break;;
case 335:
				Write(((Belsavel.Core.SocialSignOn.SocialSignInResponseMessage)value), dest);
				break;;
case 336:
				Write(((Belsavel.Core.SocialSignOn.SocialSignOutMessage)value), dest);
				break;;
case 337:
				Write(((Belsavel.Core.SocialSignOn.SocialSignOutResponseMessage)value), dest);
				break;;
case 338:
				Write(((Belsavel.Core.SocialSignOn.SocialUserProfileRequestMessage)value), dest);
				break;;
case 339:
				Write(((Belsavel.Core.SocialSignOn.SocialUserProfileResponseMessage)value), dest);
				break;;
case 340:
				Write(((Belsavel.Core.ChangeEvents.SoundSettingsChangeEventMessage)value), dest);
				break;;
case 341:
				Write(((Belsavel.Core.GameContext.SoundSettingsMessage)value), dest);
				break;;
case 342:
				Write(((Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage)value), dest);
				break;;
case 343:
				Write(((Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage)value), dest);
				break;;
case 344:
				Write(((Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage)value), dest);
				break;;
case 345:
				Write(((Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage)value), dest);
				break;;
case 346:
				// StorageItemMessage has a separate key from the storage-related change events at
				// 125, 157 and 318, and from the cell and wall decoration store and unstore events
				// at 347, 351, 372 and 373.
				Write(((Belsavel.Items.StorageItemMessage)value), dest);
				break;;
case 347:
				Write(((Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage)value), dest);
				break;;
case 348:
				Write(((Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage)value), dest);
				break;;
case 349:
				Write(((Belsavel.Shop.StoreProductMessage)value), dest);
				break;;
case 350:
				Write(((Belsavel.Shop.StoreTransactionResponseMessage)value), dest);
				break;;
case 351:
				Write(((Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage)value), dest);
				break;;
case 352:
				// StringArrayMessage is cast without a namespace, like IntArrayMessage at 209. It
				// is a separate key from IntToStringArrayDictionaryMessage at 32.
				Write(((StringArrayMessage)value), dest);
				break;;
case 353:
				Write(((Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage)value), dest);
				break;;
case 354:
				Write(((Belsavel.Puzzle.TileMessage)value), dest);
				break;;
case 355:
				Write(((Belsavel.Puzzle.TileSlotMessage)value), dest);
				break;;
case 356:
				Write(((Belsavel.Core.ChangeEvents.TrackerChangeEventMessage)value), dest);
				break;;
case 357:
				Write(((Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage)value), dest);
				break;;
case 358:
				// The tutorial action info types at 358 to 364 are each bound to their own key
				// alongside TutorialActionMessage (362). They follow the same cast rule as every
				// other message.
				Write(((Belsavel.Tutorials.TutorialActionCellInfoMessage)value), dest);
				break;;
case 359:
				Write(((Belsavel.Tutorials.TutorialActionCraftInfoMessage)value), dest);
				break;;
case 360:
				Write(((Belsavel.Tutorials.TutorialActionDialogInfoMessage)value), dest);
				break;;
case 361:
				Write(((Belsavel.Tutorials.TutorialActionGameObjectInfoMessage)value), dest);
				break;;
case 362:
				Write(((Belsavel.Tutorials.TutorialActionMessage)value), dest);
				break;;
case 363:
				Write(((Belsavel.Tutorials.TutorialActionPositionInfoMessage)value), dest);
				break;;
case 364:
				Write(((Belsavel.Tutorials.TutorialActionStateInfoMessage)value), dest);
				break;;
case 365:
				// TutorialCompletedChangeEventMessage and the other tutorial change events at 367
				// and 368 live in Belsavel.Tutorials, not in a ChangeEvents namespace. The casts
				// use that namespace as written.
				Write(((Belsavel.Tutorials.TutorialCompletedChangeEventMessage)value), dest);
				break;;
case 366:
				Write(((Belsavel.Tutorials.TutorialMessage)value), dest);
				break;;
case 367:
				Write(((Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage)value), dest);
				break;;
case 368:
				Write(((Belsavel.Tutorials.TutorialSkippedChangeEventMessage)value), dest);
				break;;
case 369:
				Write(((Belsavel.Tutorials.TutorialStepMessage)value), dest);
				break;;
case 370:
				Write(((Belsavel.Levels.UnlockAllLevelsMessage)value), dest);
				break;;
case 371:
				Write(((Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage)value), dest);
				break;;
case 372:
				Write(((Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage)value), dest);
				break;;
case 373:
				Write(((Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage)value), dest);
				break;;
case 374:
				Write(((Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage)value), dest);
				break;;
case 375:
				Write(((Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage)value), dest);
				break;;
case 376:
				Write(((Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage)value), dest);
				break;;
case 377:
				Write(((Belsavel.OrderBoard.UserBufferedOrdersMessage)value), dest);
				break;;
case 378:
				Write(((Belsavel.BundlePacks.UserBundlePackMessage)value), dest);
				break;;
case 379:
				Write(((Belsavel.DecorationNodes.UserDefinedNodeMessage)value), dest);
				break;;
case 380:
				Write(((Belsavel.CellBoard.UserExpansionMessage)value), dest);
				break;;
case 381:
				Write(((Belsavel.Currency.UserGameCurrencyCapMessage)value), dest);
				break;;
case 382:
				Write(((Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage)value), dest);
				break;;
case 383:
				Write(((Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage)value), dest);
				break;;
case 384:
				// UserInfoMessage from Belsavel.Core.GameContext and AppUserInfoMessage at 442
				// from Belsavel.Game are different types. Each is accepted only under its own key.
				Write(((Belsavel.Core.GameContext.UserInfoMessage)value), dest);
				break;;
case 385:
				Write(((Belsavel.CellBoard.UserItemMessage)value), dest);
				break;;
case 386:
				Write(((Belsavel.Loot.UserLootTrackingMessage)value), dest);
				break;;
case 387:
				Write(((Belsavel.Core.GameContext.UserProgressMessage)value), dest);
				break;;
case 388:
				Write(((Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage)value), dest);
				break;;
case 389:
				Write(((Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage)value), dest);
				break;;
case 390:
				Write(((Belsavel.Items.UserScheduledItemGrantPerThresholdMessage)value), dest);
				break;;
case 391:
				Write(((Belsavel.Core.GameContext.UserSettingsMessage)value), dest);
				break;;
case 392:
				Write(((Belsavel.Tutorials.UserTutorialProgressMessage)value), dest);
				break;;
case 393:
				Write(((Belsavel.WorldEvent.UserWorldEventMessage)value), dest);
				break;;
case 394:
				Write(((Belsavel.DisplayNotice.ValuePackNoticeMessage)value), dest);
				break;;
case 395:
				Write(((Vector3Message)value), dest);
				break;;
case 396:
				Write(((Belsavel.CellBoard.WallDecorationMessage)value), dest);
				break;;
case 397:
				Write(((Belsavel.CellBoard.WallFeatureMessage)value), dest);
				break;;
case 398:
				Write(((Belsavel.CellBoard.WallMessage)value), dest);
				break;;
case 399:
				Write(((Belsavel.WorldEvent.WorldEventItemRewardMessage)value), dest);
				break;;
case 400:
				Write(((Belsavel.WorldEvent.WorldEventMessage)value), dest);
				break;;
// CachedTransactionListMessage matches CachedTransactionMessage at 128 by name. The list and a
// single transaction need different keys.
case 401:
				// Keys 401 through 406 are list wrappers that fall outside the earlier 55-76 list
				// block. Their position here keeps keys 0-400 unchanged.
				Write(((Belsavel.Shop.CachedTransactionListMessage)value), dest);
				break;;
case 402:
				// GetInstalledBinaryListMessage in Belsavel.Core.API and
				// InstalledBinaryListMessage at 403 in Belsavel.Core.GameContext differ by a Get
				// prefix and a namespace, and have separate keys.
				Write(((Belsavel.Core.API.GetInstalledBinaryListMessage)value), dest);
				break;;
case 403:
				Write(((Belsavel.Core.GameContext.InstalledBinaryListMessage)value), dest);
				break;;
case 404:
				// OrderSlotListMessage and OrderTicketListMessage (405) differ in name from
				// SingleOrderSlotMessage (329) and SingleOrderTicketMessage (330). Each of these
				// four types has its own key.
				Write(((Belsavel.OrderBoard.OrderSlotListMessage)value), dest);
				break;;
case 405:
				Write(((Belsavel.OrderBoard.OrderTicketListMessage)value), dest);
				break;;
case 406:
				Write(((Belsavel.Shop.StoreProductListMessage)value), dest);
				break;;
case 407:
				// Keys 407 through 502 are Belsavel.Game types, including trade, city hall, order
				// manager, repair order set and timed order events. They are in alphabetical order
				// within this block.
				Write(((Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage)value), dest);
				break;;
case 408:
				// The trade change events come from Belsavel.Game.Trade.ChangeEvents and are mixed
				// among other game types in this block, for example at 446, 453, 459 and 496.
				Write(((Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage)value), dest);
				break;;
case 409:
				// AppCategorySlotMessage and AppCoinPackageMessage (411) are game types separate
				// from Belsavel.Market.CategorySlotMessage (130) and
				// Belsavel.CurrencyShop.CoinPackageMessage (138). They have distinct keys despite
				// the shared stems.
				Write(((Belsavel.Game.AppCategorySlotMessage)value), dest);
				break;;
case 410:
				Write(((Belsavel.Game.AppCellMessage)value), dest);
				break;;
case 411:
				Write(((Belsavel.Game.AppCoinPackageMessage)value), dest);
				break;;
case 412:
				// AppConstantsMessage in Belsavel.Game and SharedConstantsMessage at 325 in
				// Belsavel.Core.AppConstants are separate keys, so each constants object must go
				// through its own case.
				Write(((Belsavel.Game.AppConstantsMessage)value), dest);
				break;;
case 413:
				Write(((Belsavel.Game.AppCraftMessage)value), dest);
				break;;
case 414:
				Write(((Belsavel.Game.AppDecorationNodeMessage)value), dest);
				break;;
case 415:
				// The AppDynamic notices at 415 to 417 live in Belsavel.Game.DisplayNotice, while
				// the notices at 101, 121, 149, 161 and others live in Belsavel.DisplayNotice. The
				// namespace written in each cast decides which type its key accepts.
				Write(((Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage)value), dest);
				break;;
case 416:
				Write(((Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage)value), dest);
				break;;
case 417:
				Write(((Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage)value), dest);
				break;;
case 418:
				Write(((Belsavel.Game.AppEntityMessage)value), dest);
				break;;
case 419:
				Write(((Belsavel.Game.AppExpansionAspirationalItemMessage)value), dest);
				break;;
case 420:
				Write(((Belsavel.Game.AppExpansionMessage)value), dest);
				break;;
case 421:
				Write(((Belsavel.Game.AppFirstTimeUserOrderMessage)value), dest);
				break;;
case 422:
				Write(((Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage)value), dest);
				break;;
case 423:
				Write(((Belsavel.Game.AppGlobalCraftQueueMessage)value), dest);
				break;;
case 424:
				Write(((Belsavel.Game.AppItemLootMessage)value), dest);
				break;;
case 425:
				Write(((Belsavel.Game.AppItemMessage)value), dest);
				break;;
case 426:
				Write(((Belsavel.Game.AppLootDropMessage)value), dest);
				break;;
case 427:
				Write(((Belsavel.Game.AppNotificationScheduleMessage)value), dest);
				break;;
case 428:
				Write(((Belsavel.Game.AppOrderManagerVariablesMessage)value), dest);
				break;;
case 429:
				Write(((Belsavel.Game.AppOrderMessage)value), dest);
				break;;
case 430:
				Write(((Belsavel.Game.AppPlatformAchievementsMessage)value), dest);
				break;;
case 431:
				Write(((Belsavel.Game.AppReminderNotificationScheduleMessage)value), dest);
				break;;
case 432:
				Write(((Belsavel.Game.AppRepairOrderSetEntityMessage)value), dest);
				break;;
case 433:
				Write(((Belsavel.Game.AppRepairOrderSetOrderEntityMessage)value), dest);
				break;;
case 434:
				Write(((Belsavel.Game.AppRepairOrderSetStageEntityMessage)value), dest);
				break;;
case 435:
				// AppTestingActionsChangeEventMessage is a Belsavel.Game.ChangeEvents type and
				// follows the same single-cast rule as every other case in this block.
				Write(((Belsavel.Game.ChangeEvents.AppTestingActionsChangeEventMessage)value), dest);
				break;;
case 436:
				Write(((Belsavel.Game.AppTimedOrderMessage)value), dest);
				break;;
case 437:
				Write(((Belsavel.Game.AppTimedOrderRequirementMessage)value), dest);
				break;;
case 438:
				Write(((Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage)value), dest);
				break;;
case 439:
				Write(((Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage)value), dest);
				break;;
case 440:
				Write(((Belsavel.Game.AppTimedOrderSetMessage)value), dest);
				break;;
case 441:
				Write(((Belsavel.Game.AppTimerComponentMessage)value), dest);
				break;;
case 442:
				Write(((Belsavel.Game.AppUserInfoMessage)value), dest);
				break;;
case 443:
				// AppWorldEventBadgingInfoArrayMessage (443), AppWorldEventBadgingInfoMessage
				// (444) and AppWorldEventBadgingMapMessage (80) are three shapes of badging data.
				// Each has its own key and its own Write overload.
				Write(((Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage)value), dest);
				break;;
case 444:
				Write(((Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage)value), dest);
				break;;
case 445:
				Write(((Belsavel.Game.WorldEvent.AppWorldEventMessage)value), dest);
				break;;
case 446:
				Write(((Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage)value), dest);
				break;;
case 447:
				Write(((Belsavel.Game.CitizenResponseMessage)value), dest);
				break;;
case 448:
				Write(((Belsavel.Game.CityHallLevelMessage)value), dest);
				break;;
case 449:
				Write(((Belsavel.Game.ChangeEvents.CityHallUpgradeCompleteChangeEventMessage)value), dest);
				break;;
case 450:
				Write(((Belsavel.Game.ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage)value), dest);
				break;;
case 451:
				Write(((Belsavel.Game.ChangeEvents.CityHallUpgradeStartChangeEventMessage)value), dest);
				break;;
case 452:
				Write(((Belsavel.Game.ChangeEvents.ClickToFinishExpansionChangeEventMessage)value), dest);
				break;;
case 453:
				Write(((Belsavel.Game.Trade.ChangeEvents.CollectProfitForSaleItemChangeEventMessage)value), dest);
				break;;
case 454:
				Write(((Belsavel.Game.ChangeEvents.CollectRevenueChangeEventMessage)value), dest);
				break;;
case 455:
				Write(((Belsavel.Game.ChangeEvents.ContainerAddCellToSlotChangeEventMessage)value), dest);
				break;;
case 456:
				Write(((Belsavel.Game.ChangeEvents.ContainerRemoveItemFromSlotsChangeEventMessage)value), dest);
				break;;
case 457:
				Write(((Belsavel.Game.ChangeEvents.ContainerUnlockSlotChangeEventMessage)value), dest);
				break;;
case 458:
				Write(((Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage)value), dest);
				break;;
case 459:
				Write(((Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage)value), dest);
				break;;
case 460:
				// GetSideShopMessage and GetTradingPostMessage (461) have separate keys from
				// SideShopMessage (480) and TradingPostMessage (493), so a request type and its
				// matching data type never share a case.
				Write(((Belsavel.Game.Trade.GetSideShopMessage)value), dest);
				break;;
case 461:
				Write(((Belsavel.Game.Trade.GetTradingPostMessage)value), dest);
				break;;
case 462:
				Write(((Belsavel.Game.MasteryStarsRangeMessage)value), dest);
				break;;
case 463:
				Write(((Belsavel.Game.OrderDifficultySpreadScheduleMessage)value), dest);
				break;;
case 464:
				Write(((Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage)value), dest);
				break;;
case 465:
				Write(((Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage)value), dest);
				break;;
case 466:
				Write(((Belsavel.Game.ChangeEvents.OrderManagerCompleteOrderChangeEventMessage)value), dest);
				break;;
case 467:
				Write(((Belsavel.Game.ChangeEvents.OrderManagerFertilizeCooldownOnOrderChangeEventMessage)value), dest);
				break;;
case 468:
				// OrderManagerRefillBufferedOrdersMessage and
				// OrderManagerResetBufferedOrdersMessage (469) are Belsavel.Core.API types placed
				// inside the game block. UserBufferedOrdersMessage, from Belsavel.OrderBoard, is
				// at 377.
				Write(((Belsavel.Core.API.OrderManagerRefillBufferedOrdersMessage)value), dest);
				break;;
case 469:
				Write(((Belsavel.Core.API.OrderManagerResetBufferedOrdersMessage)value), dest);
				break;;
case 470:
				Write(((Belsavel.Game.ProgressionHintMessage)value), dest);
				break;;
case 471:
				Write(((Belsavel.Game.ChangeEvents.RegularCitizenChangeEventMessage)value), dest);
				break;;
case 472:
				Write(((Belsavel.Game.ChangeEvents.RepairOrderSetBuyRepeatableItemChangeEventMessage)value), dest);
				break;;
case 473:
				Write(((Belsavel.Game.ChangeEvents.RepairOrderSetCompleteStageChangeEventMessage)value), dest);
				break;;
case 474:
				Write(((Belsavel.Game.ChangeEvents.RepairOrderSetCompleteStageWithFavorChangeEventMessage)value), dest);
				break;;
case 475:
				Write(((Belsavel.Game.ChangeEvents.RepairOrderSetDeliverOrderChangeEventMessage)value), dest);
				break;;
case 476:
				Write(((Belsavel.Game.ChangeEvents.RepairOrderSetDeliverOrderWithFavorChangeEventMessage)value), dest);
				break;;
case 477:
				Write(((Belsavel.Game.ChangeEvents.RepairOrderSetStartStageChangeEventMessage)value), dest);
				break;;
case 478:
				// SaleItemMessage and TradingPostSaleItemMessage (494) are different types in
				// Belsavel.Game.Trade with different keys.
				Write(((Belsavel.Game.Trade.SaleItemMessage)value), dest);
				break;;
case 479:
				Write(((Belsavel.Game.ChangeEvents.SendClientUserItemsStateChangeEventMessage)value), dest);
				break;;
case 480:
				Write(((Belsavel.Game.Trade.SideShopMessage)value), dest);
				break;;
case 481:
				Write(((Belsavel.Game.SourceInfoMessage)value), dest);
				break;;
case 482:
				Write(((Belsavel.Game.SpawnLimitMessage)value), dest);
				break;;
case 483:
				Write(((Belsavel.Game.SpicedOrderMessage)value), dest);
				break;;
case 484:
				Write(((Belsavel.Game.ChangeEvents.TapOnConstructedCellChangeEventMessage)value), dest);
				break;;
case 485:
				// The timed order events come in pairs that differ only by WithFavor, for example
				// 485 and 488, or 486 and 487. Each variant is a separate type with its own key.
				Write(((Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderChangeEventMessage)value), dest);
				break;;
case 486:
				Write(((Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage)value), dest);
				break;;
case 487:
				Write(((Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage)value), dest);
				break;;
case 488:
				Write(((Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage)value), dest);
				break;;
case 489:
				Write(((Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage)value), dest);
				break;;
case 490:
				// TimedOrderRequestOrderMessage comes from Belsavel.Game.TimedOrderset, which is not
				// imported. The cast therefore needs the full namespace.
				Write(((Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage)value), dest);
				break;;
case 491:
				Write(((Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage)value), dest);
				break;;
case 492:
				Write(((Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage)value), dest);
				break;;
case 493:
				Write(((Belsavel.Game.Trade.TradingPostMessage)value), dest);
				break;;
case 494:
				Write(((Belsavel.Game.Trade.TradingPostSaleItemMessage)value), dest);
				break;;
case 495:
				// TrainStationDataMessage is the single entry and
				// TrainStationDataDictionaryMessage at 89 is the dictionary. They are separate
				// keys.
				Write(((Belsavel.Game.TrainStationDataMessage)value), dest);
				break;;
case 496:
				Write(((Belsavel.Game.Trade.ChangeEvents.UnlockSideShopSlotChangeEventMessage)value), dest);
				break;;
case 497:
				Write(((Belsavel.Game.ChangeEvents.UpdateRoadConnectivityChangeEventMessage)value), dest);
				break;;
case 498:
				Write(((Belsavel.Game.UserGlobalCityHallInfoMessage)value), dest);
				break;;
case 499:
				Write(((Belsavel.Game.UserProgressionHintCacheMessage)value), dest);
				break;;
case 500:
				// UserRepairOrderSetOrderMessage and UserRepairOrderSetStageMessage (501) are
				// separate from the AppRepairOrderSet entity types at 432 to 434 and from the
				// entity list at 92.
				Write(((Belsavel.Game.UserRepairOrderSetOrderMessage)value), dest);
				break;;
case 501:
				Write(((Belsavel.Game.UserRepairOrderSetStageMessage)value), dest);
				break;;
case 502:
				// ContainerPartsListMessage sits at 502, after the User types, out of alphabetical
				// order within this block. ContainerPartsScheduleMessage, with a similar name, is
				// at 81.
				Write(((Belsavel.Game.ContainerPartsListMessage)value), dest);
				break;;
case 503:
				// Keys 503 through 509 are enums, not messages. Casting object to an enum unboxes
				// it, so value must be a boxed value of that enum or its underlying integral type.
				// A null value throws NullReferenceException here instead of passing through as it
				// does for message types.
				Write(((Belsavel.CellBoard.WallOrientation)value), dest);
				break;;
case 504:
				// BuildEnvironment comes from Belsavel.Core.Initialization. Like the other enum
				// keys, it is unboxed directly from value and so needs a boxed number of the
				// matching type.
				Write(((Belsavel.Core.Initialization.BuildEnvironment)value), dest);
				break;;
case 505:
				// ErrorType is nested inside ErrorMessage. The outer type name is part of the
				// cast, so moving the enum out of that class would break this line.
				Write(((Belsavel.Core.API.ErrorMessage.ErrorType)value), dest);
				break;;
case 506:
				// ItemRewardType is nested inside RewardItemMessage and follows the same rule as
				// the nested ErrorType above.
				Write(((Belsavel.Items.RewardItemMessage.ItemRewardType)value), dest);
				break;;
case 507:
				// AssetQuality, Direction and Anchor at 507 to 509 all come from Belsavel.Core.
				// Each is a separate key even if two of them share an underlying integral type.
				Write(((Belsavel.Core.AssetQuality)value), dest);
				break;;
case 508:
				// Direction is unboxed, not converted. A boxed value of an integral type other
				// than the enum's underlying one, such as a long for an int-backed enum, throws
				// InvalidCastException.
				Write(((Belsavel.Core.Direction)value), dest);
				break;;
case 509:
				// Unboxing to an enum does not check that the number is a declared member. Any
				// integer of the right underlying type reaches the Write overload as it is, for
				// example a boxed 42 passes even if Anchor declares no member with that value.
				Write(((Belsavel.Core.Anchor)value), dest);
				// Last key. A new type appended after this case takes key 510, which keeps every
				// existing key paired with the same type.
				break;;
            };
        }
	}
}

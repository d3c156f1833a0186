/*
 * Fills the static dictionary knownTypes, which maps each registered CLR type to an integer key,
 * inside the static constructor of GarnoLor, a protobuf-net TypeModel subclass. Keys run from 0 to
 * 509 in the exact order of the Add calls, so a type's key is simply its position in the list. The
 * list is laid out in blocks: map-like messages, types named ...DictionaryMessage, types named
 * ...ListMessage, a mixed Belsavel.Game group, a long run mostly in alphabetical order by simple
 * name, a second short run of list messages, a large Belsavel.Game block, and seven trailing
 * types. Inserting or reordering entries changes the key of every type after the edit point.
 * Appending at the end leaves every existing key as it was.
 */
using System;
using System.Collections.Generic;
using System.Runtime;
using ProtoBuf;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : ProtoBuf.Meta.TypeModel 
        {
        /// <summary>
        /// Runs once per AppDomain, before the first use of any static member of this model or the
        /// first instance is created. The CLR guarantees that no two threads run it at the same
        /// time. If any statement here throws, the CLR wraps the error in a
        /// TypeInitializationException. After that, every later use of GarnoLor fails
        /// with the same error for the life of the process. Nothing here loads data or reads input:
        /// the only way it can fail is through a bad edit to the list below.
        /// </summary>
        static GarnoLor()
        {
            // The initial capacity of 510 equals the number of Add calls below, so the dictionary
            // is filled without an internal resize. A new type still works beyond that count; the
            // dictionary just grows once. Dictionary.Add throws ArgumentException if the same Type
            // is added a second time. Thrown here, that exception escapes the static constructor.
            // Dictionary.Add does not check values, though, so two types given the same integer
            // key would both be stored with no error. Keeping the keys unique and dense is the job
            // of whoever edits this list.
            knownTypes = new Dictionary<Type, int>(510);
            // Keys 0 to 18 form the first block. It holds map- and schedule-style messages from
            // many namespaces and is not in alphabetical order. Every key is positional:
            // AppStringsMessage gets 0 because it is the first Add, and key n is the (n+1)th call
            // in this constructor.
            knownTypes.Add(typeof(Belsavel.Core.GameContext.AppStringsMessage), 0);
            knownTypes.Add(typeof(Belsavel.CellBoard.CTAInfoMessage), 1);
            knownTypes.Add(typeof(Belsavel.Currency.GameCurrencyExchangeRateList), 2);
            knownTypes.Add(typeof(Belsavel.Items.ItemGrantScheduleMessage), 3);
            knownTypes.Add(typeof(Belsavel.Items.ItemGrantSchedulesMessage), 4);
            // Keys 5 and 6 are the two leaderboard map types. Their element types,
            // LevelsLeaderboardFriendMessage and LevelsLeaderboardLevelMessage, appear much later
            // at keys 222 and 223. Related types are not kept next to each other; each one's key
            // comes only from where its line sits.
            knownTypes.Add(typeof(Belsavel.Levels.LevelsLeaderboardFriendMapMessage), 5);
            knownTypes.Add(typeof(Belsavel.Levels.LevelsLeaderboardLevelMapMessage), 6);
            knownTypes.Add(typeof(Belsavel.Core.Initialization.PrefabPreloadMapMessage), 7);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventLeaderboardRewardsMessage), 8);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventLifetimeLeagueMessage), 9);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventSoloRewardsMessage), 10);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.SharedQuestProgressMapMessage), 11);
            knownTypes.Add(typeof(Belsavel.Shop.StoreProductTypeToMapMessage), 12);
            // TrackingPreferenceMessage takes key 13 here, while the similarly named
            // TrackingPreferenceDetailsMessage is registered at key 357 in the long alphabetical
            // run. Finding one name in this list does not tell you where a related name sits, so
            // search for a type before adding it. Adding a type that is already present throws at
            // startup.
            knownTypes.Add(typeof(Belsavel.Core.AppConstants.TrackingPreferenceMessage), 13);
            knownTypes.Add(typeof(Belsavel.DecorationNodes.UserDefinedNodesMessage), 14);
            knownTypes.Add(typeof(Belsavel.Items.UserScheduledItemGrantsMessage), 15);
            knownTypes.Add(typeof(Belsavel.Items.UserScheduledItemGrantsPerScheduleMessage), 16);
            knownTypes.Add(typeof(Belsavel.OrderBoard.ActiveOrdersDictionaryMessage), 17);
            knownTypes.Add(typeof(Belsavel.Social.AppRequestInfoDictionaryMessage), 18);
            // Several types in this list have no namespace qualifier, for example this one,
            // IntToFloatDictionaryMessage and Vector3Message. They resolve through the file's
            // namespace, Belsavel.Core.Protobuf, its parent namespaces and the using directives. If
            // another type with the same simple name is added where it would be found first, the
            // binding changes with no compile error.
            knownTypes.Add(typeof(AssetMetaInfoDictionaryMessage), 19);
            // From key 19 through key 54, every type name ends in DictionaryMessage. The entries
            // run alphabetically by simple name with letter case ignored, whatever the namespace:
            // BundlePacks (20), then Market's CategorySlot (21), then CurrencyShop's CoinPackage
            // (22).
            knownTypes.Add(typeof(Belsavel.BundlePacks.BundlePacksDictionaryMessage), 20);
            knownTypes.Add(typeof(Belsavel.Market.CategorySlotDictionaryMessage), 21);
            knownTypes.Add(typeof(Belsavel.CurrencyShop.CoinPackageDictionaryMessage), 22);
            knownTypes.Add(typeof(Belsavel.Crafting.CraftDictionaryMessage), 23);
            knownTypes.Add(typeof(Belsavel.EndGameBundles.EndGameBundleDictionaryMessage), 24);
            knownTypes.Add(typeof(Belsavel.Items.EntityDictionaryMessage), 25);
            knownTypes.Add(typeof(Belsavel.CellBoard.ExpansionDictionaryMessage), 26);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.FacebookFriendPlayingGameDictionaryMessage), 27);
            knownTypes.Add(typeof(Belsavel.GlobalCraftQueue.GlobalCraftQueueDictionaryMessage), 28);
            knownTypes.Add(typeof(IntToFloatDictionaryMessage), 29);
            // IntToIntArrayDictionaryMessage (30) comes before IntToIntDictionaryMessage (31)
            // because, after the shared prefix "IntToInt", the letter A sorts before D. The same
            // rule places IntToStringArrayDictionaryMessage (32) before
            // IntToStringDictionaryMessage (33).
            knownTypes.Add(typeof(IntToIntArrayDictionaryMessage), 30);
            knownTypes.Add(typeof(IntToIntDictionaryMessage), 31);
            knownTypes.Add(typeof(IntToStringArrayDictionaryMessage), 32);
            knownTypes.Add(typeof(IntToStringDictionaryMessage), 33);
            knownTypes.Add(typeof(Belsavel.Items.ItemDictionaryMessage), 34);
            knownTypes.Add(typeof(Belsavel.Loot.ItemLootDictionaryMessage), 35);
            knownTypes.Add(typeof(Belsavel.Levels.LevelDataDictionaryMessage), 36);
            knownTypes.Add(typeof(Belsavel.Levels.LevelProgressDictionaryMessage), 37);
            knownTypes.Add(typeof(Belsavel.Energy.OutOfEnergyPromotionDictionaryMessage), 38);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.QuestDictionaryMessage), 39);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventRewardTierDictionaryMessage), 40);
            knownTypes.Add(typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceDictionaryMessage), 41);
            knownTypes.Add(typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceIdToSequenceDictionaryMessage), 42);
            knownTypes.Add(typeof(Belsavel.UserStat.SharedUserStatDictionaryMessage), 43);
            // The four StringTo... dictionaries (keys 44 to 47) sort after
            // SharedUserStatDictionaryMessage (43) because "Sh" comes before "St". Within the
            // four, the value type decides the order: Bool, Float, Int, String.
            knownTypes.Add(typeof(StringToBoolDictionaryMessage), 44);
            knownTypes.Add(typeof(StringToFloatDictionaryMessage), 45);
            knownTypes.Add(typeof(StringToIntDictionaryMessage), 46);
            knownTypes.Add(typeof(StringToStringDictionaryMessage), 47);
            // Keys 48 to 54 are the User... dictionaries, which close the dictionary block at
            // UserTutorialProgressDictionaryMessage. A new dictionary type placed in alphabetical
            // order inside this block would shift the keys of every list, Game and main-run type
            // that follows.
            knownTypes.Add(typeof(Belsavel.OrderBoard.UserActiveOrdersPerBoardDictionaryMessage), 48);
            knownTypes.Add(typeof(Belsavel.CellBoard.UserExpansionDictionaryMessage), 49);
            knownTypes.Add(typeof(Belsavel.GlobalCraftQueue.UserGlobalCraftQueueDictionaryMessage), 50);
            knownTypes.Add(typeof(Belsavel.CellBoard.UserItemDictionaryMessage), 51);
            knownTypes.Add(typeof(Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDictionaryMessage), 52);
            knownTypes.Add(typeof(Belsavel.UserStat.UserStatSubkeyDictionaryMessage), 53);
            knownTypes.Add(typeof(Belsavel.Tutorials.UserTutorialProgressDictionaryMessage), 54);
            // Keys 55 to 76 are types whose names end in ListMessage, again alphabetical by simple
            // name with case ignored. For example, LootDropListMessage (65), LootEntryListMessage
            // (66) and LootPoolListMessage (67) are ordered by D, E, P. These are separate from
            // the later list run at keys 401 to 406.
            knownTypes.Add(typeof(Belsavel.Items.CellBoardItemListMessage), 55);
            knownTypes.Add(typeof(Belsavel.DecorationNodes.DecorationNodeListMessage), 56);
            knownTypes.Add(typeof(Belsavel.DecorationNodes.DecorationNodeTypeListMessage), 57);
            knownTypes.Add(typeof(Belsavel.Currency.GameCurrencyListMessage), 58);
            knownTypes.Add(typeof(Belsavel.Gate.GateListMessage), 59);
            knownTypes.Add(typeof(Belsavel.Gate.GateProgressListMessage), 60);
            knownTypes.Add(typeof(Belsavel.Items.ItemListMessage), 61);
            knownTypes.Add(typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventListMessage), 62);
            knownTypes.Add(typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressListMessage), 63);
            knownTypes.Add(typeof(Belsavel.LimitedTimeSpaces.LimitedTimeSpaceListMessage), 64);
            knownTypes.Add(typeof(Belsavel.Loot.LootDropListMessage), 65);
            knownTypes.Add(typeof(Belsavel.Loot.LootEntryListMessage), 66);
            knownTypes.Add(typeof(Belsavel.Loot.LootPoolListMessage), 67);
            knownTypes.Add(typeof(Belsavel.Puzzle.PuzzleItemRewardListMessage), 68);
            // ReplayEventDisplayInfoHelpListMessage (69) sorts ahead of
            // ReplayEventLeaderboardUserListMessage (70) because D comes before L. The bare
            // ReplayEventListMessage (71) follows them, since "ReplayEventL" only ties with
            // "Leaderboard" until the next letter decides.
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventDisplayInfoHelpListMessage), 69);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventLeaderboardUserListMessage), 70);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventListMessage), 71);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventProgressListMessage), 72);
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialListMessage), 73);
            knownTypes.Add(typeof(Belsavel.Currency.UserGameCurrencyCapListMessage), 74);
            knownTypes.Add(typeof(Belsavel.Currency.UserGameCurrencyListMessage), 75);
            knownTypes.Add(typeof(Belsavel.Loot.UserLootTrackingListMessage), 76);
            // Keys 77 to 94 are Belsavel.Game types of mixed shape. Keys 77 to 84 are orders,
            // schedules and a badging map, 85 to 89 are Game dictionaries, and 90 to 94 are Game
            // lists. They are not merged into the earlier dictionary and list blocks, so a Game
            // type's key does not depend on those blocks.
            knownTypes.Add(typeof(Belsavel.Game.AppFirstTimeUserOrdersMessage), 77);
            // AppOrderBoardFeaturedCraftItemIds (78) and UserResponseTextLastSeen (84) do not end
            // in Message. Nothing here inspects names. Any Type can be a key, and the integer is
            // set only by position.
            knownTypes.Add(typeof(Belsavel.Game.AppOrderBoardFeaturedCraftItemIds), 78);
            knownTypes.Add(typeof(Belsavel.Game.AppOrdersSeenCountsMessage), 79);
            knownTypes.Add(typeof(Belsavel.Game.WorldEvent.AppWorldEventBadgingMapMessage), 80);
            knownTypes.Add(typeof(Belsavel.Game.ContainerPartsScheduleMessage), 81);
            knownTypes.Add(typeof(Belsavel.Game.OrderDifficultyStarsScheduleMessage), 82);
            knownTypes.Add(typeof(Belsavel.Game.SpawnScheduleMessage), 83);
            knownTypes.Add(typeof(Belsavel.Game.UserResponseTextLastSeen), 84);
            // AppItemLootDictionaryMessage (85) and Belsavel.Loot.ItemLootDictionaryMessage (35)
            // are distinct types with distinct keys. The dictionary compares Type objects, so
            // similar names never collide. Only adding the very same type twice throws.
            knownTypes.Add(typeof(Belsavel.Game.AppItemLootDictionaryMessage), 85);
            knownTypes.Add(typeof(Belsavel.Game.AppTimedOrderSetBalloonDistributionsDictionaryMessage), 86);
            knownTypes.Add(typeof(Belsavel.Game.CityHallLevelDictionaryMessage), 87);
            knownTypes.Add(typeof(Belsavel.Game.PersonalizedItemNameDictionaryMessage), 88);
            knownTypes.Add(typeof(Belsavel.Game.TrainStationDataDictionaryMessage), 89);
            // AppItemListMessage comes from Belsavel.Game.Items, a nested namespace, yet sits with
            // the other Game lists at key 90. Namespaces place nothing in this list. Only the
            // position of the line does.
            knownTypes.Add(typeof(Belsavel.Game.Items.AppItemListMessage), 90);
            knownTypes.Add(typeof(Belsavel.Game.AppLootDropListMessage), 91);
            knownTypes.Add(typeof(Belsavel.Game.AppRepairOrderSetEntityListMessage), 92);
            knownTypes.Add(typeof(Belsavel.Game.CitizenResponseListMessage), 93);
            knownTypes.Add(typeof(Belsavel.Game.ProgressionHintListMessage), 94);
            // Key 95 begins the long run that continues to key 400. It is mostly alphabetical by
            // simple name, with letter case ignored and namespaces mixed.
            // AcceptRequestChangeEventMessage from Belsavel.Social.ChangeEvents opens it.
            knownTypes.Add(typeof(Belsavel.Social.ChangeEvents.AcceptRequestChangeEventMessage), 95);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.AddCellChangeEventMessage), 96);
            knownTypes.Add(typeof(Belsavel.CellBoard.ChangeEvents.AddExpansionChangeEventMessage), 97);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.AddExperienceChangeEventMessage), 98);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.AddWallDecoChangeEventMessage), 99);
            knownTypes.Add(typeof(Belsavel.Shop.AmazonMarketTransactionMessage), 100);
            knownTypes.Add(typeof(Belsavel.DisplayNotice.AnnouncementNoticeMessage), 101);
            knownTypes.Add(typeof(Belsavel.Core.Initialization.AppConfigFieldsMessage), 102);
            knownTypes.Add(typeof(Belsavel.Shop.AppleStoreTransactionMessage), 103);
            // ApplyChangesMessage (104) from Belsavel.Core.API sits between
            // AppleStoreTransactionMessage (103) and AppRequestHistoryMessage (105). Compared
            // without case, "Appl" precedes "Appr", so types from Core.API, Shop and Social
            // interleave.
            knownTypes.Add(typeof(Belsavel.Core.API.ApplyChangesMessage), 104);
            knownTypes.Add(typeof(Belsavel.Social.AppRequestHistoryMessage), 105);
            knownTypes.Add(typeof(Belsavel.Social.AppRequestInfoGroupMessage), 106);
            knownTypes.Add(typeof(Belsavel.Social.AppRequestInfoMessage), 107);
            knownTypes.Add(typeof(Belsavel.Social.AppRequestLimitMessage), 108);
            knownTypes.Add(typeof(Belsavel.Social.AppRequestUserInfoMessage), 109);
            knownTypes.Add(typeof(Belsavel.Core.AppVersionsMessage), 110);
            knownTypes.Add(typeof(Belsavel.Core.AssetLODDeviceTierCacheMessage), 111);
            knownTypes.Add(typeof(Belsavel.Core.AssetMetaInfoMessage), 112);
            knownTypes.Add(typeof(Belsavel.Loot.BaseLootDropMessage), 113);
            knownTypes.Add(typeof(Belsavel.Items.BoardItemSummariesMessage), 114);
            knownTypes.Add(typeof(Belsavel.Items.BoardItemSummaryMessage), 115);
            // BoardMessage (116) from Belsavel.CellBoard sits between two Belsavel.Items types,
            // BoardItemSummaryMessage (115) and BundlePackContentMessage (117). Within this run, a
            // new type's correct slot depends only on its simple name, and adding it there
            // renumbers every later type.
            knownTypes.Add(typeof(Belsavel.CellBoard.BoardMessage), 116);
            knownTypes.Add(typeof(Belsavel.BundlePacks.BundlePackContentMessage), 117);
            knownTypes.Add(typeof(Belsavel.BundlePacks.BundlePackCriteriaMessage), 118);
            knownTypes.Add(typeof(Belsavel.BundlePacks.BundlePackDisplayInfoMessage), 119);
            knownTypes.Add(typeof(Belsavel.BundlePacks.BundlePackMessage), 120);
            // BundlePackNoticeMessage (121) falls between BundlePackMessage (120) and
            // BundlePacksInfoMessage (122). Compared without case, the letters after "BundlePack"
            // are m, n and s. If the comparison were case-sensitive, the lowercase s would still
            // sort last, but the upper-case M and N would decide differently elsewhere in this
            // run.
            knownTypes.Add(typeof(Belsavel.DisplayNotice.BundlePackNoticeMessage), 121);
            knownTypes.Add(typeof(Belsavel.BundlePacks.BundlePacksInfoMessage), 122);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.BuyAllConstructablePartsChangeEventMessage), 123);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.BuyAllItemsChangeEventMessage), 124);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.BuyAndStoreItemChangeEventMessage), 125);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.BuyItemChangeEventMessage), 126);
            knownTypes.Add(typeof(Belsavel.WorldEvent.ChangeEvents.BuyWorldEventResourceChangeEventMessage), 127);
            knownTypes.Add(typeof(Belsavel.Shop.CachedTransactionMessage), 128);
            knownTypes.Add(typeof(Belsavel.Core.API.CallResultMessage), 129);
            knownTypes.Add(typeof(Belsavel.Market.CategorySlotMessage), 130);
            knownTypes.Add(typeof(Belsavel.Market.CategorySubcategoryPairMessage), 131);
            knownTypes.Add(typeof(Belsavel.Items.CellBoardItemMessage), 132);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.CellChangeEventMessage), 133);
            knownTypes.Add(typeof(Belsavel.CellBoard.CellMessage), 134);
            // ChangeEventMessage takes key 135, so exactly 135 Add calls come before it. The many
            // ...ChangeEventMessage types spread through this run are not grouped under it. Each
            // is placed by its own simple name.
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.ChangeEventMessage), 135);
            // The global:: prefix binds this name to a type in the global namespace. Without the
            // prefix, a type with the same simple name inside an Belsavel namespace would be chosen
            // first. The same applies to keys 171, 207, 210, 281 and 313.
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.ChangeEventMessageList), 136);
            knownTypes.Add(typeof(Belsavel.CellBoard.CitizenMessage), 137);
            knownTypes.Add(typeof(Belsavel.CurrencyShop.CoinPackageMessage), 138);
            knownTypes.Add(typeof(Belsavel.Social.ChangeEvents.CollectAndResendGiftChangeEventMessage), 139);
            knownTypes.Add(typeof(Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsMessage), 140);
            knownTypes.Add(typeof(Belsavel.LimitedTimeEvents.CollectEventCompletedRewardsResponseMessage), 141);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.CompleteExpiredQuestChangeEventMessage), 142);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.ConnectionErrorChangeEventMessage), 143);
            knownTypes.Add(typeof(Belsavel.Core.ContentPackagesMessage), 144);
            knownTypes.Add(typeof(Belsavel.Currency.CostMessage), 145);
            knownTypes.Add(typeof(Belsavel.Crafting.CraftMessage), 146);
            knownTypes.Add(typeof(Belsavel.Crafting.CraftPartMessage), 147);
            knownTypes.Add(typeof(Belsavel.Crafting.CraftProductMessage), 148);
            knownTypes.Add(typeof(Belsavel.DisplayNotice.DailyBonusNoticeMessage), 149);
            knownTypes.Add(typeof(Belsavel.Core.API.DebugForceSDVUpdateMessage), 150);
            knownTypes.Add(typeof(Belsavel.DecorationNodes.DecorationNodeMessage), 151);
            knownTypes.Add(typeof(Belsavel.DecorationNodes.DecorationNodeTypeEntryMessage), 152);
            knownTypes.Add(typeof(Belsavel.DecorationNodes.DecorationNodeTypeMessage), 153);
            // DetailsViewMessage is in the global namespace but still takes its alphabetical slot
            // under D at key 154, between DebugForceSDVUpdateMessage's neighbours and
            // DevicePerformanceStatsChangeEventMessage. Its namespace does not set its position.
            knownTypes.Add(typeof(global::DetailsViewMessage), 154);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.DevicePerformanceStatsChangeEventMessage), 155);
            knownTypes.Add(typeof(Belsavel.PerformanceTracking.ChangeEvents.DialogShowTimeMessage), 156);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.DiscardStoredItemChangeEventMessage), 157);
            knownTypes.Add(typeof(Belsavel.DisplayNotice.DisplayNoticeMessage), 158);
            knownTypes.Add(typeof(Belsavel.DisplayNotice.DisplayNoticesMessage), 159);
            knownTypes.Add(typeof(Belsavel.PerformanceTracking.ChangeEvents.DownloadSampleMessage), 160);
            knownTypes.Add(typeof(Belsavel.DisplayNotice.DynamicItemNoticeMessage), 161);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.DynamicNoticeGiftChangeEventMessage), 162);
            knownTypes.Add(typeof(Belsavel.Core.EditUsernameMessage), 163);
            knownTypes.Add(typeof(Belsavel.EndGameBundles.EndGameBundleInfoMessage), 164);
            knownTypes.Add(typeof(Belsavel.GlobalCraftQueue.EnqueueGlobalCraftChangeEventMessage), 165);
            knownTypes.Add(typeof(Belsavel.Items.EntityMessage), 166);
            // ErrorMessage gets key 167. Its nested type ErrorMessage.ErrorType is a separate Type
            // object and gets its own entry, key 505, in the trailing block. Registering the outer
            // type does not register types nested inside it.
            knownTypes.Add(typeof(Belsavel.Core.API.ErrorMessage), 167);
            knownTypes.Add(typeof(Belsavel.LimitedTimeEvents.EventStateFinishedChangeEventMessage), 168);
            knownTypes.Add(typeof(Belsavel.LimitedTimeEvents.EventTaskFinishedChangeEventMessage), 169);
            knownTypes.Add(typeof(Belsavel.CellBoard.ExpansionMessage), 170);
            knownTypes.Add(typeof(global::ExpirationViewMessage), 171);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.FacebookFriendPlayingGameMessage), 172);
            knownTypes.Add(typeof(Belsavel.Core.API.FacebookLoginMessage), 173);
            knownTypes.Add(typeof(Belsavel.Core.API.FacebookLogoutMessage), 174);
            knownTypes.Add(typeof(Belsavel.Core.SocialSignOn.FacebookSignInParametersMessage), 175);
            knownTypes.Add(typeof(Belsavel.Core.API.FacebookUpdateGameFriendsMessage), 176);
            knownTypes.Add(typeof(Belsavel.Social.FacebookUserInfoMessage), 177);
            knownTypes.Add(typeof(Belsavel.DisplayNotice.FBLoginNoticeMessage), 178);
            // FBXData (179) from Belsavel.Core.Editor sits after FBLoginNoticeMessage (178) and
            // before FertilizeBuildingChangeEventMessage (180). Without case, "fbl" comes before
            // "fbx", which comes before "fe". The same rule places FPSSampleMessage at key 184,
            // after the four Fertilize types.
            knownTypes.Add(typeof(Belsavel.Core.Editor.FBXData), 179);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.FertilizeBuildingChangeEventMessage), 180);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.FertilizeCraftChangeEventMessage), 181);
            knownTypes.Add(typeof(Belsavel.CellBoard.ChangeEvents.FertilizeExpansionChangeEventMessage), 182);
            knownTypes.Add(typeof(Belsavel.GlobalCraftQueue.FertilizeGlobalCraftChangeEventMessage), 183);
            knownTypes.Add(typeof(Belsavel.PerformanceTracking.ChangeEvents.FPSSampleMessage), 184);
            // GameContextMessage (185) heads a cluster whose keys 186 to 189 are Belsavel.Currency
            // types. GameCurrencyAmountGroupMessage comes before GameCurrencyAmountMessage because
            // G precedes M after the shared prefix.
            knownTypes.Add(typeof(Belsavel.Core.GameContext.GameContextMessage), 185);
            knownTypes.Add(typeof(Belsavel.Currency.GameCurrencyAmountGroupMessage), 186);
            knownTypes.Add(typeof(Belsavel.Currency.GameCurrencyAmountMessage), 187);
            knownTypes.Add(typeof(Belsavel.Currency.GameCurrencyExchangeRateMessage), 188);
            knownTypes.Add(typeof(Belsavel.Currency.GameCurrencyMessage), 189);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.GameSettingsMessage), 190);
            knownTypes.Add(typeof(Belsavel.Gate.GateMessage), 191);
            knownTypes.Add(typeof(Belsavel.Gate.GatePassOptionsMessage), 192);
            knownTypes.Add(typeof(Belsavel.Gate.GateProgressMessage), 193);
            knownTypes.Add(typeof(Belsavel.Core.API.GetGroupDataMessage), 194);
            knownTypes.Add(typeof(Belsavel.Core.API.GetLeaderboardMessage), 195);
            knownTypes.Add(typeof(Belsavel.Core.API.GetNewsMessage), 196);
            knownTypes.Add(typeof(Belsavel.Core.API.GetReplayEventLeaderboardMessage), 197);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.GiftMessage), 198);
            knownTypes.Add(typeof(Belsavel.GlobalCraftQueue.GlobalCraftQueueMessage), 199);
            knownTypes.Add(typeof(Belsavel.Shop.GooglePlayTransactionMessage), 200);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.GrantRewardedVideoAdsRewardChangeEventMessage), 201);
            // GrantScheduledItemChangeEventMessage lives in Belsavel.Items.ChangeEvents, not in
            // Core.ChangeEvents like its neighbour at 201. Both still sort by simple name here.
            knownTypes.Add(typeof(Belsavel.Items.ChangeEvents.GrantScheduledItemChangeEventMessage), 202);
            knownTypes.Add(typeof(Belsavel.CellBoard.GroundBlockMessage), 203);
            knownTypes.Add(typeof(Belsavel.CellBoard.GroundMessage), 204);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.HarvestCraftChangeEventMessage), 205);
            knownTypes.Add(typeof(Belsavel.Social.ChangeEvents.IgnoreRequestChangeEventMessage), 206);
            knownTypes.Add(typeof(global::IllustrationViewMessage), 207);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.InfiniteEnergyChangeEventMessage), 208);
            knownTypes.Add(typeof(IntArrayMessage), 209);
            knownTypes.Add(typeof(global::IntroViewMessage), 210);
            knownTypes.Add(typeof(Belsavel.Items.ItemGrantsAtThresholdMessage), 211);
            knownTypes.Add(typeof(Belsavel.Loot.ItemLootMessage), 212);
            knownTypes.Add(typeof(Belsavel.Items.ItemMessage), 213);
            knownTypes.Add(typeof(Belsavel.Items.ItemPartMessage), 214);
            knownTypes.Add(typeof(Belsavel.Items.ItemQuantityMessage), 215);
            knownTypes.Add(typeof(Belsavel.EntityComponentSystem.ItemRequirementComponentMessage), 216);
            // ItemRequirementComponentMessage (216) from Belsavel.EntityComponentSystem and
            // ItemRequirementMessage (217) from Belsavel.Core sit side by side. Their shared
            // prefix is broken by C before M. Two types can share a simple name only if their
            // namespaces differ, and each would still need its own line and key.
            knownTypes.Add(typeof(Belsavel.Core.ItemRequirementMessage), 217);
            knownTypes.Add(typeof(Belsavel.Items.ItemSummariesMessage), 218);
            knownTypes.Add(typeof(Belsavel.Levels.LevelDataMessage), 219);
            knownTypes.Add(typeof(Belsavel.Levels.LevelProgressMessage), 220);
            knownTypes.Add(typeof(Belsavel.Core.LevelScheduleMessage), 221);
            knownTypes.Add(typeof(Belsavel.Levels.LevelsLeaderboardFriendMessage), 222);
            knownTypes.Add(typeof(Belsavel.Levels.LevelsLeaderboardLevelMessage), 223);
            knownTypes.Add(typeof(Belsavel.Levels.LevelsLeaderboardMessage), 224);
            knownTypes.Add(typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventMessage), 225);
            knownTypes.Add(typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventProgressMessage), 226);
            knownTypes.Add(typeof(Belsavel.LimitedTimeEvents.LimitedTimeEventTaskMessage), 227);
            knownTypes.Add(typeof(Belsavel.LimitedTimeSpaces.LimitedTimeSpaceMessage), 228);
            knownTypes.Add(typeof(Belsavel.PerformanceTracking.ChangeEvents.LoadTimeEventMessage), 229);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.LocalNotificationsCanceledChangeEventMessage), 230);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.LocalNotificationsScheduledChangeEventMessage), 231);
            // LoginMessage (232) and LoginResponseMessage (233) from Core.API are followed by
            // LoginSuccessChangeEventMessage (234) from Core.ChangeEvents. The request, the
            // response and the change event are placed by name, not by the flow of a login.
            knownTypes.Add(typeof(Belsavel.Core.API.LoginMessage), 232);
            knownTypes.Add(typeof(Belsavel.Core.API.LoginResponseMessage), 233);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.LoginSuccessChangeEventMessage), 234);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.LootChangeEventMessage), 235);
            knownTypes.Add(typeof(Belsavel.Loot.LootDropItemRewardMessage), 236);
            knownTypes.Add(typeof(Belsavel.Loot.LootDropKeyRewardMessage), 237);
            knownTypes.Add(typeof(Belsavel.Loot.LootEntryMessage), 238);
            knownTypes.Add(typeof(Belsavel.Loot.LootPoolMessage), 239);
            knownTypes.Add(typeof(Belsavel.DisplayNotice.MandatoryNoticeMessage), 240);
            // Keys 259 to 261 sit in the Belsavel.Test namespace, and key 150 is a debug request.
            // Their keys still take part in the dense numbering. Removing one would leave a gap,
            // or, if the later entries were moved down to close it, renumber every type after it.
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.MoveCellChangeEventMessage), 241);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.MoveWallDecoChangeEventMessage), 242);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.NewsMessage), 243);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.NotificationSettingsChangeEventMessage), 244);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.NotificationSettingsMessage), 245);
            knownTypes.Add(typeof(Belsavel.OrderBoard.ChangeEvents.OrderBoardAddQuantityChangeEventMessage), 246);
            knownTypes.Add(typeof(Belsavel.OrderBoard.ChangeEvents.OrderBoardAddSlotChangeEventMessage), 247);
            knownTypes.Add(typeof(Belsavel.OrderBoard.ChangeEvents.OrderBoardCompleteOrderChangeEventMessage), 248);
            knownTypes.Add(typeof(Belsavel.OrderBoard.ChangeEvents.OrderBoardCompletePartialOrderChangeEventMessage), 249);
            knownTypes.Add(typeof(Belsavel.OrderBoard.ChangeEvents.OrderBoardDiscardTicketChangeEventMessage), 250);
            // OrderBoardUpdateTicketsMessage (251) comes from Belsavel.Core.API but sits among the
            // OrderBoard.ChangeEvents types (246 to 250). Then OrderDiscardComponentMessage (252)
            // follows, because "OrderB" sorts before "OrderD".
            knownTypes.Add(typeof(Belsavel.Core.API.OrderBoardUpdateTicketsMessage), 251);
            knownTypes.Add(typeof(Belsavel.OrderBoard.OrderDiscardComponentMessage), 252);
            knownTypes.Add(typeof(Belsavel.OrderBoard.OrderItemRewardsComponentMessage), 253);
            knownTypes.Add(typeof(Belsavel.OrderBoard.OrderMessage), 254);
            knownTypes.Add(typeof(Belsavel.Energy.OutOfEnergyPromotionMessage), 255);
            // Key 179 and this key refer to types in Belsavel.Core.Editor. The static constructor
            // needs every type named here to be present in the compiled assembly. If one were
            // excluded from a build, this file would no longer compile.
            knownTypes.Add(typeof(Belsavel.Core.PackageMessage), 256);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.PassGateChangeEventMessage), 257);
            knownTypes.Add(typeof(Belsavel.PerformanceTracking.ChangeEvents.PerformanceDiagnosticsMessage), 258);
            knownTypes.Add(typeof(Belsavel.Test.PerformanceTestMessage), 259);
            knownTypes.Add(typeof(Belsavel.Test.PerformanceTestResultsMessage), 260);
            // ObjectLoggerResultsMessage takes key 261, right after the two PerformanceTest
            // entries rather than under O. Its key comes from where this line sits, so moving it
            // to its alphabetical place would renumber keys 241 to 260 or 261, depending on the
            // direction of the move.
            knownTypes.Add(typeof(Belsavel.Test.ObjectLoggerResultsMessage), 261);
            knownTypes.Add(typeof(Belsavel.PerformanceTracking.ChangeEvents.PerformanceTrackingChangeEventMessage), 262);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.PlaceGroundTileChangeEventMessage), 263);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.PlaceWallTileChangeEventMessage), 264);
            knownTypes.Add(typeof(Belsavel.Core.Initialization.PrefabPreloadInfoMessage), 265);
            knownTypes.Add(typeof(Belsavel.Core.Initialization.PreloadedPrefabEntryMessage), 266);
            knownTypes.Add(typeof(Belsavel.Ads.PromotionAdDialogItemMessage), 267);
            knownTypes.Add(typeof(Belsavel.Ads.PromotionAdDialogMessage), 268);
            knownTypes.Add(typeof(Belsavel.Ads.PromotionAdIconItemMessage), 269);
            knownTypes.Add(typeof(Belsavel.Ads.PromotionAdIconMessage), 270);
            knownTypes.Add(typeof(Belsavel.Ads.PromotionAdMenuItemMessage), 271);
            knownTypes.Add(typeof(Belsavel.Ads.PromotionAdMenuMessage), 272);
            knownTypes.Add(typeof(Belsavel.Ads.PromotionAdsMessage), 273);
            // ProtoProcessedSkinnedFBXData (274) is the second Belsavel.Core.Editor type in the
            // list, after FBXData at key 179. Like the types around it, its name lacks the Message
            // suffix, and it sits among the Promotion and Puzzle entries by name.
            knownTypes.Add(typeof(Belsavel.Core.Editor.ProtoProcessedSkinnedFBXData), 274);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.PuzzleHintsChangeEventMessage), 275);
            knownTypes.Add(typeof(Belsavel.Puzzle.PuzzleItemRewardMessage), 276);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.PuzzleUserInfoMessage), 277);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.QuestCompleteChangeEventMessage), 278);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.QuestMessage), 279);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.QuestProgressMessage), 280);
            knownTypes.Add(typeof(global::QuestRewardsMessage), 281);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.QuestTaskChangeEventMessage), 282);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.QuestCriterionMessage), 283);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.QuestTaskMessage), 284);
            knownTypes.Add(typeof(Belsavel.DisplayNotice.RateThisGameDeclinedChangeEventMessage), 285);
            knownTypes.Add(typeof(Belsavel.DisplayNotice.RateThisGameNoticeMessage), 286);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.ReachGateChangeEventMessage), 287);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.ReceivedRequestMessage), 288);
            knownTypes.Add(typeof(Belsavel.WorldEvent.ChangeEvents.ReceiveWorldEventPrizeChangeEventMessage), 289);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventDisplayInfoMessage), 290);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.ReplayEventGainInitialProgressBonusChangeEventMessage), 291);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.ReplayEventIntroDialogSeenChangeEventMessage), 292);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventLeaderboardUserMessage), 293);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventMessage), 294);
            knownTypes.Add(typeof(Belsavel.Puzzle.DisplayNotice.ReplayEventNoticeMessage), 295);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventPayerBucketsMessage), 296);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventPerformanceTiersRewardsMessage), 297);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.ReplayEventProgressChangeEventMessage), 298);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventProgressLeaderboardMessage), 299);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventProgressMessage), 300);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.ReplayEventRewardsMessage), 301);
            // RequestMessage (302), ResetUserMessage (303) and ResponseMessage (304) are all in
            // Belsavel.Core.API and sit together only because "Req", "Res" and "Resp" sort that
            // way.
            knownTypes.Add(typeof(Belsavel.Core.API.RequestMessage), 302);
            knownTypes.Add(typeof(Belsavel.Core.API.ResetUserMessage), 303);
            knownTypes.Add(typeof(Belsavel.Core.API.ResponseMessage), 304);
            knownTypes.Add(typeof(Belsavel.EntityComponentSystem.RewardComponentMessage), 305);
            knownTypes.Add(typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsConfigMessage), 306);
            knownTypes.Add(typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsLimiterMessage), 307);
            knownTypes.Add(typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardPlacementToSequenceMessage), 308);
            knownTypes.Add(typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceEntryMessage), 309);
            knownTypes.Add(typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsRewardSequenceMessage), 310);
            knownTypes.Add(typeof(Belsavel.RewardedVideoAds.RewardedVideoAdsUserViewsMessage), 311);
            knownTypes.Add(typeof(Belsavel.Items.RewardItemMessage), 312);
            knownTypes.Add(typeof(global::RewardViewMessage), 313);
            knownTypes.Add(typeof(Belsavel.Puzzle.SaveEditedLevelDataMessage), 314);
            knownTypes.Add(typeof(Belsavel.Puzzle.SaveWorldMessage), 315);
            // SelfDescribingProtobufMessage takes key 316 and is written without a namespace, so
            // it binds through the lookup rules that the unqualified entries above rely on.
            knownTypes.Add(typeof(SelfDescribingProtobufMessage), 316);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.SellCellChangeEventMessage), 317);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.SellItemFromStorageChangeEventMessage), 318);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.SellWallDecoChangeEventMessage), 319);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.SendClientCurrencyStateChangeEventMessage), 320);
            knownTypes.Add(typeof(Belsavel.Social.ChangeEvents.SendGiftChangeEventMessage), 321);
            knownTypes.Add(typeof(Belsavel.Social.ChangeEvents.SendRequestChangeEventMessage), 322);
            knownTypes.Add(typeof(Belsavel.Core.API.SessionMessage), 323);
            knownTypes.Add(typeof(Belsavel.Core.API.SetDeviceTokenMessage), 324);
            knownTypes.Add(typeof(Belsavel.Core.AppConstants.SharedConstantsMessage), 325);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.ShownPackChangeEventMessage), 326);
            knownTypes.Add(typeof(Belsavel.OrderBoard.SingleOrderItemRequirementMessage), 327);
            knownTypes.Add(typeof(Belsavel.OrderBoard.SingleOrderRewardMessage), 328);
            knownTypes.Add(typeof(Belsavel.OrderBoard.SingleOrderSlotMessage), 329);
            knownTypes.Add(typeof(Belsavel.OrderBoard.SingleOrderTicketMessage), 330);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.SkipQuestTaskChangeEventMessage), 331);
            // Keys 332 to 339 are all Belsavel.Core.SocialSignOn types and run in alphabetical
            // order: SocialLogin, SocialNetworkSignInParameters, SocialSignIn, then the sign-out
            // and user-profile pairs, each request before its response.
            knownTypes.Add(typeof(Belsavel.Core.SocialSignOn.SocialLoginMessage), 332);
            knownTypes.Add(typeof(Belsavel.Core.SocialSignOn.SocialNetworkSignInParametersMessage), 333);
            knownTypes.Add(typeof(Belsavel.Core.SocialSignOn.SocialSignInMessage), 334);
            knownTypes.Add(typeof(Belsavel.Core.SocialSignOn.SocialSignInResponseMessage), 335);
            knownTypes.Add(typeof(Belsavel.Core.SocialSignOn.SocialSignOutMessage), 336);
            knownTypes.Add(typeof(Belsavel.Core.SocialSignOn.SocialSignOutResponseMessage), 337);
            knownTypes.Add(typeof(Belsavel.Core.SocialSignOn.SocialUserProfileRequestMessage), 338);
            knownTypes.Add(typeof(Belsavel.Core.SocialSignOn.SocialUserProfileResponseMessage), 339);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.SoundSettingsChangeEventMessage), 340);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.SoundSettingsMessage), 341);
            knownTypes.Add(typeof(Belsavel.OrderBoard.ChangeEvents.SpeedUpOrderBoardCooldownChangeEventMessage), 342);
            knownTypes.Add(typeof(Belsavel.PerformanceTracking.ChangeEvents.StallSampleMessage), 343);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.StartCraftChangeEventMessage), 344);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.StartQuestChangeEventMessage), 345);
            knownTypes.Add(typeof(Belsavel.Items.StorageItemMessage), 346);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.StoreCellChangeEventMessage), 347);
            knownTypes.Add(typeof(Belsavel.GlobalCraftQueue.StoreGlobalCraftChangeEventMessage), 348);
            knownTypes.Add(typeof(Belsavel.Shop.StoreProductMessage), 349);
            knownTypes.Add(typeof(Belsavel.Shop.StoreTransactionResponseMessage), 350);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.StoreWallDecoChangeEventMessage), 351);
            knownTypes.Add(typeof(StringArrayMessage), 352);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.TapOnCellChangeEventMessage), 353);
            knownTypes.Add(typeof(Belsavel.Puzzle.TileMessage), 354);
            knownTypes.Add(typeof(Belsavel.Puzzle.TileSlotMessage), 355);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.TrackerChangeEventMessage), 356);
            knownTypes.Add(typeof(Belsavel.Core.AppConstants.TrackingPreferenceDetailsMessage), 357);
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialActionCellInfoMessage), 358);
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialActionCraftInfoMessage), 359);
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialActionDialogInfoMessage), 360);
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialActionGameObjectInfoMessage), 361);
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialActionMessage), 362);
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialActionPositionInfoMessage), 363);
            // TutorialCompletedChangeEventMessage (365) and the other tutorial change events are
            // in Belsavel.Tutorials, not a ChangeEvents namespace. They interleave with
            // TutorialMessage (366) and TutorialStepMessage (369) purely by name.
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialActionStateInfoMessage), 364);
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialCompletedChangeEventMessage), 365);
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialMessage), 366);
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialProgressUpdatedChangeEventMessage), 367);
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialSkippedChangeEventMessage), 368);
            knownTypes.Add(typeof(Belsavel.Tutorials.TutorialStepMessage), 369);
            knownTypes.Add(typeof(Belsavel.Levels.UnlockAllLevelsMessage), 370);
            knownTypes.Add(typeof(Belsavel.GlobalCraftQueue.UnlockGlobalCraftSlotChangeEventMessage), 371);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.UnstoreCellChangeEventMessage), 372);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.UnstoreWallDecoChangeEventMessage), 373);
            knownTypes.Add(typeof(Belsavel.Core.SocialSignOn.UpdateSocialProfileMessage), 374);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.UpgradeCellChangeEventMessage), 375);
            knownTypes.Add(typeof(Belsavel.Core.ChangeEvents.UsedSpaceTrackingChangeEventMessage), 376);
            knownTypes.Add(typeof(Belsavel.OrderBoard.UserBufferedOrdersMessage), 377);
            knownTypes.Add(typeof(Belsavel.BundlePacks.UserBundlePackMessage), 378);
            knownTypes.Add(typeof(Belsavel.DecorationNodes.UserDefinedNodeMessage), 379);
            knownTypes.Add(typeof(Belsavel.CellBoard.UserExpansionMessage), 380);
            knownTypes.Add(typeof(Belsavel.Currency.UserGameCurrencyCapMessage), 381);
            knownTypes.Add(typeof(Belsavel.GlobalCraftQueue.UserGlobalCraftQueueMessage), 382);
            knownTypes.Add(typeof(Belsavel.GlobalCraftQueue.UserGlobalCraftStateMessage), 383);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.UserInfoMessage), 384);
            knownTypes.Add(typeof(Belsavel.CellBoard.UserItemMessage), 385);
            knownTypes.Add(typeof(Belsavel.Loot.UserLootTrackingMessage), 386);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.UserProgressMessage), 387);
            knownTypes.Add(typeof(Belsavel.ReplayEvent.UserReplayEventLeaderboardInfoMessage), 388);
            // Keys 407 to 502 are the Belsavel.Game types, sorted by simple name within this block.
            // Like the first group, this block is separate from the main alphabetical run, so its
            // order does not tell you where a new Game type should go.
            knownTypes.Add(typeof(Belsavel.RewardedVideoAds.UserRewardedVideoAdsRewardSequenceDataMessage), 389);
            knownTypes.Add(typeof(Belsavel.Items.UserScheduledItemGrantPerThresholdMessage), 390);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.UserSettingsMessage), 391);
            knownTypes.Add(typeof(Belsavel.Tutorials.UserTutorialProgressMessage), 392);
            knownTypes.Add(typeof(Belsavel.WorldEvent.UserWorldEventMessage), 393);
            knownTypes.Add(typeof(Belsavel.DisplayNotice.ValuePackNoticeMessage), 394);
            // Vector3Message (395) sorts between ValuePackNoticeMessage (394) and
            // WallDecorationMessage (396), since V comes before W and "Va" comes before "Ve".
            knownTypes.Add(typeof(Vector3Message), 395);
            knownTypes.Add(typeof(Belsavel.CellBoard.WallDecorationMessage), 396);
            knownTypes.Add(typeof(Belsavel.CellBoard.WallFeatureMessage), 397);
            knownTypes.Add(typeof(Belsavel.CellBoard.WallMessage), 398);
            knownTypes.Add(typeof(Belsavel.WorldEvent.WorldEventItemRewardMessage), 399);
            // WorldEventMessage is key 400, the last entry of the long alphabetical run. A type
            // added there in alphabetical order would take 401 and push the list block and every
            // later key up by one.
            knownTypes.Add(typeof(Belsavel.WorldEvent.WorldEventMessage), 400);
            // Keys 401 to 406 are a second group of ...ListMessage types, alphabetical among
            // themselves, from Shop, Core.API, Core.GameContext and OrderBoard. They are kept
            // apart from the list block at 55 to 76, so their keys sit after the whole main run.
            knownTypes.Add(typeof(Belsavel.Shop.CachedTransactionListMessage), 401);
            knownTypes.Add(typeof(Belsavel.Core.API.GetInstalledBinaryListMessage), 402);
            knownTypes.Add(typeof(Belsavel.Core.GameContext.InstalledBinaryListMessage), 403);
            knownTypes.Add(typeof(Belsavel.OrderBoard.OrderSlotListMessage), 404);
            knownTypes.Add(typeof(Belsavel.OrderBoard.OrderTicketListMessage), 405);
            knownTypes.Add(typeof(Belsavel.Shop.StoreProductListMessage), 406);
            // Key 407 opens the large Game block. AddSaleItemChangeEventMessage from
            // Belsavel.Game.Trade.ChangeEvents leads it because its simple name starts with "Ad".
            // Sub-namespaces such as Trade, WorldEvent and DisplayNotice mix with plain
            // Belsavel.Game types by name.
            knownTypes.Add(typeof(Belsavel.Game.Trade.ChangeEvents.AddSaleItemChangeEventMessage), 407);
            knownTypes.Add(typeof(Belsavel.Game.Trade.ChangeEvents.AdvertiseSaleItemChangeEventMessage), 408);
            knownTypes.Add(typeof(Belsavel.Game.AppCategorySlotMessage), 409);
            knownTypes.Add(typeof(Belsavel.Game.AppCellMessage), 410);
            knownTypes.Add(typeof(Belsavel.Game.AppCoinPackageMessage), 411);
            knownTypes.Add(typeof(Belsavel.Game.AppConstantsMessage), 412);
            knownTypes.Add(typeof(Belsavel.Game.AppCraftMessage), 413);
            knownTypes.Add(typeof(Belsavel.Game.AppDecorationNodeMessage), 414);
            knownTypes.Add(typeof(Belsavel.Game.DisplayNotice.AppDynamicBasicNoticeMessage), 415);
            knownTypes.Add(typeof(Belsavel.Game.DisplayNotice.AppDynamicSingleGiftNoticeMessage), 416);
            knownTypes.Add(typeof(Belsavel.Game.DisplayNotice.AppDynamicWorldEventNoticeMessage), 417);
            knownTypes.Add(typeof(Belsavel.Game.AppEntityMessage), 418);
            knownTypes.Add(typeof(Belsavel.Game.AppExpansionAspirationalItemMessage), 419);
            knownTypes.Add(typeof(Belsavel.Game.AppExpansionMessage), 420);
            knownTypes.Add(typeof(Belsavel.Game.AppFirstTimeUserOrderMessage), 421);
            knownTypes.Add(typeof(Belsavel.Game.AppFirstTimeUserOrdersPerBusinessMessage), 422);
            knownTypes.Add(typeof(Belsavel.Game.AppGlobalCraftQueueMessage), 423);
            knownTypes.Add(typeof(Belsavel.Game.AppItemLootMessage), 424);
            knownTypes.Add(typeof(Belsavel.Game.AppItemMessage), 425);
            knownTypes.Add(typeof(Belsavel.Game.AppLootDropMessage), 426);
            knownTypes.Add(typeof(Belsavel.Game.AppNotificationScheduleMessage), 427);
            knownTypes.Add(typeof(Belsavel.Game.AppOrderManagerVariablesMessage), 428);
            knownTypes.Add(typeof(Belsavel.Game.AppOrderMessage), 429);
            knownTypes.Add(typeof(Belsavel.Game.AppPlatformAchievementsMessage), 430);
            knownTypes.Add(typeof(Belsavel.Game.AppReminderNotificationScheduleMessage), 431);
            knownTypes.Add(typeof(Belsavel.Game.AppRepairOrderSetEntityMessage), 432);
            knownTypes.Add(typeof(Belsavel.Game.AppRepairOrderSetOrderEntityMessage), 433);
            knownTypes.Add(typeof(Belsavel.Game.AppRepairOrderSetStageEntityMessage), 434);
            // AppTestingActionsChangeEventMessage (435) from Belsavel.Game.ChangeEvents sorts
            // under "AppTe", between AppRepairOrderSetStageEntityMessage and AppTimedOrderMessage.
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.AppTestingActionsChangeEventMessage), 435);
            knownTypes.Add(typeof(Belsavel.Game.AppTimedOrderMessage), 436);
            knownTypes.Add(typeof(Belsavel.Game.AppTimedOrderRequirementMessage), 437);
            knownTypes.Add(typeof(Belsavel.Game.AppTimedOrderSetBalloonDistributionMessage), 438);
            // The two BalloonDistribution types take keys 438 and 439. "DistributionMessage"
            // precedes "DistributionsMessage" because m precedes s. AppTimedOrderSetMessage (440)
            // follows, since "SetB" sorts before "SetM".
            knownTypes.Add(typeof(Belsavel.Game.AppTimedOrderSetBalloonDistributionsMessage), 439);
            knownTypes.Add(typeof(Belsavel.Game.AppTimedOrderSetMessage), 440);
            knownTypes.Add(typeof(Belsavel.Game.AppTimerComponentMessage), 441);
            knownTypes.Add(typeof(Belsavel.Game.AppUserInfoMessage), 442);
            knownTypes.Add(typeof(Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoArrayMessage), 443);
            knownTypes.Add(typeof(Belsavel.Game.WorldEvent.AppWorldEventBadgingInfoMessage), 444);
            knownTypes.Add(typeof(Belsavel.Game.WorldEvent.AppWorldEventMessage), 445);
            knownTypes.Add(typeof(Belsavel.Game.Trade.ChangeEvents.BuySaleItemChangeEventMessage), 446);
            knownTypes.Add(typeof(Belsavel.Game.CitizenResponseMessage), 447);
            knownTypes.Add(typeof(Belsavel.Game.CityHallLevelMessage), 448);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.CityHallUpgradeCompleteChangeEventMessage), 449);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.CityHallUpgradeSpeedUpChangeEventMessage), 450);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.CityHallUpgradeStartChangeEventMessage), 451);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.ClickToFinishExpansionChangeEventMessage), 452);
            knownTypes.Add(typeof(Belsavel.Game.Trade.ChangeEvents.CollectProfitForSaleItemChangeEventMessage), 453);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.CollectRevenueChangeEventMessage), 454);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.ContainerAddCellToSlotChangeEventMessage), 455);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.ContainerRemoveItemFromSlotsChangeEventMessage), 456);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.ContainerUnlockSlotChangeEventMessage), 457);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.DecorationNodesSetUserDefinedNodeChangeEventMessage), 458);
            knownTypes.Add(typeof(Belsavel.Game.Trade.ChangeEvents.DiscardSaleItemChangeEventMessage), 459);
            knownTypes.Add(typeof(Belsavel.Game.Trade.GetSideShopMessage), 460);
            knownTypes.Add(typeof(Belsavel.Game.Trade.GetTradingPostMessage), 461);
            knownTypes.Add(typeof(Belsavel.Game.MasteryStarsRangeMessage), 462);
            knownTypes.Add(typeof(Belsavel.Game.OrderDifficultySpreadScheduleMessage), 463);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.OrderManagerAssignCellWithOrderChangeEventMessage), 464);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.OrderManagerClearFactoryLockedOrderAssignmentsChangeEventMessage), 465);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.OrderManagerCompleteOrderChangeEventMessage), 466);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.OrderManagerFertilizeCooldownOnOrderChangeEventMessage), 467);
            // OrderManagerRefillBufferedOrdersMessage (468) and
            // OrderManagerResetBufferedOrdersMessage (469) are Belsavel.Core.API types, yet they
            // sit here between the Game OrderManager change events and ProgressionHintMessage.
            // Their place follows from their simple names, and that place is what gives them keys
            // 468 and 469.
            knownTypes.Add(typeof(Belsavel.Core.API.OrderManagerRefillBufferedOrdersMessage), 468);
            knownTypes.Add(typeof(Belsavel.Core.API.OrderManagerResetBufferedOrdersMessage), 469);
            knownTypes.Add(typeof(Belsavel.Game.ProgressionHintMessage), 470);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.RegularCitizenChangeEventMessage), 471);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.RepairOrderSetBuyRepeatableItemChangeEventMessage), 472);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.RepairOrderSetCompleteStageChangeEventMessage), 473);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.RepairOrderSetCompleteStageWithFavorChangeEventMessage), 474);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.RepairOrderSetDeliverOrderChangeEventMessage), 475);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.RepairOrderSetDeliverOrderWithFavorChangeEventMessage), 476);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.RepairOrderSetStartStageChangeEventMessage), 477);
            knownTypes.Add(typeof(Belsavel.Game.Trade.SaleItemMessage), 478);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.SendClientUserItemsStateChangeEventMessage), 479);
            knownTypes.Add(typeof(Belsavel.Game.Trade.SideShopMessage), 480);
            knownTypes.Add(typeof(Belsavel.Game.SourceInfoMessage), 481);
            knownTypes.Add(typeof(Belsavel.Game.SpawnLimitMessage), 482);
            knownTypes.Add(typeof(Belsavel.Game.SpicedOrderMessage), 483);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.TapOnConstructedCellChangeEventMessage), 484);
            // Keys 485 to 488 show the case-insensitive ordering: CompleteOrderChangeEvent, then
            // CompleteOrdersetChangeEvent, then CompleteOrdersetWithFavor, then
            // CompleteOrderWithFavor. After "CompleteOrder" come c, s and w in that order.
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderChangeEventMessage), 485);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetChangeEventMessage), 486);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrdersetWithFavorChangeEventMessage), 487);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.TimedOrderCompleteOrderWithFavorChangeEventMessage), 488);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.TimedOrderExpireOrderSetChangeEventMessage), 489);
            // TimedOrderRequestOrderMessage lives in Belsavel.Game.TimedOrderset but takes key 490
            // among the TimedOrder change events, between Expire (489) and SpeedUp (491).
            knownTypes.Add(typeof(Belsavel.Game.TimedOrderset.TimedOrderRequestOrderMessage), 490);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.TimedOrderSpeedUpCooldownWithFavorChangeEventMessage), 491);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.TimedOrderStartOrderSetChangeEventMessage), 492);
            knownTypes.Add(typeof(Belsavel.Game.Trade.TradingPostMessage), 493);
            knownTypes.Add(typeof(Belsavel.Game.Trade.TradingPostSaleItemMessage), 494);
            knownTypes.Add(typeof(Belsavel.Game.TrainStationDataMessage), 495);
            knownTypes.Add(typeof(Belsavel.Game.Trade.ChangeEvents.UnlockSideShopSlotChangeEventMessage), 496);
            knownTypes.Add(typeof(Belsavel.Game.ChangeEvents.UpdateRoadConnectivityChangeEventMessage), 497);
            knownTypes.Add(typeof(Belsavel.Game.UserGlobalCityHallInfoMessage), 498);
            knownTypes.Add(typeof(Belsavel.Game.UserProgressionHintCacheMessage), 499);
            knownTypes.Add(typeof(Belsavel.Game.UserRepairOrderSetOrderMessage), 500);
            knownTypes.Add(typeof(Belsavel.Game.UserRepairOrderSetStageMessage), 501);
            // ContainerPartsListMessage takes key 502, after the User entries at the close of the
            // Game block, not beside the Container change events at 455 to 457. Its key is 502
            // only because of where this line sits.
            knownTypes.Add(typeof(Belsavel.Game.ContainerPartsListMessage), 502);
            // Keys 503 to 509 close the list. None of these seven names ends in Message, and they
            // come from CellBoard, Core.Initialization, Core.API, Items and Core. This block is
            // not alphabetical.
            knownTypes.Add(typeof(Belsavel.CellBoard.WallOrientation), 503);
            knownTypes.Add(typeof(Belsavel.Core.Initialization.BuildEnvironment), 504);
            // ErrorType is nested in ErrorMessage (key 167), and key 506's ItemRewardType is
            // nested in RewardItemMessage (key 312). In each case the outer type and the nested
            // type are registered separately.
            knownTypes.Add(typeof(Belsavel.Core.API.ErrorMessage.ErrorType), 505);
            knownTypes.Add(typeof(Belsavel.Items.RewardItemMessage.ItemRewardType), 506);
            knownTypes.Add(typeof(Belsavel.Core.AssetQuality), 507);
            knownTypes.Add(typeof(Belsavel.Core.Direction), 508);
            // Anchor is the 510th Add and takes key 509, the last key within the capacity of 510
            // passed to the constructor. A type appended after this line would take key 510 and
            // leave every existing key unchanged.
            knownTypes.Add(typeof(Belsavel.Core.Anchor), 509);
        }
    }
}

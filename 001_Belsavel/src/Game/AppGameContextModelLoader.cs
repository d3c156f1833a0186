/*
 * Builds the app's game context models on top of the core ones. LoadModels first runs the core
 * loader, then binds each model type to a named key with a cache category, registers the item list
 * and several managers with their factories, and records every model it creates or initializes by
 * hand in a list. CleanUpModels disposes the recorded models in the order they were added, then
 * lets the core loader clean up its own, so it undoes only what LoadModels recorded.
 */
using System;
using System.Collections.Generic;
using Belsavel.Core.GameContext;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Quests;
using Belsavel.Items;
using Belsavel.UserStat;
using Belsavel.GlobalCraftQueue;
using Belsavel.CellBoard;
using Belsavel.Crafting;
using Belsavel.Tutorials;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.Loot;
using Belsavel.Game.Trade;
using Belsavel.Currency;
using Belsavel.CurrencyShop;
using Belsavel.Social;
using Belsavel.Core.Initialization;
using Belsavel.DecorationNodes;
using Belsavel.OrderBoard;
using Belsavel.BundlePacks;
using Belsavel.WorldEvent;
using Belsavel.Game.WorldEvent;
using Belsavel.Market;
using Belsavel.LimitedTimeSpaces;
using Belsavel.LimitedTimeEvents;
using Belsavel.ReplayEvent;
using Belsavel.OrderEntityComponentSystem;
using Belsavel.Energy;
using Belsavel.Gate;
using Belsavel.Puzzle;

namespace Belsavel.Game
{
    /// <summary>
    /// Implements IGameContextModelLoader for the app; AppInit passes a new instance to
    /// GameContextModelLoaderFactory in its Awake.
    /// </summary>
    public class AppGameContextModelLoader : IGameContextModelLoader
    {
        /// <summary>
        /// Owns the core models: LoadModels calls it before any app model is bound, and
        /// CleanUpModels calls it only after every recorded app model has been disposed.
        /// </summary>
        GameContextModelLoaderCore _coreLoader = new GameContextModelLoaderCore();
        /// <summary>
        /// Models needing explicit teardown, kept in the order they were added. Models reached only
        /// through the generic GameContextModel singletons are never added here, so CleanUpModels
        /// does not dispose them.
        /// </summary>
        List<IDisposable> _disposableModels = new List<IDisposable>();
        
        /// <summary>
        /// Does nothing; both fields are created by their initializers when the loader is
        /// constructed.
        /// </summary>
        public AppGameContextModelLoader()
        {
        }
        
        /// <summary>
        /// Order matters where one step uses another's result: core models come first, the item
        /// list is registered with ItemFactory before it is loaded, and the upgrade and cell board
        /// managers are set up only after that. Several keys are bound twice, to two model types
        /// each: Board, Crafts, Expansions, GlobalCraftQueues and UserInfo.
        /// </summary>
        public void LoadModels(GameContextController gameContextController)
        {
            // Load Core Models
            _coreLoader.LoadModels(gameContextController);

            // Protobuf messages are loaded when converting the protobuf to a local object
            GameContextModel<AppStringsMessage, AppStrings>.Instance.InitGameContextModel(gameContextController, "AppStrings", CacheDataType.System, true);

            GameContextModel<AppConstantsMessage, AppConstants>.Instance.InitGameContextModel(gameContextController, "AppConstants", CacheDataType.System);
            // UserInfo is bound again near the end of this method, to EnergyManager with a
            // different message type; renaming the key here leaves that second binding on the old
            // name.
            GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.InitGameContextModel(gameContextController, "UserInfo", CacheDataType.User);

            // Load Item models
            AppItemList appItemList = new AppItemList();
            // The one list is registered for each of three item interfaces, IAppItem, IItem and
            // ICellBoardItem, before it is loaded.
            ItemFactory.RegisterItemList<IAppItem>(appItemList);
            ItemFactory.RegisterItemList<IItem>(appItemList);
            ItemFactory.RegisterItemList<ICellBoardItem>(appItemList);
            // Only IAppItem gets a null object here; no null object is registered for the other
            // two interfaces in this method.
            ItemFactory.RegisterNullObject<IAppItem>(NullAppItem.Instance);

            // Recorded before its init call, making it the first model CleanUpModels disposes.
            _disposableModels.Add(appItemList);
            // The only model in this method that uses the SDV cache category.
            appItemList.InitGameContextModel(gameContextController, "Items", CacheDataType.SDV);

            // Set up after the item list is registered and loaded; although these two managers are
            // singletons, both are recorded for disposal.
            ItemUpgradeManager.Instance.Init();
            _disposableModels.Add(ItemUpgradeManager.Instance);
            
            CellBoardItemManager.Instance.Init();
            _disposableModels.Add(CellBoardItemManager.Instance);

            GameContextModel<FacebookFriendPlayingGameDictionaryMessage, FacebookFriendsPlayingGame>.Instance.InitGameContextModel(gameContextController, "FacebookFriendsPlayingGame", CacheDataType.User, true);

            GameContextModel<NewsMessage, News>.Instance.InitGameContextModel(gameContextController, "News", CacheDataType.System, true);

            // Quests
            GameContextModel<SharedQuestProgressMapMessage, QuestProgressDictionary>.Instance.InitGameContextModel(gameContextController, "QuestProgress", CacheDataType.User);
            // The fully qualified name is needed because a bare Quests here would resolve to the
            // Belsavel.Quests namespace, not the class.
            GameContextModel<QuestDictionaryMessage, global::Belsavel.Quests.Quests>.Instance.InitGameContextModel(gameContextController, "Quests", CacheDataType.System);
            
            // Load Board Models
            GameContextModel<BoardMessage, SharedBoard>.Instance.InitGameContextModel(gameContextController, "Board", CacheDataType.User);
            // Same key and message type as the line above but a different model type; each closed
            // GameContextModel type has its own Instance, so both need their own init call.
            GameContextModel<BoardMessage, AppBoard>.Instance.InitGameContextModel(gameContextController, "Board", CacheDataType.User);

            GameContextModel<CraftDictionaryMessage, CraftList>.Instance.InitGameContextModel(gameContextController, "Crafts", CacheDataType.System);
            // Shared and app craft list types share the Crafts key, as with Board.
            GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.InitGameContextModel(gameContextController, "Crafts", CacheDataType.System);

            GameContextModel<CTAInfoMessage, CTAInfo>.Instance.InitGameContextModel(gameContextController, "CtaInfo", CacheDataType.System);

            GameContextModel<ExpansionDictionaryMessage, SharedExpansionList>.Instance.InitGameContextModel(gameContextController, "Expansions", CacheDataType.System);
            GameContextModel<ExpansionDictionaryMessage, AppExpansionList>.Instance.InitGameContextModel(gameContextController, "Expansions", CacheDataType.System);

            // Load currency redemption schedule model
            GameContextModel<IntToIntDictionaryMessage, CoinRedemptionSchedule>.Instance.InitGameContextModel(gameContextController, "CoinRedemptionSchedule", CacheDataType.System);

            // Load coin packages model
            GameContextModel<CoinPackageDictionaryMessage, AppCoinPackageList>.Instance.InitGameContextModel(gameContextController, "CoinPackages", CacheDataType.System);

            GameContextModel<CategorySlotDictionaryMessage, AppCategorySlotList>.Instance.InitGameContextModel(gameContextController, "BakeryCategorySlotList", CacheDataType.System);

            // New tutorial code
            TutorialManager.Instance.changeEventSendMode = TutorialManager.ChangeEventSendMode.SendOnCheckpoints;
            // The send mode is set before InitGameContextModel so the tutorial manager already has
            // it when it attaches to the game context.
            TutorialManager.Instance.InitGameContextModel(gameContextController);

            // Loot models load in this order: the item loot list, LootManager, then the loot drop
            // list, which is created here and recorded for disposal.
            GameContextModel<AppItemLootDictionaryMessage, AppItemLootList>.Instance.InitGameContextModel(gameContextController, "ItemLoot", CacheDataType.System, true);
            LootManager.Instance.InitGameContextModel(gameContextController);
            AppLootDropList appLootDropList = new AppLootDropList();
            _disposableModels.Add(appLootDropList);
            appLootDropList.InitGameContextModel(gameContextController, "AppLootDrop", CacheDataType.System, true);

            GameContextModel<GlobalCraftQueueDictionaryMessage, GlobalCraftQueueList>.Instance.InitGameContextModel(gameContextController, "GlobalCraftQueues", CacheDataType.System);
            // App and shared global craft queue list types share one key, as with Board and
            // Crafts.
            GameContextModel<GlobalCraftQueueDictionaryMessage, AppGlobalCraftQueueList>.Instance.InitGameContextModel(gameContextController, "GlobalCraftQueues", CacheDataType.System);

            GameContextModel<UserGlobalCraftQueueDictionaryMessage, UserGlobalCraftQueueList>.Instance.InitGameContextModel(gameContextController, "UserGlobalCraftQueues", CacheDataType.User);

            GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.InitGameContextModel(gameContextController, "ItemSummaries", CacheDataType.User);
            GameContextModel<StringToIntDictionaryMessage, BoardStorageTypeMap>.Instance.InitGameContextModel(gameContextController, "BoardStorageTypeMap", CacheDataType.System);
            GameContextModel<UserItemDictionaryMessage, UserItemList>.Instance.InitGameContextModel(gameContextController, "UserItems", CacheDataType.User);
            GameContextModel<EntityDictionaryMessage, AppEntityList>.Instance.InitGameContextModel(gameContextController, "Entities", CacheDataType.System);
            GameContextModel<ItemGrantSchedulesMessage, ItemGrantSchedules>.Instance.InitGameContextModel(gameContextController, "ItemGrantSchedules", CacheDataType.System);
            GameContextModel<UserScheduledItemGrantsMessage, UserScheduledItemGrantList>.Instance.InitGameContextModel(gameContextController, "UserScheduledItemGrant", CacheDataType.User);

            GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.InitGameContextModel(gameContextController, "CityHallLevelList", CacheDataType.System);

            // The order manager is set up before the three order models bound after it.
            AppOrderManager.Instance.InitGameContextModel(gameContextController);
            GameContextModel<AppOrdersSeenCountsMessage, AppOrdersSeenCounts>.Instance.InitGameContextModel(gameContextController, "AppOrdersSeenCounts", CacheDataType.User);
            GameContextModel<AppOrderManagerVariablesMessage, AppOrderManagerVariables>.Instance.InitGameContextModel(gameContextController, "OrderManagerVariables", CacheDataType.User);
            GameContextModel<UserBufferedOrdersMessage, UserRefillBufferedOrders>.Instance.InitGameContextModel(gameContextController, "UserRefillBufferedOrders", CacheDataType.User, true);

            GameContextModel<SharedUserStatDictionaryMessage, AppUserStats>.Instance.InitGameContextModel(gameContextController, "UserStats", CacheDataType.User);

            GameContextModel<DecorationNodeListMessage, AppDecorationNodeList>.Instance.InitGameContextModel(gameContextController, "DecorationNodes", CacheDataType.System);
            GameContextModel<DecorationNodeTypeListMessage, DecorationNodeTypeList>.Instance.InitGameContextModel(gameContextController, "DecorationNodeTypes", CacheDataType.System);

            GameContextModel<GameContextMessage, GameContextCdn>.Instance.InitGameContextModel(gameContextController, "GameContext", CacheDataType.System);

            // Trading Post/Side Shops
            GameContextModel<SideShopMessage, UserSideShop>.Instance.InitGameContextModel(gameContextController, "UserSideShop", CacheDataType.User);
            GameContextModel<TradingPostMessage, TradingPost>.Instance.InitGameContextModel(gameContextController, "TradingPost", CacheDataType.User);

            // Progression Hints
            ProgressionHintManager.Instance.InitGameContextModel(gameContextController);

            // Facebook User Models
            GameContextModel<FacebookUserInfoMessage, FacebookUserInfo>.Instance.InitGameContextModel(gameContextController, "FacebookUserInfo", CacheDataType.User);

            // Citizen text generator
            CitizenTextGenerator.Instance.InitGameContextModel(gameContextController);

            // Currency manager
            CurrencyManager currencyManager = new CurrencyManager();
            // Initialized before CurrencyManagerFactory receives it, so anything that fetches it
            // from the factory after this point gets an initialized manager.
            currencyManager.InitGameContextModel(gameContextController);
            CurrencyManagerFactory.SetCurrencyManager(currencyManager);

            GameContextModel<PrefabPreloadMapMessage, PrefabPreloadInfoMap>.Instance.InitGameContextModel(gameContextController, "PrefabPreloadInfoMap", CacheDataType.System);

            GameContextModel<AppTimedOrderSetMessage, AppTimedOrderset>.Instance.InitGameContextModel(gameContextController, "TimedOrderList", CacheDataType.User);
            GameContextModel<BundlePacksInfoMessage, BundlePacksInfo>.Instance.InitGameContextModel(gameContextController, "BundlePacksInfo", CacheDataType.System, true);
            // StoreProductManager is initialized through its own InitGameContextModel with key and
            // cache category, rather than through a generic GameContextModel.
            StoreProductManager.Instance.InitGameContextModel(gameContextController, "StoreProductList", CacheDataType.System, true);

            GameContextModel<InstalledBinaryListMessage, InstalledBinaryList>.Instance.InitGameContextModel(gameContextController, "InstalledBinaryList", CacheDataType.System, true);

            GameContextModel<AppPlatformAchievementsMessage, AppPlatformAchievements>.Instance.InitGameContextModel(gameContextController, "AppPlatformAchievements", CacheDataType.System, true);

            GameContextModel<AppRepairOrderSetEntityListMessage, AppRepairOrderSetList>.Instance.InitGameContextModel(gameContextController, "RepairOrderSetList", CacheDataType.System, true);

            AppWorldEventModel appWorldEventModel = new AppWorldEventModel();
            _disposableModels.Add(appWorldEventModel);
            appWorldEventModel.InitGameContextModel(gameContextController, "ActiveWorldEvent", CacheDataType.System, true);
            
            // The manager is put in both factories before its own init, and the model created
            // above is assigned to it only after that init.
            AppWorldEventManager appWorldEventManager = new AppWorldEventManager();
            WorldEventManagerFactory.SetWorldEventManager(appWorldEventManager);
            AppWorldEventManagerFactory.SetAppWorldEventManager(appWorldEventManager);
            appWorldEventManager.InitGameContextModel(gameContextController);
            // Links the manager to the model loaded under the ActiveWorldEvent key.
            appWorldEventManager.ActiveWorldEvent = appWorldEventModel;

            LimitedTimeSpaceManager.Instance.InitGameContextModel(gameContextController);
            GameContextModel<LimitedTimeEventProgressListMessage, LimitedTimeEventProgressDictionary>.Instance.InitGameContextModel(gameContextController, "LimitedTimeEventProgress", CacheDataType.User, true);

            // Each replay event model hands itself to its factory, where ReplayEventManager finds it.
            ReplayEventDictionary replayEvents = new ReplayEventDictionary();
            _disposableModels.Add(replayEvents);
            replayEvents.InitGameContextModel(gameContextController, "ReplayEvents", CacheDataType.System, true);
            ReplayEventProgressDictionary replayEventProgress = new ReplayEventProgressDictionary();
            _disposableModels.Add(replayEventProgress);
            replayEventProgress.InitGameContextModel(gameContextController, "ReplayEventProgress", CacheDataType.User, true);

            // The player's puzzle info (infinite energy, level progress) and the energy kept in the
            // user, which EnergyManager reads.
            GameContextModel<IPuzzleUserInfoMessage, PuzzleUserInfo>.Instance.InitGameContextModel(gameContextController, "PuzzleUserInfo", CacheDataType.User, true);
            // Second binding of the UserInfo key, here with IUserInfoMessage and EnergyManager.
            GameContextModel<IUserInfoMessage, EnergyManager>.Instance.InitGameContextModel(gameContextController, "UserInfo", CacheDataType.User);

            // The gate list hands itself to GateDictionaryFactory; the progress is handed to its
            // factory here, under the key GateManager listens for.
            GateDictionary gates = new GateDictionary();
            // The gate list is recorded for disposal before its init call, the same as the replay
            // event models above.
            _disposableModels.Add(gates);
            gates.InitGameContextModel(gameContextController, "GateDictionary", CacheDataType.System, true);
            GateProgressDictionary gateProgress = new GateProgressDictionary();
            _disposableModels.Add(gateProgress);
            // Unlike the gate list above, the progress dictionary is placed in its factory before
            // its InitGameContextModel call.
            GateProgressDictionaryFactory.SetGateProgressDictionary(gateProgress);
            gateProgress.InitGameContextModel(gameContextController, "GateProgressDictionary", CacheDataType.User, true);
        }

        /// <summary>
        /// Disposal runs by index through the recorded list; an exception from any Dispose ends the
        /// loop, leaving later models and the core loader without cleanup. The list keeps its
        /// entries afterwards.
        /// </summary>
        public void CleanUpModels()
        {
            // Disposes in registration order: item list, upgrade manager, cell board manager, loot
            // drops, world event model, replay events and their progress. The core loader is
            // cleaned up last, because the app models were layered on top of it.
            for (int i = 0; i < _disposableModels.Count; ++i)
            {
                // Dispose order equals the order of the Add calls in LoadModels, so moving an Add
                // changes teardown order.
                _disposableModels[i].Dispose();
            }
            _coreLoader.CleanUpModels();
        }
    }
}

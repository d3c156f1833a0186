using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Belsavel.Audio;
using Belsavel.CameraTools;
using Belsavel.CellBoard;
using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.DisplayNotice;
using Belsavel.Expansion;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.PerformanceTracking;
using Belsavel.GameModes;
using Belsavel.QuestActions;
using Belsavel.UI;
using TypeReferences;

namespace Belsavel.Player
{
    /// <summary>
    /// What the player's build holds besides the code: the project's layers, and the scenes and prefabs the game
    /// loads by name or path, as factories making GameObjects with the game's own components and their inspector
    /// fields set (no art). The content and the asset manifests are files in the Resources folder.
    /// </summary>
    public static partial class Scenes
    {
        // Each part of the game's views and scene objects, in a file of its own (Scenes.<Part>.cs): Register* at
        // registration (the part's prefabs, by Prefab), Add*HUD on the HUD's prefab, Add* where the game scene holds
        // that part's objects.
        static partial void AddInput(GameObject camera, GameObject eventSystem);
        static partial void AddBootInput(GameObject root);
        static partial void AddBootParts(GameObject root);
        static partial void RegisterBoard();
        static partial void AddBoardHUD(HUDView hud);
        static partial void AddBoard();
        static partial void RegisterCrafting();
        static partial void AddCraftingHUD(HUDView hud);
        static partial void RegisterOrders();
        static partial void AddOrdersHUD(HUDView hud);
        static partial void RegisterTrade();
        static partial void AddTrade();
        static partial void RegisterQuests();
        static partial void AddQuestsHUD(HUDView hud);
        static partial void RegisterCurrency();
        static partial void AddCurrencyHUD(HUDView hud);
        static partial void AddCurrency();
        static partial void RegisterCore();
        static partial void RegisterShop();
        static partial void RegisterInfo();
        static partial void RegisterCityhall();
        static partial void RegisterMisc();
        static partial void RegisterMastery();

        public const string kLoginScene = "LoginScene";
        public const string kGameScene = "GameScene";
        public const string kPreLoginInit = "Prefabs/Initialization/Managers/PreLoginInit";
        public const string kPostLoginInit = "Prefabs/Initialization/Managers/PostLoginInit";
        const string kCellWrapper = "Prefabs/Board/CellWrapper";
        const string kMovableCellWrapper = "Prefabs/Board/MovableCellWrapper";
        const string kRoadCellWrapper = "Prefabs/Board/RoadCellWrapper";
        const string kGridSlotView = "Prefabs/Board/GridSlotView";
        const string kExpansionWrapper = "Prefabs/Board/ExpansionWrapper";
        // The views, cells, bubbles and scene parts the game loads by name (PrefabLoader: the pool first, else
        // AssetManager.LoadAsset(name + ".prefab")): prefabs in this folder of the build's Resources, which the
        // client's resource manifest (AssetManager reads it at the start) lists under those keys.
        const string kPrefabFolder = "Prefabs/Views/";
        const string kResourceManifest = "Manifest/resourceManifest_pb";
        const string kResourceLoader = "Resources";
        // Loaded by these names by the building and expansion sign behaviours.
        const string kBuildingStateMachine = "AppCellBuildingStateMachine";
        const string kExpansionStateMachine = "AppExpansionStateMachine";

        static readonly string[] kLayers = { "Grid", "Cells", "Roads", "TrainStation", "ContainableHouses", "ContainableBusinesses",
            "OffboardItems", "Waypoints", "Ground", "WallDeco", "CTAs", "Doobers", "Traffic", "Selection", "Camera", "Pathfinder", "UI3D" };

        static readonly System.Collections.Generic.List<string> _prefabs = new System.Collections.Generic.List<string>();

        public static void Register()
        {
            _prefabs.Clear();
            for (int i = 0; i < kLayers.Length; i++)
            {
                EngineLayers.Define(8 + i, kLayers[i]);
            }

            // The boot scene: one object kept across scene loads, holding the start.
            EngineScenes.Register(kLoginScene, () =>
            {
                var root = new GameObject("Init");
                root.AddComponent<DontDestroyOnLoad>();
                root.AddComponent<AppInit>();
                root.AddComponent<SharedInit>().postLoginScene = kGameScene;
                root.AddComponent<StormAPI>();
                var gameContext = root.AddComponent<GameContextController>();
                root.AddComponent<ChangeEventController>().gameContext = gameContext;
                root.AddComponent<LoginController>();
                root.AddComponent<ConnectionErrorHandler>();
                root.AddComponent<AppOrderFactoryInitalizer>();
                // From the start on: the prefabs that fail to load, the sounds and music. (AppInit's AppFacebookHandler
                // adds the Facebook login's sign-in with the server and the friends sent after it.)
                root.AddComponent<FailureTracker>();
                root.AddComponent<AudioController>();
                // On its own object, which it turns off while tracking is off; the downloads report to it.
                new GameObject("PerformanceTracker").AddComponent<PerformanceTracker>();
                AddBootInput(root);
                AddBootParts(root);
            });

            // The managers InitializableObjectManager brings in and initializes before and after login.
            EngineResources.RegisterPrefab(kPreLoginInit, () =>
            {
                var managers = new GameObject("PreLoginInit");
                // Once the login brings the system data, it downloads the server's manifests (and the packages follow).
                managers.AddComponent<AssetManager>();
                // The quest "go" actions, read from their resource.
                managers.AddComponent<QuestActionManager>();
                return managers;
            });
            EngineResources.RegisterPrefab(kPostLoginInit, () =>
            {
                var managers = new GameObject("PostLoginInit");
                managers.AddComponent<AppRewardFactory>();
                // Grants the items of the schedules (the city hall's levels) as they are reached.
                managers.AddComponent<AppScheduledItemGrantsManager>();
                // Sends a testing user's balances with the timed change events.
                managers.AddComponent<SendClientCurrencyState>();
                return managers;
            });

            // The game scene: game modes, camera, event system, the canvases views are shown on, the cell registry,
            // the board's storage, the notices, the board with its roads, and its expansions.
            EngineScenes.Register(kGameScene, () =>
            {
                var gameModes = new GameObject("GameModeManager").AddComponent<GameModeManager>();
                SetField(gameModes, "_initialGameMode", new ClassTypeReference { Type = typeof(LocalBoardMode) });
                SetField(gameModes, "_gameModes", typeof(GameMode).Assembly.GetTypes()
                    .Where(type => typeof(GameMode).IsAssignableFrom(type) && !type.IsAbstract)
                    .Select(type => new ClassTypeReference { Type = type }).ToArray());

                var camera = new GameObject("Main Camera");
                camera.tag = "MainCamera";
                camera.transform.position = new Vector3(10f, 20f, -5f);
                camera.transform.rotation = Quaternion.Euler(60f, 0f, 0f);
                camera.AddComponent<Camera>();
                // Found by this name where the city hall's revenue drops and objects fly from the board.
                SetField(camera.AddComponent<CameraRegister>(), "_cameraName", CameraUtils.kMainCameraName);
                camera.AddComponent<CameraController>();
                camera.AddComponent<CameraStateFreeMotion>().boundaryChecker = camera.AddComponent<CameraBoundaryChecker>();
                camera.AddComponent<CameraStateAnimateTo>();

                var eventSystem = new GameObject("EventSystem");
                eventSystem.AddComponent<EventSystem>();
                AddInput(camera, eventSystem);
                // Slides the camera onto what the game goes to (a new shop item, the building that makes a good),
                // finding the ground points through the input's CameraInputHandler.
                SetField(camera.AddComponent<CameraStateCenter>(), "_cameraInputHandler", camera.scene.GetRootGameObjects()
                    .Select(root => root.GetComponent<CameraInputHandler>()).Single(handler => handler != null));
                // The main canvas (an overlay), with the snapshot the dialogs pause the cameras behind and the dialog
                // underlay.
                var mainCanvas = new GameObject(ViewManagerRegistry.MainViewManagerName, typeof(RectTransform));
                mainCanvas.AddComponent<Canvas>();
                ((RectTransform)mainCanvas.transform).sizeDelta = new Vector2(Screen.width, Screen.height);
                mainCanvas.AddComponent<ViewManager>();
                var snapshot = new GameObject("Snapshot", typeof(RectTransform));
                snapshot.transform.SetParent(mainCanvas.transform, false);
                SetField(snapshot.AddComponent<Snapshotter>(), "_excludedCameras", new Camera[0]);
                var underlay = new GameObject("Dialog Underlay", typeof(RectTransform));
                underlay.transform.SetParent(mainCanvas.transform, false);
                underlay.AddComponent<DialogUnderlay>();
                underlay.SetActive(false);
                new GameObject("WorldViewManager", typeof(RectTransform)).AddComponent<ViewManager>();
                // The camera that draws the models of the UI's pictures (the shop's items) into the texture they show.
                var ui3DCamera = new GameObject("UI3DCamera", typeof(Camera));
                SetField(ui3DCamera.AddComponent<CameraRegister>(), "_cameraName", "UI3D");
                ui3DCamera.AddComponent<UI3DCameraController>();
                new GameObject("CellRegistry").AddComponent<CellRegistry>();
                new GameObject("BoardStorageManager").AddComponent<BoardStorageManager>();
                // Presents the notices the server sends (daily bonus, gifts, announcements, rating).
                new GameObject("NoticeManager").AddComponent<NoticeManager>();
                // Presents the HUD and starts the view presentations; the citizens' bubbles, the tutorials, the unlock
                // pop-ups.
                new GameObject("ApplicationController").AddComponent<ApplicationController>();
                AddBoard();
                AddTrade();
                AddCurrency();
                new GameObject("CitizenCTAManager").AddComponent<CitizenCTAManager>();
                new GameObject("CitizenManager").AddComponent<CitizenManager>();
                new GameObject("TutorialInitiator").AddComponent<TutorialInitiator>();
                var unlocks = new GameObject("UnlockManagers");
                unlocks.AddComponent<AppIndustryUnlockManager>();
                unlocks.AddComponent<AppCraftUnlockManager>();
                // The reminders scheduled when the game goes to the background.
                new GameObject("LocalNotificationManager").AddComponent<LocalNotificationManager>().notificationCollector =
                    new ClassTypeReference { Type = typeof(AppLocalNotificationCollector) };

                var cellWrapper = Resources.Load<GameObject>(kCellWrapper);
                var board = new GameObject("Board").AddComponent<AppBoardManager>();
                SetField(board, "_cellWrapperPrefab", cellWrapper);
                SetField(board, "_gridSlotViewPrefab", Resources.Load<GameObject>(kGridSlotView).GetComponent<SpriteGridSlotView>());
                SetField(board, "_movablePrefab", Resources.Load<GameObject>(kMovableCellWrapper));
                SetField(board, "_nonMovablePrefab", cellWrapper);
                SetField(board, "_roadPrefab", Resources.Load<GameObject>(kRoadCellWrapper));
                SetField(board, "_bridgePrefab", cellWrapper);
                board.gameObject.AddComponent<RoadConnectivity>();
                SetField(board.gameObject.AddComponent<AddRoadOnTapManager>(), "_boardManager", board);

                var expansions = new GameObject("Expansions").AddComponent<AppBoardExpansionFeature>();
                expansions.expansionWrapperPrefab = Resources.Load<GameObject>(kExpansionWrapper).GetComponent<AppExpansionBehaviour>();
                expansions.featureModelType = new ClassTypeReference { Type = typeof(AppBoardExpansionFeatureModel) };
            });

            // A cell: the cell with the handlers of the edit modes, and the item child that holds the item's art; a
            // movable one also turns.
            EngineResources.RegisterPrefab(kCellWrapper, () => CellWrapper("CellWrapper"));
            EngineResources.RegisterPrefab(kMovableCellWrapper, () =>
            {
                GameObject wrapper = CellWrapper("MovableCellWrapper");
                wrapper.AddComponent<RotatableCell>();
                return wrapper;
            });
            // A road: its item is flat, its collider as high as the game makes a train station's or an expansion's
            // (0.3), so that seen from the camera it reaches no further than the edge of the tile north of it.
            EngineResources.RegisterPrefab(kRoadCellWrapper, () =>
            {
                GameObject wrapper = CellWrapper("RoadCellWrapper");
                wrapper.GetComponent<AppCell>().item.colliderHeight = 0.3f;
                return wrapper;
            });
            EngineResources.RegisterPrefab(kGridSlotView, () =>
            {
                var highlight = new GameObject("GridSlotHighlight").AddComponent<GridSlotHighlight>();
                var slotView = new GameObject("GridSlotView").AddComponent<SpriteGridSlotView>();
                SetField(slotView, "_gridSlotHighlightPrefab", highlight);
                return slotView.gameObject;
            });
            EngineResources.RegisterPrefab(kExpansionWrapper, () =>
            {
                var overlay = new GameObject("ExpansionOverlay").AddComponent<AppExpansionOverlayBehaviour>();
                var wrapper = new GameObject("ExpansionWrapper");
                wrapper.AddComponent<BoxCollider>();
                wrapper.AddComponent<Belsavel.InputHandling.TappableObject>();
                SetField(wrapper.AddComponent<AppExpansionBehaviour>(), "_expansionOverlayWrapperPrefab", overlay);
                var sign = new GameObject("ExpansionSign");
                sign.transform.SetParent(wrapper.transform, false);
                sign.AddComponent<BoxCollider>();
                sign.AddComponent<Belsavel.InputHandling.SelectableObject>();
                sign.AddComponent<AppExpansionSignBehaviour>();
                return wrapper;
            });

            // A building's animator controller: building until its timer ends, then ready to be finished by a tap.
            EngineResources.Register(kBuildingStateMachine, () =>
            {
                var building = new RuntimeAnimatorController();
                building.AddParameter("BuildingTimerFinished", AnimatorControllerParameterType.Bool);
                building.AddPath("Base Layer.Building", ScriptableObject.CreateInstance<AppCellBuildingBuildingStateMachineBehaviour>());
                building.AddPath("Base Layer.ReadyToFinish", ScriptableObject.CreateInstance<AppCellBuildingReadyToFinishStateMachineBehaviour>());
                building.AddTransition("Base Layer.Building", "Base Layer.ReadyToFinish", "BuildingTimerFinished");
                return building;
            });

            // An expansion sign's animator controller: offered, expanding once started, ready to finish when its timer
            // ends, finished once tapped.
            EngineResources.Register(kExpansionStateMachine, () =>
            {
                var sign = new RuntimeAnimatorController();
                foreach (string parameter in new[] { "ExpansionStarted", "ExpansionTimerFinished", "ExpansionFertilized",
                                                     "ExpansionRequirementsMet", "ExpansionCanUnlock", "ExpansionPreview" })
                {
                    sign.AddParameter(parameter, AnimatorControllerParameterType.Bool);
                }
                sign.AddPath("Base Layer.Idle", ScriptableObject.CreateInstance<AppExpansionIdleStateMachineBehaviour>(),
                             ScriptableObject.CreateInstance<AppExpansionSignDefaultStateMachineBehaviour>());
                sign.AddPath("Base Layer.Expanding", ScriptableObject.CreateInstance<AppExpansionExpandingStateMachineBehaviour>());
                sign.AddPath("Base Layer.Ready To Finish Expanding", ScriptableObject.CreateInstance<AppExpansionReadyToFinishStateMachineBehaviour>());
                sign.AddPath("Base Layer.Finished");
                sign.AddTransition("Base Layer.Idle", "Base Layer.Expanding", "ExpansionStarted");
                sign.AddTransition("Base Layer.Expanding", "Base Layer.Ready To Finish Expanding", "ExpansionTimerFinished");
                sign.AddTransition("Base Layer.Ready To Finish Expanding", "Base Layer.Finished", "ExpansionFertilized");
                return sign;
            });

            // The HUD and its shop button panel; a cell for each of the shop's top-level categories, which the panel's
            // list loads by name; the shop the categories open (no subcategory tabs: the content's categories have
            // none) with a cell for each item of the category it shows; the bar an item taken from the shop is bought
            // with; the price that rises once an item is bought, and the progress bar over the building it becomes.
            Prefab("HUDRootView", HUDRootView);
            Prefab("HUDShopButton", HUDShopButtonView);
            Prefab("HUDShopButtonCategoryCell", HUDShopButtonCategoryCell);
            Prefab("ShopSlider", ShopSlider);
            Prefab("ShopItemCell", ShopItemCell);
            Prefab("ItemMoveView", ItemMoveView);
            Prefab("FloatingTextPurchased", FloatingTextPurchased);
            Prefab("ProgressBarView", ProgressBarView);
            RegisterBoard();
            RegisterCrafting();
            RegisterOrders();
            RegisterTrade();
            RegisterQuests();
            RegisterCurrency();
            RegisterCore();
            RegisterShop();
            RegisterInfo();
            RegisterCityhall();
            RegisterMisc();
            RegisterMastery();

            // The client's resource manifest, as the build writes it: each prefab above by its key, in the Resources
            // folder.
            EngineResources.Register(kResourceManifest, () =>
            {
                var manifest = new AssetMetaInfoDictionaryMessage();
                foreach (string name in _prefabs)
                {
                    var info = new AssetMetaInfoMessage();
                    info.assetName = name + ".prefab";
                    info.assetPath = kPrefabFolder + name;
                    info.bundleName = kResourceLoader;
                    info.bundleLocation = string.Empty;
                    manifest.data[info.assetName] = info;
                }
                return new TextAsset(manifest.Serialize());
            });
        }

        /// <summary>
        /// A prefab the game loads by name, built once on its first load (active, as a prefab is saved); each load is
        /// a copy of it, which wakes as it is made.
        /// </summary>
        static void Prefab(string name, Func<GameObject> build)
        {
            _prefabs.Add(name);
            EngineResources.RegisterPrefab(kPrefabFolder + name, () =>
            {
                GameObject prefab = build();
                prefab.SetActive(true);
                return prefab;
            });
        }

        /// <summary>
        /// The HUD: a popup whose view's fields each point at a child holding the field's type (no art); its
        /// progress bars animate through an adapter of their own.
        /// </summary>
        static GameObject HUDRootView()
        {
            var root = new GameObject("HUDRootView", typeof(RectTransform));
            root.AddComponent<Popup>();
            SetChildFields(root.AddComponent<HUDView>(), "_coinLabel", "_coinImageRectTransform", "_gemLabel", "_gemImageRectTransform",
                "_boardwalkTicketLabel", "_boardwalkTicketRectTransform", "_masteryLabel", "_masteryProgressBar", "_masteryStarImage",
                "_masteryAnimation", "_goodsStorageLabel", "_goodsStorageProgressBar", "_goodsStorageImage", "_populationLabel",
                "_populationProgressBar", "_populationImage", "_populationAnimation", "_cityHallLevelText", "_questArrowTweenController",
                "_questProgressArrow", "_questNewArrow", "_questNewBadge", "_questNewLabel", "_socialConnectButton",
                "_socialConnectButtonWithReward", "_socialConnectButtonRewardText", "_messageCenterButton", "_messageCenterNotification",
                "_messageCenterNotificationText", "_containerCapcaityText", "_housingContainerIconGroup", "_businessContainerIconGroup",
                "_shopButtonContainer", "_worldEventHUDContainer", "_contextualCellBounds", "_storageFlyingObjectTarget",
                "_repairOrderSetFlyingObjectTarget", "_hudViewMananger");
            // Registered under this name as it wakes.
            root.transform.Find("_hudViewMananger").name = "HUDViewManager";
            // The counts under the badge or button shown with them.
            Under(root.transform, "_socialConnectButtonWithReward", "_socialConnectButtonRewardText");
            Under(root.transform, "_messageCenterNotification", "_messageCenterNotificationText");
            Under(root.transform, "_questNewBadge", "_questNewLabel");
            foreach (HUDProgressBarAnimation bar in root.GetComponentsInChildren<HUDProgressBarAnimation>(true))
            {
                SetField(bar, "_adapter", bar.gameObject.AddComponent<AnimatorStateMachineAdapter>());
            }
            HUDView hud = root.GetComponent<HUDView>();
            AddBoardHUD(hud);
            AddCraftingHUD(hud);
            AddOrdersHUD(hud);
            AddQuestsHUD(hud);
            AddCurrencyHUD(hud);
            return root;
        }

        /// <summary>
        /// The HUD's shop button panel: its view's fields each point at a child holding the field's type (no art), its
        /// buttons.
        /// </summary>
        static GameObject HUDShopButtonView()
        {
            var root = new GameObject("HUDShopButton", typeof(RectTransform));
            var view = root.AddComponent<HUDShopButtonView>();
            SetChildFields(view, "_newItemBadge", "_newItemLabel", "_permitButton",
                "_storageButton", "_permitImage", "_permitLabel", "_shopButton", "_categoryCollectionView", "_adapter",
                "_layoutGroup", "_floatingTextContainer");
            // The new items' count under its badge, the permits' picture and count under their button.
            Under(view, "_newItemBadge", "_newItemLabel");
            Under(view, "_permitButton", "_permitImage", "_permitLabel");
            // Its shop button (it opens and closes the panel), its storage and permit buttons, and the button that enters
            // the road edit mode.
            Button(view, "_shopButton", view.OnShopButtonPressed);
            Button(view, "_storageButton", view.OnStorageButtonPressed);
            Button(view, "_permitButton", view.OnPermitButtonPressed);
            Button(view, "RoadEditModeButton", view.OnRoadEditModeButtonPressed);
            // A touch outside the panel collapses it (an item flying into storage expands it, which holds the dialogs
            // queued in the background until then).
            var outside = root.AddComponent<DetectTouchOutsideUIObject>();
            SetField(outside, "_insideRects", new System.Collections.Generic.List<RectTransform> { (RectTransform)root.transform });
            var touchedOutside = new UnityEvent();
            touchedOutside.AddPersistentListener(view.OnTouchedOutside);
            SetField(outside, "_onTouchedOutside", touchedOutside);
            return root;
        }

        /// <summary>
        /// A category of the shop button panel's list: its image and badge (no art), and the button that opens it.
        /// </summary>
        static GameObject HUDShopButtonCategoryCell()
        {
            var cell = new GameObject("HUDShopButtonCategoryCell", typeof(RectTransform));
            var view = cell.AddComponent<HUDShopButtonCategoryView>();
            SetChildFields(view, "_categoryImage", "_badgeContainer", "_badgeLabel");
            Under(view, "_badgeContainer", "_badgeLabel");
            cell.AddComponent<Button>().onClick.AddPersistentListener(view.OnItemPressed);
            return cell;
        }

        /// <summary>
        /// The shop: its view's fields each point at a child holding the field's type (no art); the subcategory tabs
        /// and the item list are collection views that keep one element selected.
        /// </summary>
        static GameObject ShopSlider()
        {
            var root = new GameObject("ShopSlider", typeof(RectTransform));
            root.AddComponent<ReusableView>();
            var shop = root.AddComponent<ShopView>();
            SetChildFields(shop, "_subCategoryCollectionView", "_itemCollectionView", "_permitContainer", "_permitCountLabel",
                "_permitSubcategoryNameLabel", "_noPermitsLabel", "_permitImage", "_permitDooberTarget", "_infoContainer",
                "_infoLabel", "_infoImage", "_editModeContainer", "_editModeText", "_adapter", "_closeMarketOverlay");
            // The permits' and the info's texts and pictures under the container shown for the category.
            Under(shop, "_permitContainer", "_permitCountLabel", "_permitSubcategoryNameLabel", "_permitImage");
            Under(shop, "_infoContainer", "_infoLabel", "_infoImage");
            // The tabs' collection view is on the tabs' own object, where they look for it.
            shop.SubCategoryCollectionView.gameObject.AddComponent<ElementSelector>();
            shop.SubCategoryCollectionView.gameObject.AddComponent<CollectionView>();
            ShopItemCollectionView items = shop.ItemCollectionView;
            SetField(items, "_scrollRect", items.GetComponent<ScrollRect>());
            SetChildFields(items, "_collectionView", "_emptyItemListLabel");
            items.transform.Find("_collectionView").gameObject.AddComponent<ElementSelector>();
            // Its close button and the close overlay (shown while the list is expanded: not while an item is edited)
            // close it.
            Button(shop, "CloseButton", shop.OnClosePressed);
            Button(shop, "_closeMarketOverlay", shop.OnClosePressed);
            return root;
        }

        /// <summary>
        /// An item of the shop's list: its labels, badges and containers (no art), the toggle that selects it, its info
        /// button, and the item's picture: the loader of its model, the image the model is drawn to, and the image shown
        /// instead.
        /// </summary>
        static GameObject ShopItemCell()
        {
            var cell = new GameObject("ShopItemCell", typeof(RectTransform));
            var view = cell.AddComponent<ShopItemView>();
            SetChildFields(view, "_toggle", "_nameLabel", "_itemImage", "_itemBackgroundImage", "_itemSelectedBackgroundImage",
                "_infoButton", "_infoCanvasGroup", "_infoWithLabel", "_infoWithoutLabel", "_infoWithTwoViews", "_loadingSpinner",
                "_priceContainer", "_priceLabel", "_priceReadyLabel", "_priceBusinessLabel", "_priceImage", "_featuredContainer",
                "_priceFeaturedLabel", "_nameFeaturedLabel", "_storageContainer", "_storageCountLabel", "_newContainer",
                "_worldEventContainer", "_worldEventImage", "_saleContainer", "_oldPriceLabel", "_oldPriceImage", "_newPriceLabel",
                "_lockedContainer", "_lockedIcon", "_lockReasonImage", "_lockReasonLabel", "_lockNameLabel", "_animatedContainer",
                "_populationContainer", "_populationLabel", "_housingCapacityContainer", "_housingContainerPopulationContainer",
                "_housingCapacityLabel", "_housingContainerPopulationLabel", "_businessCapacityContainer", "_businessCapacityLabel",
                "_businessContainerAdditionalRevenueContainer", "_businessContainerAdditionalRevenueLabel", "_businessContainer",
                "_masteryContainer", "_masteryLabel", "_mysteryCrateContainer", "_mysteryCrateLabel");
            Picture(cell.GetComponentInChildren<UI3DImage>(true));
            cell.GetComponentInChildren<Toggle>(true).onValueChanged.AddPersistentListener(view.OnItemSelected);
            Button(view, "_infoButton", view.OnInfoButtonPressed);
            // Each state's and badge's labels and pictures under the container shown for it (the item's own name and picture
            // stay beside them: the locked and featured states hide the name and show their own).
            Under(view, "_priceContainer", "_priceImage");
            Under(view, "_featuredContainer", "_nameFeaturedLabel");
            Under(view, "_storageContainer", "_storageCountLabel");
            Under(view, "_worldEventContainer", "_worldEventImage");
            Under(view, "_saleContainer", "_oldPriceLabel", "_oldPriceImage", "_newPriceLabel");
            Under(view, "_lockedContainer", "_lockReasonImage", "_lockReasonLabel", "_lockNameLabel");
            Under(view, "_populationContainer", "_populationLabel");
            Under(view, "_housingCapacityContainer", "_housingCapacityLabel");
            Under(view, "_housingContainerPopulationContainer", "_housingContainerPopulationLabel");
            Under(view, "_businessContainerAdditionalRevenueContainer", "_businessContainerAdditionalRevenueLabel");
            Under(view, "_businessCapacityContainer", "_businessCapacityLabel", "_businessContainerAdditionalRevenueContainer");
            Under(view, "_masteryContainer", "_masteryLabel");
            Under(view, "_mysteryCrateContainer", "_mysteryCrateLabel");
            return cell;
        }

        /// <summary>
        /// The bar over an item taken from the shop: its buy, rotate and info buttons (no art).
        /// </summary>
        static GameObject ItemMoveView()
        {
            var root = new GameObject("ItemMoveView", typeof(RectTransform));
            root.AddComponent<ReusableView>();
            var view = root.AddComponent<ItemMoveView>();
            SetChildFields(view, "_buyButton", "_rotateButton", "_infoButton");
            Button(view, "_buyButton", view.BuyTapped);
            Button(view, "_rotateButton", view.RotateTapped);
            Button(view, "_infoButton", view.InfoTapped);
            return root;
        }

        /// <summary>
        /// The floating text of a purchase: its label, currency image and the tween it rises by (no art).
        /// </summary>
        static GameObject FloatingTextPurchased()
        {
            var root = new GameObject("FloatingTextPurchased", typeof(RectTransform));
            root.AddComponent<ReusableView>();
            SetChildFields(root.AddComponent<FloatingTextView>(), "_floatingText", "_floatingCurrencyImage", "_tweenController");
            return root;
        }

        /// <summary>
        /// A building's progress bar: its slider and countdown (no art).
        /// </summary>
        static GameObject ProgressBarView()
        {
            var root = new GameObject("ProgressBarView", typeof(RectTransform));
            root.AddComponent<ReusableView>();
            SetChildFields(root.AddComponent<ProgressBarView>(), "_progressBar", "_progressTimer");
            return root;
        }

        /// <summary>
        /// Points each named field of a view at a new child holding the field's type.
        /// </summary>
        static void SetChildFields(Component view, params string[] names)
        {
            foreach (string name in names)
            {
                FieldInfo field = view.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic);
                var child = new GameObject(name, typeof(RectTransform));
                child.transform.SetParent(view.transform, false);
                field.SetValue(view, field.FieldType == typeof(GameObject) ? child : child.GetComponent(field.FieldType) ?? child.AddComponent(field.FieldType));
            }
        }

        /// <summary>
        /// A view's root under the name the game loads it by, with the wrapper components its controller asks for and
        /// the view (which may be one of them); inactive while its fields are set, so that its parts wake with them (the
        /// caller activates it, or the pool as it hands it out).
        /// </summary>
        static T ViewRoot<T>(string name, params Type[] wrappers) where T : Component
        {
            var root = new GameObject(name, typeof(RectTransform));
            root.SetActive(false);
            foreach (Type wrapper in wrappers)
            {
                root.AddComponent(wrapper);
            }
            return root.GetComponent<T>() ?? root.AddComponent<T>();
        }

        /// <summary>
        /// A view of the given wrappers (ViewRoot), each serialized field of it that holds an object on a bare child of
        /// the field's type, made active once they are set.
        /// </summary>
        static T View<T>(string name, params Type[] wrappers) where T : Component
        {
            T view = ViewRoot<T>(name, wrappers);
            SetAllChildFields(view);
            view.gameObject.SetActive(true);
            return view;
        }

        /// <summary>
        /// Points every serialized field of a view that holds a component or an object (but those named) at a bare
        /// child, as SetChildFields does.
        /// </summary>
        static void SetAllChildFields(Component view, params string[] except)
        {
            SetChildFields(view, view.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                .Where(field => field.IsDefined(typeof(SerializeField), false) && !except.Contains(field.Name)
                    && (field.FieldType == typeof(GameObject) || typeof(Component).IsAssignableFrom(field.FieldType)))
                .Select(field => field.Name).ToArray());
        }

        /// <summary>
        /// The view's button of that name (a bare child, made unless a field made it), calling each of the handlers as
        /// its persistent listeners.
        /// </summary>
        static Button Button(Component view, string name, params UnityAction[] handlers)
        {
            Transform child = view.transform.Find(name);
            if (child == null)
            {
                child = new GameObject(name, typeof(RectTransform)).transform;
                child.SetParent(view.transform, false);
            }
            Button button = child.GetComponent<Button>() ?? child.gameObject.AddComponent<Button>();
            foreach (UnityAction handler in handlers)
            {
                button.onClick.AddPersistentListener(handler);
            }
            return button;
        }

        /// <summary>
        /// The parts of a picture of an item's model, on its serialized fields: the loader of the model, the image the
        /// model is drawn to and the image shown instead.
        /// </summary>
        static void Picture(UI3DImage picture)
        {
            SetChildFields(picture, "_prefabLoader", "_rawImage", "_fallbackImage");
        }

        /// <summary>
        /// A bubble (CTA) over a cell or a citizen: the collider it is tapped on, over its head (no art).
        /// </summary>
        static GameObject Bubble(string name)
        {
            var bubble = new GameObject(name);
            bubble.SetActive(false);
            bubble.layer = LayerMask.NameToLayer("CTAs");
            BoxCollider box = bubble.AddComponent<BoxCollider>();
            box.size = Vector3.one * 0.4f;
            box.center = Vector3.up * 1.4f;
            return bubble;
        }

        static GameObject CellWrapper(string name)
        {
            var wrapper = new GameObject(name);
            // Serialized arrays are never null: a cell that is not a road has no waypoints of its own.
            wrapper.AddComponent<AppCell>().waypoints = new NPCWaypoint[0];
            wrapper.AddComponent<BoardDesignModeHandler>();
            wrapper.AddComponent<EditableItemEditModeHandler>();
            wrapper.AddComponent<RoadEditModeHandler>();
            wrapper.AddComponent<ContainerEditModeHandler>();
            // The bar shown over the item in its edit mode (a new item's: buy it).
            wrapper.AddComponent<AppItemEditMenu>();
            AddCellInput(wrapper);
            var cellItem = new GameObject("CellItem");
            cellItem.transform.SetParent(wrapper.transform, false);
            // The item (the cell's field, as the prefab sets it), whose art the cell's mesh merge controller takes in.
            wrapper.GetComponent<AppCell>().item = cellItem.AddComponent<AppCellItem>();
            wrapper.AddComponent<Belsavel.Core.MeshMerge.MeshMergeControllerCell>();
            return wrapper;
        }

        /// <summary>
        /// A serialized field, as the scene file sets it.
        /// </summary>
        static void SetField(object target, string name, object value)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (field != null)
                {
                    field.SetValue(target, value);
                    return;
                }
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }
    }
}

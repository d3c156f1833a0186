using System;
using System.Linq;
using System.Reflection;
using Belsavel.CameraTools;
using Belsavel.CellBoard;
using Belsavel.CellBoard.NPCs;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.Expansion;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.GameModes;
using Belsavel.Items;
using Belsavel.Market;
using Belsavel.UI;
using TypeReferences;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Belsavel.Tests
{
    /// <summary>
    /// The city board: items, cells and the board as the server sends them (120 server units a tile),
    /// and the game scene's board manager, loaded over the boot scene of GameData.Load:
    ///   GameData.Load(("Items", GameBoard.Items(house)), ("Board", GameBoard.Board(10, 10, cell)));
    ///   AppBoardManager board = GameBoard.Open();
    /// Opening the scene tells the game context the level has loaded, so the board makes its cells.
    /// </summary>
    public static class GameBoard
    {
        const string kSceneName = "City";
        const int kServerUnits = (int)CellBoardExtensions.kServerUnitsPerTile;

        static readonly string[] kLayers = { "Grid", "Cells", "Roads", "TrainStation", "ContainableHouses", "ContainableBusinesses",
            "OffboardItems", "Waypoints", "Ground", "WallDeco", "CTAs", "Doobers", "Traffic", "Selection", "Camera", "Pathfinder" };

        public static AppItemMessage Item(int itemId, AppItem.ItemCategory category, int width, int depth, int cost = 0, int subCategory = 0)
        {
            var baseItem = new ItemMessage();
            baseItem.itemId = itemId;
            baseItem.name = "item " + itemId;
            baseItem.icon = "";
            baseItem.labelReplacement = "";
            var cellBoardItem = new CellBoardItemMessage();
            cellBoardItem.itemId = itemId;
            cellBoardItem.category = (int)category;
            cellBoardItem.subCategory = subCategory;
            cellBoardItem.width = width * kServerUnits;
            cellBoardItem.height = depth * kServerUnits;
            cellBoardItem.cost = cost;
            cellBoardItem.rewardItem = new RewardItemMessage();
            var item = new AppItemMessage();
            item.baseItem = baseItem;
            item.cellboardItem = cellBoardItem;
            item.isRotatable = true;
            return item;
        }

        public static AppItemListMessage Items(params AppItemMessage[] items)
        {
            var list = new AppItemListMessage();
            list.values = items;
            return list;
        }

        public static AppCellMessage Cell(ulong cellId, int itemId, int x, int z)
        {
            var baseCell = new CellMessage();
            baseCell.cellId = cellId;
            baseCell.itemId = itemId;
            baseCell.x = x * kServerUnits;
            baseCell.z = z * kServerUnits;
            var cell = new AppCellMessage();
            cell._baseCell = baseCell;
            return cell;
        }

        /// <summary>
        /// The items kept in the board's storage.
        /// </summary>
        public static BoardMessage Storing(this BoardMessage board, int itemId, int count)
        {
            if (board.userItems == null)
            {
                board.userItems = new UserItemDictionaryMessage();
            }
            board.userItems.data[itemId] = new UserItemMessage(itemId, count);
            return board;
        }

        /// <summary>
        /// A top-level shop category listing the items; one of a storage type lists what the board's
        /// storage holds of that type instead.
        /// </summary>
        public static AppCategorySlotMessage ShopCategory(AppItem.ItemCategory category, int storageType, params int[] itemIds)
        {
            var pair = new CategorySubcategoryPairMessage();
            pair.category = (int)category;
            var baseSlot = new CategorySlotMessage();
            baseSlot.name = category.ToString();
            baseSlot.categorySubcategoryPairs = new[] { pair };
            var slot = new AppCategorySlotMessage();
            slot._baseCategorySlot = baseSlot;
            slot._itemIds.AddRange(itemIds);
            slot.isToplevel = true;
            slot.storageType = storageType;
            return slot;
        }

        /// <summary>
        /// The shop ("BakeryCategorySlotList"), its categories in order.
        /// </summary>
        public static CategorySlotDictionaryMessage Shop(params AppCategorySlotMessage[] categories)
        {
            var shop = new CategorySlotDictionaryMessage();
            for (int i = 0; i < categories.Length; i++)
            {
                shop.data[i] = categories[i];
            }
            return shop;
        }

        /// <summary>
        /// An expansion of the land from tile (x, z), with its build time and speed-up gems.
        /// </summary>
        public static AppExpansionMessage Expansion(int expansionId, int x, int z, int width, int depth, int maturity = 0, int fertilizeCost = 0)
        {
            var baseExpansion = new ExpansionMessage();
            baseExpansion.expansionId = expansionId;
            baseExpansion.x = x * kServerUnits;
            baseExpansion.z = z * kServerUnits;
            baseExpansion.width = width * kServerUnits;
            baseExpansion.height = depth * kServerUnits;
            baseExpansion.maturity = maturity;
            baseExpansion.fertilizeCost = fertilizeCost;
            var expansion = new AppExpansionMessage();
            expansion._baseExpansion = baseExpansion;
            return expansion;
        }

        public static ExpansionDictionaryMessage Expansions(params AppExpansionMessage[] expansions)
        {
            var dictionary = new ExpansionDictionaryMessage();
            foreach (AppExpansionMessage expansion in expansions)
            {
                dictionary.data[expansion.BaseExpansion.expansionId] = expansion;
            }
            return dictionary;
        }

        /// <summary>
        /// Land from (0, 0) to (width, depth).
        /// </summary>
        public static BoardMessage Board(int width, int depth, params AppCellMessage[] cells)
        {
            var board = new BoardMessage();
            board.width = width * kServerUnits;
            board.height = depth * kServerUnits;
            board.cells.AddRange(cells);
            return board;
        }

        /// <summary>
        /// What AppInit does when the shared start has finished (cell messages of the app's type, its
        /// hooks and criteria, the managers' delegates, ...), through the event SharedInit raises; the
        /// models are loaded already, so the loader stays.
        /// </summary>
        public static void FinishStart()
        {
            IGameContextModelLoader loader = GameContextModelLoaderFactory.GetGameContextModelLoader();
            new GameObject("AppInit").AddComponent<AppInit>();
            GameContextModelLoaderFactory.SetGameContextModelLoader(loader);
            ((Delegate)typeof(SharedInit).GetField("OnSharedInitFinished", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).DynamicInvoke();
        }

        /// <summary>
        /// Finishes the start as AppInit does once the shared start is done, then loads the game scene
        /// as it is set up (game modes, camera, canvases, cell registry, board storage, the board with
        /// its roads and expansions) and runs the frame that wakes it. The cells are made from one
        /// wrapper prefab carrying the edit handlers; the animator controllers of buildings and
        /// expansion signs hold the states the game's behaviours name.
        /// </summary>
        public static AppBoardManager Open()
        {
            for (int i = 0; i < kLayers.Length; i++)
            {
                EngineLayers.Define(8 + i, kLayers[i]);
            }

            FinishStart();
            // The boot scene's asset manager, with no manifests: the items' art is not found.
            new GameObject("AssetManager").AddComponent<AssetManager>();

            EngineResources.RegisterPrefab("CellWrapper", () =>
            {
                var wrapper = new GameObject("CellWrapper");
                wrapper.AddComponent<AppCell>().waypoints = new NPCWaypoint[0];
                wrapper.AddComponent<BoardDesignModeHandler>();
                wrapper.AddComponent<EditableItemEditModeHandler>();
                wrapper.AddComponent<RoadEditModeHandler>();
                wrapper.AddComponent<ContainerEditModeHandler>();
                var cellItem = new GameObject("CellItem");
                cellItem.transform.SetParent(wrapper.transform, false);
                cellItem.AddComponent<AppCellItem>();
                return wrapper;
            });
            EngineResources.RegisterPrefab("GridSlotView", () =>
            {
                var highlight = new GameObject("GridSlotHighlight").AddComponent<GridSlotHighlight>();
                var slotView = new GameObject("GridSlotView").AddComponent<SpriteGridSlotView>();
                SetField(slotView, "_gridSlotHighlightPrefab", highlight);
                return slotView.gameObject;
            });

            // The animator controller of a building: building until its timer ends, then ready to be
            // finished by a tap.
            EngineResources.Register("AppCellBuildingStateMachine", () =>
            {
                var building = new RuntimeAnimatorController();
                building.AddParameter("BuildingTimerFinished", AnimatorControllerParameterType.Bool);
                building.AddPath("Base Layer.Building", ScriptableObject.CreateInstance<AppCellBuildingBuildingStateMachineBehaviour>());
                building.AddPath("Base Layer.ReadyToFinish", ScriptableObject.CreateInstance<AppCellBuildingReadyToFinishStateMachineBehaviour>());
                building.AddTransition("Base Layer.Building", "Base Layer.ReadyToFinish", "BuildingTimerFinished");
                return building;
            });

            // The animator controller of an expansion's sign: offered, expanding once started, ready to
            // finish when its timer ends, finished once tapped.
            EngineResources.Register("AppExpansionStateMachine", () =>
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
            EngineResources.RegisterPrefab("ExpansionWrapper", () =>
            {
                var overlay = new GameObject("ExpansionOverlay").AddComponent<AppExpansionOverlayBehaviour>();
                var wrapper = new GameObject("ExpansionWrapper");
                wrapper.AddComponent<BoxCollider>();
                SetField(wrapper.AddComponent<AppExpansionBehaviour>(), "_expansionOverlayWrapperPrefab", overlay);
                var sign = new GameObject("ExpansionSign");
                sign.transform.SetParent(wrapper.transform, false);
                sign.AddComponent<AppExpansionSignBehaviour>();
                return wrapper;
            });

            EngineScenes.Register(kSceneName, () =>
            {
                var gameModes = new GameObject("GameModeManager").AddComponent<GameModeManager>();
                SetField(gameModes, "_initialGameMode", new ClassTypeReference { Type = typeof(LocalBoardMode) });
                SetField(gameModes, "_gameModes", typeof(GameMode).Assembly.GetTypes()
                    .Where(type => typeof(GameMode).IsAssignableFrom(type) && !type.IsAbstract)
                    .Select(type => new ClassTypeReference { Type = type }).ToArray());

                var camera = new GameObject("Main Camera");
                camera.tag = "MainCamera";
                camera.transform.position = new Vector3(5f, 20f, -5f);
                camera.transform.rotation = Quaternion.Euler(60f, 0f, 0f);
                camera.AddComponent<Camera>();
                camera.AddComponent<CameraController>();
                camera.AddComponent<CameraStateFreeMotion>().boundaryChecker = camera.AddComponent<CameraBoundaryChecker>();
                camera.AddComponent<CameraStateAnimateTo>();

                new GameObject("EventSystem").AddComponent<EventSystem>();
                // The canvases views are shown on; no view's prefab is found to load.
                new GameObject(ViewManagerRegistry.MainViewManagerName, typeof(RectTransform)).AddComponent<ViewManager>();
                new GameObject("WorldViewManager", typeof(RectTransform)).AddComponent<ViewManager>();
                new GameObject("CellRegistry").AddComponent<CellRegistry>();
                new GameObject("BoardStorageManager").AddComponent<BoardStorageManager>();

                var cellWrapper = Resources.Load<GameObject>("CellWrapper");
                var board = new GameObject("Board").AddComponent<AppBoardManager>();
                SetField(board, "_cellWrapperPrefab", cellWrapper);
                SetField(board, "_gridSlotViewPrefab", Resources.Load<GameObject>("GridSlotView").GetComponent<SpriteGridSlotView>());
                foreach (string prefab in new[] { "_roadPrefab", "_movablePrefab", "_nonMovablePrefab", "_bridgePrefab" })
                {
                    SetField(board, prefab, cellWrapper);
                }
                board.gameObject.AddComponent<RoadConnectivity>();
                SetField(board.gameObject.AddComponent<AddRoadOnTapManager>(), "_boardManager", board);
                var expansions = new GameObject("Expansions").AddComponent<AppBoardExpansionFeature>();
                expansions.expansionWrapperPrefab = Resources.Load<GameObject>("ExpansionWrapper").GetComponent<AppExpansionBehaviour>();
                expansions.featureModelType = new ClassTypeReference { Type = typeof(AppBoardExpansionFeatureModel) };
            });
            // The boot scene runs a frame (the models start) before the game scene loads.
            EngineLoop.RunFrame();
            SceneManager.LoadScene(kSceneName, LoadSceneMode.Additive);
            EngineLoop.RunFrame();
            return (AppBoardManager)BoardManager.Instance;
        }

        /// <summary>
        /// A serialized field as the scene file sets it.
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

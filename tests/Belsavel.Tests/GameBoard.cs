using System;
using System.Reflection;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Initialization;
using Belsavel.Game;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.Market;
using UnityEngine;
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
        const int kServerUnits = (int)CellBoardExtensions.kServerUnitsPerTile;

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
        /// Finishes the start as AppInit does once the shared start is done, then loads the player's game
        /// scene (Scenes.Register: the layers, the game scene, the cell, grid slot and expansion prefabs and
        /// the animator controllers of buildings and expansion signs) and runs the frame that wakes it.
        /// </summary>
        public static AppBoardManager Open()
        {
            Player.Scenes.Register();
            FinishStart();
            // The boot scene's asset manager, with no manifests: the items' art is not found.
            new GameObject("AssetManager").AddComponent<AssetManager>();
            // The boot scene runs a frame (the models start) before the game scene loads.
            EngineLoop.RunFrame();
            SceneManager.LoadScene(Player.Scenes.kGameScene, LoadSceneMode.Additive);
            EngineLoop.RunFrame();
            // The player's camera looks past the edge of the tests' 10-tile boards: it is moved over their middle, where
            // new buildings go and collected coins drop.
            Camera.main.transform.position = new Vector3(5f, 20f, -5f);
            return (AppBoardManager)BoardManager.Instance;
        }
    }
}

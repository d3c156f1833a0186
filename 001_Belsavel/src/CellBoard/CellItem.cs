using System;
using Belsavel.Core;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// The pivot of a cell: it loads the art of the cell's item by prefab name and holds it as its
    /// child. A load that finds no prefab still finishes, with no art.
    /// </summary>
    public class CellItem : MonoBehaviour
    {
        /// <summary>
        /// The height of the cell's collider.
        /// </summary>
        public float colliderHeight = 1f;

        /// <summary>
        /// Raised once the art has loaded, or failed to.
        /// </summary>
        public event Action CellItemLoaded = delegate {};

        /// <summary>
        /// Raised last, with the loaded art, once everything listening to the load has run.
        /// </summary>
        public event Action<GameObject> CellItemFullyLoaded = delegate {};

        protected CellMaterialState _cellMaterialState;

        private Cell _cell;
        private PrefabLoader _prefabLoader;
        private string _loadedPrefabName;

        public GameObject LoadedItem { get; private set; }

        public bool IsLoadingItem { get; private set; }

        public int ItemId
        {
            get { return _cell.ItemId; }
        }

        public ICellBoardItem ItemInfo
        {
            get { return ItemFactory.LoadById<ICellBoardItem>(ItemId); }
        }

        public int Category
        {
            get { return ItemInfo.Category; }
        }

        public int SubCategory
        {
            get { return ItemInfo.SubCategory; }
        }

        /// <summary>
        /// The footprint of the item as its cell is turned.
        /// </summary>
        public IntVector2 Size
        {
            get { return _cell.Size; }
        }

        public virtual void SetupWithCell(Cell cell)
        {
            _cell = cell;
            _cellMaterialState = cell.GetComponent<CellMaterialState>();
        }

        /// <summary>
        /// Replaces the art with the prefab of that name. The art already shown stays when the name
        /// has not changed; a load still under way is dropped for the new one.
        /// </summary>
        public void LoadItem(string prefabName)
        {
            if (prefabName == _loadedPrefabName && (LoadedItem != null || IsLoadingItem))
            {
                return;
            }

            if (_prefabLoader == null)
            {
                _prefabLoader = gameObject.GetOrAddComponent<PrefabLoader>();
            }
            _prefabLoader.CancelInstantiation();

            _loadedPrefabName = prefabName;
            IsLoadingItem = true;
            _prefabLoader.InstantiateObject(prefabName, HandleItemInstantiated, HandleItemFailedToLoad);
        }

        private void HandleItemInstantiated(GameObject newItem)
        {
            if (LoadedItem != null)
            {
                Destroy(LoadedItem);
            }

            LoadedItem = newItem;
            newItem.transform.SetParent(transform, false);
            newItem.transform.localPosition = Vector3.zero;
            newItem.transform.localRotation = Quaternion.identity;

            ItemDidLoad();
        }

        private void HandleItemFailedToLoad()
        {
            ItemDidLoad();
        }

        /// <summary>
        /// Ends the load: the item, then its cell, then the listeners hear of it.
        /// </summary>
        protected virtual void ItemDidLoad()
        {
            IsLoadingItem = false;
            OnCellItemLoaded();
            _cell.HandleCellItemLoaded();
            CellItemLoaded();
            CellItemFullyLoaded(LoadedItem);
        }

        /// <summary>
        /// Runs first when the art has loaded, before the cell hears of it; the cell puts the art
        /// on its layer.
        /// </summary>
        protected virtual void OnCellItemLoaded()
        {
        }
    }
}

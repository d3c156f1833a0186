/*
 * Builds the entities of a cell's item whenever the cell reports that its item art has loaded.
 * Each load destroys the earlier entities, bumps a load counter and asks the PrefabLoader for each
 * entity's archetype prefab. A failed load gets an empty object of the same name instead. Each
 * arriving object is parented under the pivot, tagged, mapped by entity id, given copies of the
 * named art objects and counted down, and the last one raises EntityItemsLoaded. The counter lets
 * callbacks from a replaced load be thrown away.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Items;

namespace Belsavel.Game
{
    /// <summary>
    /// Makes the entities of a cell's item once its art has loaded: for each entity, its archetype
    /// prefab under the cell's pivot, marked with an EntityBehaviour, holding copies of the art's
    /// objects the entity names. The entities are made again each time the art loads.
    /// </summary>
    [RequireComponent(typeof(Cell))]
    public class MultiEntityItem : MonoBehaviour
    {
        /// <summary>
        /// Starts with an empty delegate, so it can be raised without a null check.
        /// </summary>
        public event Action EntityItemsLoaded = delegate {};

        private Cell _cell;
        private PrefabLoader _prefabLoader;
        private Dictionary<int, EntityBehaviour> _entityMap = new Dictionary<int, EntityBehaviour>();
        /// <summary>
        /// The number of entities of the current load still awaited; reaching 0 finishes the load.
        /// </summary>
        private int _entitiesLoading;
        /// <summary>
        /// The stamp of the latest load, which each callback compares with its own stamp.
        /// </summary>
        private int _loadCount;

        /// <summary>
        /// The entities by entity id.
        /// </summary>
        public Dictionary<int, EntityBehaviour> EntityMap
        {
            get { return _entityMap; }
        }

        public bool AreEntityItemsLoaded { get; private set; }

        void Awake()
        {
            _cell = GetComponent<Cell>();
            _prefabLoader = gameObject.GetOrAddComponent<PrefabLoader>();
        }

        void Start()
        {
            _cell.CellItemLoaded += HandleCellItemLoaded;
            // An item that is not still loading is handled at once, since its load event may
            // already have passed.
            if (!_cell.item.IsLoadingItem)
            {
                HandleCellItemLoaded(_cell);
            }
        }

        void OnDestroy()
        {
            _cell.CellItemLoaded -= HandleCellItemLoaded;
        }

        private void HandleCellItemLoaded(Cell cell)
        {
            foreach (EntityBehaviour entity in _entityMap.Values)
            {
                if (entity != null)
                {
                    Destroy(entity.gameObject);
                }
            }
            _entityMap.Clear();
            AreEntityItemsLoaded = false;
            // Taken before any prefab is requested, so callbacks from an earlier load carry a
            // different number.
            int load = ++_loadCount;

            EntityMessage[] entities = ItemFactory.LoadById<ICellBoardItem>(cell.ItemId).Entities;
            // With no entities the load finishes at once, so listeners still hear that it
            // happened.
            _entitiesLoading = entities != null ? entities.Length : 0;
            if (_entitiesLoading == 0)
            {
                FinishLoading();
                return;
            }

            foreach (EntityMessage entityMessage in entities)
            {
                // A copy made on each iteration, so each callback keeps its own message.
                EntityMessage message = entityMessage;
                // The fallback object still counts down, so a missing prefab does not hold back
                // EntityItemsLoaded.
                _prefabLoader.InstantiateObject(message.archetypePrefabName,
                                                (GameObject entityObject) => AddEntity(load, message, entityObject),
                                                () => AddEntity(load, message, new GameObject(message.archetypePrefabName)));
            }
        }

        /// <summary>
        /// An entity of an earlier load, which the art has since replaced, is dropped.
        /// </summary>
        private void AddEntity(int load, EntityMessage entityMessage, GameObject entityObject)
        {
            // A stale callback: if load 1's object arrives after load 2 has started, it is
            // destroyed, and load 2's countdown is left alone.
            if (load != _loadCount)
            {
                Destroy(entityObject);
                return;
            }

            // Passing false keeps the prefab's local position, rotation and scale relative to the
            // new parent.
            entityObject.transform.SetParent(_cell.pivot != null ? _cell.pivot : transform, false);

            EntityBehaviour entity = entityObject.GetOrAddComponent<EntityBehaviour>();
            entity.EntityMessage = entityMessage;
            // If two entities share an id, only the later one stays in the map, though both
            // objects stay under the parent.
            _entityMap[entityMessage.entityId] = entity;

            GameObject art = _cell.item.LoadedItem;
            if (art != null && entityMessage.gameObjectNamesToCopy != null)
            {
                foreach (string objectName in entityMessage.gameObjectNamesToCopy)
                {
                    // Names not found in the art are skipped.
                    GameObject original = art.FindRecursively(objectName);
                    if (original != null)
                    {
                        GameObject copy = Instantiate(original);
                        copy.name = objectName;
                        copy.transform.SetParent(entityObject.transform, false);
                    }
                }
            }

            _entitiesLoading--;
            if (_entitiesLoading == 0)
            {
                FinishLoading();
            }
        }

        private void FinishLoading()
        {
            AreEntityItemsLoaded = true;
            EntityItemsLoaded();
        }
    }
}

using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// A grid of one-unit slots addressed by whole board coordinates: slot (x, y) covers the world
    /// square from (x, 0, y) to (x + 1, 0, y + 1). An object fills the slots from its GridPosition
    /// up to GridPosition + Size. Slots outside the bounding rect do not exist; slots inside it are
    /// valid only where a valid rect covers them. A slot view, when one is set before setup, shows
    /// the slots.
    /// </summary>
    public class Grid : IGrid
    {
        private const float kSlotSize = 1f;

        private readonly string _name;
        private GameObject _gridObject;
        private Transform _parent;
        private Dictionary<IntVector2, GridSlot> _slots = new Dictionary<IntVector2, GridSlot>();

        public Grid(string name)
        {
            _name = name;
        }

        /// <summary>
        /// The GameObject holding the grid's view, made on first use under the parent.
        /// </summary>
        public GameObject GridObject
        {
            get
            {
                if (_gridObject == null)
                {
                    _gridObject = new GameObject(_name);
                    if (_parent != null)
                    {
                        _gridObject.transform.SetParent(_parent, false);
                    }
                }
                return _gridObject;
            }
        }

        public IGridSlotView SlotView { get; set; }

        public void SetParent(Transform parent)
        {
            _parent = parent;
            if (_gridObject != null)
            {
                _gridObject.transform.SetParent(parent, false);
            }
        }

        /// <summary>
        /// Drops every slot, and the objects on them, before making the new ones.
        /// </summary>
        public void SetupWithBoundingRects(IntRect boundingRect, List<IntRect> validRects)
        {
            ClearSlots();

            if (SlotView != null)
            {
                SlotView.SetDimension(boundingRect.width, boundingRect.height);
            }

            for (int x = boundingRect.x; x < boundingRect.xMax; x++)
            {
                for (int y = boundingRect.y; y < boundingRect.yMax; y++)
                {
                    GridSlot slot = new GridSlot(x, y, SlotView);
                    _slots[IntVector2.Of(x, y)] = slot;
                    slot.IsValid = IsInsideAny(x, y, validRects);
                }
            }
        }

        /// <summary>
        /// Makes every slot of the rect valid, adding the ones the grid does not hold yet; slots
        /// and objects already there stay.
        /// </summary>
        public void ExpandWithBoundingRect(IntRect rect)
        {
            for (int x = rect.x; x < rect.xMax; x++)
            {
                for (int y = rect.y; y < rect.yMax; y++)
                {
                    IntVector2 position = IntVector2.Of(x, y);
                    GridSlot slot;
                    if (!_slots.TryGetValue(position, out slot))
                    {
                        slot = new GridSlot(x, y, SlotView);
                        _slots[position] = slot;
                    }
                    slot.IsValid = true;
                }
            }
        }

        public void ObjectPlacedOnGrid(IGridObject gridObject)
        {
            foreach (IGridSlot slot in GetSlotsOccupiedByObject(gridObject))
            {
                slot.ObjectInSlot = gridObject;
            }
        }

        /// <summary>
        /// Frees every slot holding the object, wherever it was placed.
        /// </summary>
        public void ObjectRemovedFromGrid(IGridObject gridObject)
        {
            foreach (GridSlot slot in _slots.Values)
            {
                if (slot.ObjectInSlot == gridObject)
                {
                    slot.ObjectInSlot = null;
                }
            }
        }

        public Vector3 GetObjectPositionInGrid(IGridObject gridObject)
        {
            return new Vector3(gridObject.GridPosition.x * kSlotSize, 0f, gridObject.GridPosition.y * kSlotSize);
        }

        /// <summary>
        /// The existing slots under the object's footprint; parts of it off the grid add none.
        /// </summary>
        public List<IGridSlot> GetSlotsOccupiedByObject(IGridObject gridObject)
        {
            var slots = new List<IGridSlot>();
            IntVector2 position = gridObject.GridPosition;
            IntVector2 size = gridObject.Size;
            for (int x = position.x; x < position.x + size.x; x++)
            {
                for (int y = position.y; y < position.y + size.y; y++)
                {
                    slots.AddIfNotNull(GetSlotAtPosition(IntVector2.Of(x, y)));
                }
            }
            return slots;
        }

        public IGridSlot GetSlotAtPosition(IntVector2 position)
        {
            GridSlot slot;
            _slots.TryGetValue(position, out slot);
            return slot;
        }

        public float SlotSize
        {
            get { return kSlotSize; }
        }

        /// <summary>
        /// Called before the slots are dropped, while they still hold their objects.
        /// </summary>
        protected virtual void WillDestroySlots()
        {
        }

        private void ClearSlots()
        {
            if (_slots.Count > 0)
            {
                WillDestroySlots();
            }
            if (SlotView != null && !SlotView.IsEmpty())
            {
                SlotView.ClearSlots();
            }
            _slots.Clear();
        }

        private static bool IsInsideAny(int x, int y, List<IntRect> rects)
        {
            for (int i = 0; i < rects.Count; i++)
            {
                if (x >= rects[i].x && x < rects[i].xMax && y >= rects[i].y && y < rects[i].yMax)
                {
                    return true;
                }
            }
            return false;
        }
    }
}

/*
 * Draws grid slots as instances of a highlight prefab, kept in a dictionary keyed by slot
 * coordinates and placed at (x, 0, y) under this transform. SetDimension must create the
 * dictionary before SetValid can add entries. SetValid creates a highlight on the first valid
 * request and afterwards only toggles it. ClearSlots destroys every highlight and drops the
 * dictionary, so SetDimension is needed again afterwards.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    public class SpriteGridSlotView : MonoBehaviour, IGridSlotView
    {
        [SerializeField] private GridSlotHighlight _gridSlotHighlightPrefab;
        private Dictionary<IntVector2, GridSlotHighlight> _highlightControllers;

        void Awake()
        {
            if (_gridSlotHighlightPrefab == null)
            {
                Destroy(gameObject); // we could show up a debug error, but at this point nobody cares. the lvl probably sucks
                return;
            }
        }

        private GridSlotHighlight slotAtPosition(int x, int y)
        {
            var position = IntVector2.Of(x, y);
            // Coordinates that were never made valid return null, which the public methods treat
            // as nothing to do.
            if (_highlightControllers.ContainsKey(position))
                return _highlightControllers[position];
            return null;
        }

        //
        // Public API ------------------------------
        //
        public bool IsEmpty()
        {
            // A null dictionary, whether before SetDimension or after ClearSlots, counts as empty.
            return _highlightControllers == null ? true : _highlightControllers.IsEmpty();
        }

        public void SetValid(bool valid, int x, int y)
        {
            var highlightController = slotAtPosition(x, y);
            if (highlightController != null)
            {
                // Invalidating only deactivates the highlight, so it stays in the dictionary and
                // SlotTransformPosition still finds it.
                highlightController.gameObject.SetActive(valid);
            }
            else if(valid)
            {
                // Grid y maps to local z, so slot (3, 5) sits at local (3, 0, 5) and is named
                // "GridSlot x:3 z:5".
                var position = new Vector3(x, 0, y);
                GameObject newObject = (GameObject)Instantiate(_gridSlotHighlightPrefab.gameObject);
                newObject.transform.parent = transform;
                newObject.transform.localPosition = position;
                newObject.name = "GridSlot x:" + position.x + " z:" + position.z;

                var exteriorPosition = IntVector2.Of(x, y);
                _highlightControllers[exteriorPosition] = newObject.GetComponent<GridSlotHighlight>();
            }
        }

        public void HighlightSlot(Color color, int x, int y)
        {
            var highlightController = slotAtPosition(x, y);
            if (highlightController != null)
            {
                highlightController.HighlightSlot(color);
            }
        }

        public void UnhighlightSlot(int x, int y)
        {
            var highlightController = slotAtPosition(x, y);
            if (highlightController != null)
            {
                highlightController.UnhighlightSlot();
            }
        }

        public Vector3 SlotTransformPosition(int x, int y)
        {
            var highlightController = slotAtPosition(x, y);
            if (highlightController != null)
            {
                return highlightController.transform.position;
            }
            return Vector3.zero;
        }

        public void SetDimension(int dimX, int dimY)
        {
            // A dictionary that still holds slots is kept as it is, so dimX*dimY only sizes a new,
            // empty one.
            if (IsEmpty())
                _highlightControllers = new Dictionary<IntVector2, GridSlotHighlight>(dimX*dimY);
        }

        public void ClearSlots()
        {
            // Erase the existing information
            foreach (GridSlotHighlight v in _highlightControllers.Values)
            {
                Destroy(v.gameObject);
            }

            _highlightControllers = null;
        }
    }
}

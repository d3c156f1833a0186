/*
 * Represents one grid cell by its coordinates and records which object occupies it and whether the
 * cell is valid. Highlight, validity and position requests are forwarded to a shared slot view,
 * keyed by those coordinates.
 */
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class GridSlot : IGridSlot
    {
        private readonly int _positionX;
        private readonly int _positionY;
        private readonly IGridSlotView _slotView;
        private bool _isValid;
        public GridSlot(int positionX, int positionY, IGridSlotView slotView)
        {
            _positionX = positionX;
            _positionY = positionY;
            _slotView = slotView;
            // A slot starts invalid without telling the view, so the view only learns about
            // validity through the IsValid setter.
            _isValid = false;    
        }

        public IGridObject ObjectInSlot { get; set; }

        public bool ContainsObject
        {
            get { return ObjectInSlot != null; }
        }
        public Vector3 TransformPosition
        {
            // With no view, the slot reports the world origin.
            get { return _slotView != null ? _slotView.SlotTransformPosition(_positionX, _positionY) : Vector3.zero; }
        }

        public void HighlightSlot(Color color)
        {
            if (_slotView != null)
                _slotView.HighlightSlot(color, _positionX, _positionY); 
        }

        public void UnhighlightSlot()
        {
            if (_slotView != null)
                _slotView.UnhighlightSlot(_positionX, _positionY);
        }

        public bool IsValid
        {
            get { return _isValid; }
            set
            {
                // The stored flag updates even when there is no view, so placement checks still
                // see it.
                _isValid = value;
                if (_slotView != null)
                    _slotView.SetValid(_isValid, _positionX, _positionY);
            }
        }

        public void Highlight(Color color)
        {
            _slotView.HighlightSlot(color, _positionX, _positionY);
        }

        public void Unhighlight()
        {
            _slotView.UnhighlightSlot(_positionX, _positionY);
        }
    }
}

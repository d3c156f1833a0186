using System;
using Belsavel.CellBoard;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CameraTools
{
    /// <summary>
    /// Puts a cell in focus for as long as this component is on it: the cell is drawn on the focus
    /// layer, which a camera effect sets apart from the rest of the board.
    /// </summary>
    [RequireComponent(typeof(Cell))]
    public class CellFocusMode : MonoBehaviour
    {
        public static string focusLayer = "Focus";

        public static event Action<Cell> OnCellFocusModeEntered = delegate {};
        public static event Action<Cell> OnCellFocusModeLeft = delegate {};

        private Cell _cell;

        void Awake()
        {
            _cell = GetComponent<Cell>();
            gameObject.SetLayerRecursively(focusLayer, Cell.gameObjectLayerChangeExcludeSet);
            OnCellFocusModeEntered(_cell);
        }

        void OnDestroy()
        {
            gameObject.SetLayerRecursively(_cell.CellItemLayer(), Cell.gameObjectLayerChangeExcludeSet);
            OnCellFocusModeLeft(_cell);
        }
    }
}

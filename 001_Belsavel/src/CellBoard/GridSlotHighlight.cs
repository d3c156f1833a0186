using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// The tile shown for one grid slot. Highlighting tints its sprites; unhighlighting gives them
    /// back the colours they had when the tile woke.
    /// </summary>
    public class GridSlotHighlight : MonoBehaviour
    {
        private SpriteRenderer[] _renderers;
        private Color[] _defaultColors;

        void Awake()
        {
            _renderers = GetComponentsInChildren<SpriteRenderer>(true);
            _defaultColors = new Color[_renderers.Length];
            for (int i = 0; i < _renderers.Length; i++)
            {
                _defaultColors[i] = _renderers[i].color;
            }
        }

        public void HighlightSlot(Color color)
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                _renderers[i].color = color;
            }
        }

        public void UnhighlightSlot()
        {
            for (int i = 0; i < _renderers.Length; i++)
            {
                _renderers[i].color = _defaultColors[i];
            }
        }
    }
}

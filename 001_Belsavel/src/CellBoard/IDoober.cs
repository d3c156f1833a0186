/*
 * Board object with visibility and highlight state, linked to an IDooberController through its
 * Controller property.
 */
using UnityEngine;

namespace Belsavel.CellBoard
{
    public interface IDoober
    {
        IDooberController Controller { get; set; }
        bool IsVisible { get; set; }
        bool IsHighlighted { get; set; }

        void Cleanup();
        void Collect();
        void RefreshContainer(Transform container);
    }
}

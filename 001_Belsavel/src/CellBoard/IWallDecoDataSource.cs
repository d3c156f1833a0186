using UnityEngine;
using Belsavel.Core;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Maps a world pose, a grid position or raw floats to the wall block a decoration sits
    /// against.
    /// </summary>
    public interface IWallDecoDataSource
    {
        /// <summary>
        /// Get the wall block that is the approximate position of the wall deco.
        /// This is provided by the EditableWallGrid's GetWallWithCoordinates()
        /// method
        /// </summary>
        WallBlock GetWallWithCoordinates(Vector3 pos, Quaternion rot);
        /// <summary>
        /// The rotation is passed along with the grid position, so the same cell can give a
        /// different wall depending on which way the decoration faces.
        /// </summary>
        WallBlock GetWallWithCoordinates(IntVector2 gridPosition, Quaternion rot);
        WallBlock GetWallWithCoordinates(float x, float y, Quaternion rot);
        /// <summary>
        /// This is a projected lookup, separate from GetWallWithCoordinates, which takes the same
        /// position and rotation.
        /// </summary>
        WallBlock GetProjectedWallWithCoordinates(Vector3 pos, Quaternion rot);

        /// <summary>
        /// In new edit mode, if the deco is within the boundaries of the grid, and
        /// there are no spaces in front of or behind it
        /// </summary>
        bool IsWallDecoPlacementValid(IGridObject gridObject);
    }
}

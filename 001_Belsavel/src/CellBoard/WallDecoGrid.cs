/*
 * Splits wall decorations between two grids, one a column a single slot wide and the other a row a
 * single slot tall, both sized from a bounding rectangle. Objects with rotation 0 go to the Z grid
 * and any other rotation goes to the X grid, for both placement checks and placement. Removal is
 * sent to both grids, so it needs no orientation.
 */
using Belsavel.CellBoard;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public class WallDecoGrid : MonoBehaviour
    {
        private Grid _xGrid = new Grid("XWallGrid");
        private Grid _zGrid = new Grid("ZWallGrid");

        public Grid XGrid { get { return _xGrid; } }
        public Grid ZGrid { get { return _zGrid; } }

        public static WallOrientation GetWallOrientation(IGridObject gridObject)
        {
            return gridObject.GridRotation != 0 ? WallOrientation.Z : WallOrientation.X;
        }

        void Awake()
        {
            _xGrid.SetParent(transform);
            _zGrid.SetParent(transform);
        }

        public void SetupWithBoundingRect(Belsavel.Core.IntRect boundingRect)
        {
            // Example: a width of 6 and a height of 4 give an X wall rect built from (1, 4) and a
            // Z wall rect built from (6, 1), both anchored at zero.
            var xWallRect = new Belsavel.Core.IntRect(Belsavel.Core.IntVector2.Zero, Belsavel.Core.IntVector2.Of(1, boundingRect.height));
            var zWallRect = new Belsavel.Core.IntRect(Belsavel.Core.IntVector2.Zero,Belsavel.Core.IntVector2.Of(boundingRect.width, 1));
            _xGrid.SetupWithBoundingRect(xWallRect);
            _zGrid.SetupWithBoundingRect(zWallRect);
        }

        public void ObjectPlacedOnGrid(IGridObject gridObject)
        {
            Grid subGrid = GetGrid(gridObject);
            subGrid.ObjectPlacedOnGrid(gridObject);
        }

        public void ObjectRemovedFromGrid(IGridObject gridObject)
        {
            _xGrid.ObjectRemovedFromGrid(gridObject);
            _zGrid.ObjectRemovedFromGrid(gridObject);
        }
        
        public bool IsObjectPlacementValid(IGridObject gridObject)
        {
            Grid subGrid = GetGrid(gridObject);
            return subGrid.IsObjectPlacementValid(gridObject);
        }

        private Grid GetGrid(IGridObject gridObject)
        {
            return  GetWallOrientation(gridObject) != WallOrientation.Z ? _zGrid : _xGrid;
        }
    }
}

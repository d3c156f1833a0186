using System.Collections.Generic;
using Belsavel.CellBoard;
using Belsavel.Core;
using Xunit;

namespace Belsavel.Tests
{
    public class BoardGridTests
    {
        [Fact]
        public void TheBoardRefusesOccupiedSlotsAndSlotsOffTheLandUntilAnExpansionAddsThem()
        {
            // A 6x4 board whose land is the left 4x4 square; the right 2 columns await an expansion.
            var grid = new BoardGrid();
            grid.SetupWithBoundingRects(new IntRect(0, 0, 6, 4), new List<IntRect> { new IntRect(0, 0, 4, 4) });

            var house = new GridObject(IntVector2.Of(1, 1), 0, IntVector2.Of(2, 2));
            Assert.True(grid.IsObjectPlacementValid(house));
            grid.ObjectPlacedOnGrid(house);

            // The house may stay where it stands, but nothing else may share its slots.
            Assert.True(grid.IsObjectPlacementValid(house));
            Assert.False(grid.IsObjectPlacementValid(new GridObject(IntVector2.Of(2, 2), 0, IntVector2.Of(2, 2))));
            // A 3x1 shop turned 90 degrees takes 1x3 and fits beside the house.
            Assert.True(grid.IsObjectPlacementValid(new GridObject(IntVector2.Of(3, 0), 90, IntVector2.Of(3, 1))));
            // Off the land, and off the board altogether.
            Assert.False(grid.IsObjectPlacementValid(new GridObject(IntVector2.Of(3, 0), 0, IntVector2.Of(2, 1))));
            Assert.False(grid.IsObjectPlacementValid(new GridObject(IntVector2.Of(5, 3), 0, IntVector2.Of(2, 2))));

            grid.ExpandWithBoundingRect(new IntRect(4, 0, 2, 4));
            Assert.True(grid.IsObjectPlacementValid(new GridObject(IntVector2.Of(3, 0), 0, IntVector2.Of(2, 1))));

            grid.ObjectRemovedFromGrid(house);
            Assert.True(grid.IsObjectPlacementValid(new GridObject(IntVector2.Of(2, 2), 0, IntVector2.Of(2, 2))));
        }
    }
}

/*
 * Model-space queries for a cell: placement, boundary and purchase checks, its position and
 * distance to center, neighbouring cells, occupied positions, free adjacent positions per layer,
 * and a nearest free position that can be null.
 */
using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CellBoard
{
    public interface ICellDataSource
    {
        bool ShouldCellsClampOnModel {get;}
        bool IsCellPlacementValid(Cell cell);
        bool IsCellInsideModelBoundaries(Cell cell);
        bool IsAlreadyPurchasedCell(Cell cell);
        
        Vector3 GetCellPositionInModelSpace(Cell cell);
        float GetCellDistanceToCenter(Cell cell);
        Cell[] GetCellsAdjacentToCell(Cell cell);
        Vector3[] GetPositionsOccupiedByCell(Cell cell);
        Vector3[] GetPositionsOccupiedByCellModel(Cell cell);
        Vector3[] GetFreePositionsAdjacentToCell(Cell cell, int layer);
        Nullable<Vector3> GetNearestFreePositionFromCell(Cell cell);
    }
}

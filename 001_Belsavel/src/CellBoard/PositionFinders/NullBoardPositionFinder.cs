/*
 * Position finder that never recommends a point: it always returns null, so the caller gets no
 * recommended transform for a new item.
 */
using UnityEngine;

using Belsavel.Core;

namespace Belsavel.CellBoard.PositionFinders {
public class NullBoardPositionFinder : IBoardPositionFinder {
	public NullBoardPositionFinder() {
	}
    
    public TransformData? GetRecommendedPointForNewItem(Cell cell, BoardManager boardManager) {
    	return null;
    } // GetRecommendedPointForNewItem()...
    
} // NullBoardPositionFinder
} // namespace Belsavel.CellBoard.PositionFinders

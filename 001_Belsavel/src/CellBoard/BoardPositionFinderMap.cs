/*
 * Picks the position-finder type for a cell. It looks up the cell item's category in the shared
 * constants map, falling back to category 0, then resolves the mapped name first in the shared
 * finder namespace and then in the game namespace.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

using Belsavel.Core;
using Belsavel.Core.AppConstants;

using Belsavel.CellBoard.PositionFinders;

namespace Belsavel.CellBoard {
public class BoardPositionFinderMap {
	const string kSharedFinderPrefix = "Belsavel.CellBoard.PositionFinders.";
	const string kAppFinderPrefix    = "Belsavel.Game.PositionFinders.";
	
	public BoardPositionFinderMap() {
	}
    
    public static Type GetFinderTypeForCell(Cell cell) {
    	if (cell.item == null) {
    		return null;
    	}
    	
        int requestedCategory = cell.item.Category;
    	Dictionary<int, string> finderMap = GameContextModel<ISharedConstants, SharedConstants>.Instance.BoardPositionFinderMap;
    	// An unmapped category falls back to entry 0; for example, 7 with only 0 and 3 mapped uses
    	// 0's finder, and if 0 is also absent the result is null.
    	if (!finderMap.ContainsKey(requestedCategory)) {
    		requestedCategory = 0;
    	}
    	
    	if (!finderMap.ContainsKey(requestedCategory)) {
    		return null;
    	}
    	
    	string name   = finderMap[requestedCategory];
    	
    	Type finderType = Type.GetType(kSharedFinderPrefix + name);
    	if (finderType == null) {
    		finderType = Type.GetType(kAppFinderPrefix + name);
    	}
    	
    	return finderType;
    }
	
}
} // namespace Belsavel { namespace CellBoard {

/*
 * Prepares from level data, then fills a given list of slots on the board.
 */
using System.Collections.Generic;
using Belsavel.Levels;

namespace Belsavel.Puzzle
{
	public interface ITilePicker {
		void Setup(ILevelDataMessage levelData);
		void FillBoard(List<ITileSlot> tileSlotsToFill, ILevelDataMessage levelData, IPuzzleBoard board);
	}
}

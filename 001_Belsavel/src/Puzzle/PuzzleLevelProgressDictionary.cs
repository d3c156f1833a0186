using System;

namespace Belsavel.Puzzle
{
	/// <summary>
	/// The player's puzzle level progress. OnLevelProgressUpdated carries the id of a level whose
	/// progress changed, so views of the level data can drop what they worked out from the old
	/// progress.
	/// </summary>
	public class PuzzleLevelProgressDictionary
	{
		public static event Action<int> OnLevelProgressUpdated = delegate {};
	}
}

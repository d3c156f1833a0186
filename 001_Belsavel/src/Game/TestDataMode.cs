/*
 * Lists five test data modes: FTUE and four data and board size combinations.
 */
namespace Belsavel.Game
{
	public enum TestDataMode
	{
		FTUE,
		RegDataRegBoard,
		RegDataLargeBoard,
		LargeDataLargeBoard,
		LargeDataRegBoard
	}
}

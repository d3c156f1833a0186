/*
 * Lets an implementing type expose its PuzzleUserInfoMessage through a read-only getter.
 */
using Belsavel.Core.GameContext;

namespace Belsavel.Puzzle
{
    public interface IPuzzleUserInfoMessage
    {
        PuzzleUserInfoMessage PuzzleUserInfo { get; }
    }
}

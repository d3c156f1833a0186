/*
 * Delegate type that decides whether a received request message counts as gate help.
 */
using Belsavel.Core.GameContext;

namespace Belsavel.Puzzle
{
    public delegate bool IsGateHelp(ReceivedRequestMessage message);
}

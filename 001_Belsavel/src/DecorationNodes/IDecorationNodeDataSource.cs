/*
 * Looks up decoration node messages by node ID and picks a random node ID for a node type,
 * optionally seeded, returning a nullable ID.
 */
using Belsavel.Core;

namespace Belsavel.DecorationNodes
{
    public interface IDecorationNodeDataSource
    {
        IDecorationNodeMessage GetDecorationNodeMessageForNodeId(int nodeId);

        int? GetRandomNodeIdForNodeType(string nodeType, ulong? randomSeed);
    }
}

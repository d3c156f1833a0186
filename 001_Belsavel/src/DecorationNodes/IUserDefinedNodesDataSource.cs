/*
 * Gets and sets the node ID assigned to each user-defined node index; the getter returns a
 * nullable ID.
 */
using Belsavel.Core;

namespace Belsavel.DecorationNodes
{
    public interface IUserDefinedNodesDataSource
    {
        int? GetNodeIdForUserDefinedNodeAtIndex(int nodeIndex);

        void SetNodeIdForUserDefinedNodeAtIndex(int nodeIndex, int nodeId);
    }
}

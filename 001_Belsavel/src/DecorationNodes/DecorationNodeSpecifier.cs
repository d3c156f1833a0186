using UnityEngine;

namespace Belsavel.DecorationNodes
{
    /// <summary>
    /// One placeholder in an item's art that a decoration goes on: an exact node by id, a random
    /// node of a type, or a node the user picks for the placeholder's index.
    /// </summary>
    public class DecorationNodeSpecifier
    {
        public enum NodeSpecifierType
        {
            Exact,
            Type,
            UserDefined
        }

        public NodeSpecifierType specifierType;
        public int nodeId;
        public string nodeType;
        public int userNodeIndex;
        public Transform parentTransform;

        public DecorationNodeSpecifier(NodeSpecifierType specifierType, int nodeId, string nodeType, int userNodeIndex, Transform parentTransform)
        {
            this.specifierType = specifierType;
            this.nodeId = nodeId;
            this.nodeType = nodeType;
            this.userNodeIndex = userNodeIndex;
            this.parentTransform = parentTransform;
        }
    }
}

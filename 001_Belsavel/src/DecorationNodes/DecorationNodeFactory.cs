using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.DecorationNodes
{
    /// <summary>
    /// Loads the decoration a placeholder asks for. A user-defined placeholder shows the node the
    /// user picked, or else the one its type or id gives.
    /// </summary>
    public class DecorationNodeFactory
    {
        private static DecorationNodeFactory _factory;

        public static DecorationNodeFactory GetDecorationNodeFactory()
        {
            return _factory ?? (_factory = new DecorationNodeFactory());
        }

        /// <summary>
        /// Returns whether a load was started, in which case the callback gets the decoration (null
        /// when its prefab failed to load) and the specifier. A placeholder whose node is unknown
        /// starts nothing.
        /// </summary>
        public bool CreateDecorationNodeFromSpecifier(DecorationNodeSpecifier nodeSpecifier, ulong? randomSeed,
                                                      IDecorationNodeDataSource decorationNodeDataSource,
                                                      IUserDefinedNodesDataSource userDefinedNodesDataSource,
                                                      PrefabLoader prefabLoader,
                                                      Action<GameObject, DecorationNodeSpecifier> nodeLoadedCallback)
        {
            int? nodeId = NodeIdForSpecifier(nodeSpecifier, randomSeed, decorationNodeDataSource, userDefinedNodesDataSource);
            if (!nodeId.HasValue)
            {
                return false;
            }

            IDecorationNodeMessage nodeMessage = decorationNodeDataSource.GetDecorationNodeMessageForNodeId(nodeId.Value);
            if (nodeMessage == null || nodeMessage.BaseDecorationNode == null || string.IsNullOrEmpty(nodeMessage.BaseDecorationNode.prefabName))
            {
                return false;
            }

            prefabLoader.InstantiateObject(nodeMessage.BaseDecorationNode.prefabName,
                                           (GameObject decoration) => nodeLoadedCallback(decoration, nodeSpecifier),
                                           () => nodeLoadedCallback(null, nodeSpecifier));
            return true;
        }

        private static int? NodeIdForSpecifier(DecorationNodeSpecifier nodeSpecifier, ulong? randomSeed,
                                               IDecorationNodeDataSource decorationNodeDataSource,
                                               IUserDefinedNodesDataSource userDefinedNodesDataSource)
        {
            if (nodeSpecifier.specifierType == DecorationNodeSpecifier.NodeSpecifierType.UserDefined && userDefinedNodesDataSource != null)
            {
                int? userNodeId = userDefinedNodesDataSource.GetNodeIdForUserDefinedNodeAtIndex(nodeSpecifier.userNodeIndex);
                if (userNodeId.HasValue)
                {
                    return userNodeId;
                }
            }

            if (!string.IsNullOrEmpty(nodeSpecifier.nodeType))
            {
                return decorationNodeDataSource.GetRandomNodeIdForNodeType(nodeSpecifier.nodeType, randomSeed);
            }
            return nodeSpecifier.nodeId >= 0 ? nodeSpecifier.nodeId : (int?)null;
        }
    }
}

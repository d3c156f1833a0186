/*
 * Singleton data source for decoration nodes. It forwards lookups by node id and random picks by
 * node type to the game-context node lists, and it supplies a PrefabLoader from its own
 * GameObject.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.DecorationNodes;

namespace Belsavel.Game {
	public class AppDecorationNodeDataSource : Singleton<AppDecorationNodeDataSource>, IDecorationNodeDataSource {
		public PrefabLoader _prefabLoader;
		
		public IDecorationNodeMessage GetDecorationNodeMessageForNodeId(int nodeId) {
			return GameContextModel<DecorationNodeListMessage, AppDecorationNodeList>.Instance.GetDecorationNodeMessageForNodeId(nodeId);
		}
		
		public int? GetRandomNodeIdForNodeType(string nodeType, ulong? randomSeed) {
			return GameContextModel<DecorationNodeTypeListMessage, DecorationNodeTypeList>.Instance.GetRandomNodeIdForNodeType(nodeType, randomSeed);
		}
        
        public PrefabLoader PrefabLoader {
			get {
				// If no loader is assigned, one is taken or added on first use and then kept.
				return _prefabLoader ?? (_prefabLoader = gameObject.GetOrAddComponent<PrefabLoader>());
			}
		}
	}
}

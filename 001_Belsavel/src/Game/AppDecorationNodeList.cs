/*
 * Game-specific decoration node list that exposes its base class's lookup by node id through a
 * public method.
 */
using Belsavel.DecorationNodes;

namespace Belsavel.Game {
	public class AppDecorationNodeList : DecorationNodeList<AppDecorationNodeMessage, AppDecorationNodeList> {
		public IDecorationNodeMessage GetDecorationNodeMessageForNodeId(int nodeId) {
			return GetDecorationNodeMessageByNodeId(nodeId);
		}
	}
}

using Belsavel.Core;

namespace Belsavel.DecorationNodes
{
	/// <summary>
	/// The "DecorationNodes" model: the decoration node messages keyed by node id, read as
	/// TNodeMessage.
	/// </summary>
	public class DecorationNodeList<TNodeMessage, TSelf> : GameContextModel<DecorationNodeListMessage, TSelf>
		where TNodeMessage : class, IDecorationNodeMessage
		where TSelf : UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// Null when the id is unknown, no data has arrived yet, or the entry is another type.
		/// </summary>
		protected TNodeMessage GetDecorationNodeMessageByNodeId(int nodeId)
		{
			object nodeMessage;
			if (Data == null || !Data.data.TryGetValue(nodeId, out nodeMessage))
			{
				return null;
			}
			return nodeMessage as TNodeMessage;
		}
	}
}

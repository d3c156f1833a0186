using System;
using Belsavel.Core;

namespace Belsavel.DecorationNodes
{
	/// <summary>
	/// The "DecorationNodeTypes" model: for each node type, the nodes it may show and their
	/// weights.
	/// </summary>
	public class DecorationNodeTypeList : GameContextModel<DecorationNodeTypeListMessage, DecorationNodeTypeList>
	{
		/// <summary>
		/// Picks one node of the type, each with a chance in proportion to its weight. The same
		/// seed always picks the same node, so a decoration looks the same on every load; no seed
		/// picks at random. Null when the type is unknown or its weights add up to zero.
		/// </summary>
		public int? GetRandomNodeIdForNodeType(string nodeType, ulong? randomSeed)
		{
			DecorationNodeTypeMessage typeMessage;
			if (Data == null || nodeType == null || !Data.data.TryGetValue(nodeType, out typeMessage))
			{
				return null;
			}

			ulong totalWeight = 0;
			foreach (DecorationNodeTypeEntryMessage entry in typeMessage._decorationNodeTypeEntries)
			{
				totalWeight += entry.weight;
			}
			if (totalWeight == 0)
			{
				return null;
			}

			Random random = randomSeed.HasValue ? new Random(unchecked((int)(randomSeed.Value ^ (randomSeed.Value >> 32)))) : new Random();
			ulong pick = Math.Min((ulong)(random.NextDouble() * totalWeight), totalWeight - 1);
			int? nodeId = null;
			foreach (DecorationNodeTypeEntryMessage entry in typeMessage._decorationNodeTypeEntries)
			{
				if (pick < entry.weight)
				{
					nodeId = entry.nodeId;
					break;
				}
				pick -= entry.weight;
			}
			return nodeId;
		}
	}
}

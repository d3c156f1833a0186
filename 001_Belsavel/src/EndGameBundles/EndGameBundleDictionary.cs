/*
 * Looks up the item ids of an end-game bundle, returning null both before data has loaded and for
 * an unknown bundle id.
 */
using Belsavel.Core;

namespace Belsavel.EndGameBundles
{
	public class EndGameBundleDictionary : GameContextModel<EndGameBundleDictionaryMessage, EndGameBundleDictionary>
	{
		public int[] ItemIdsInBundle(int bundleId)
		{
			if (!HasData())
			{
				return null;
			}
			
			if (Data.data.ContainsKey(bundleId))
			{
				EndGameBundleInfoMessage message = Data.data[bundleId];
				return message.itemIds;
			}

			return null;
		}
	}
}

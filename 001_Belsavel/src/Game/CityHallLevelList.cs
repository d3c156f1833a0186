/*
 * Wraps the city hall level dictionary from the game context so levels can be looked up by id.
 * LoadLevelInfoById returns null for an unknown id, while the indexer reads the entry directly.
 */
using Belsavel.Core;

namespace Belsavel.Game
{
	public class CityHallLevelList : GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>
	{
		public CityHallLevelList()
		{
		}

		public CityHallLevelMessage this[int levelId]
		{
			get { return (CityHallLevelMessage)Data.data[levelId]; }
		}

		public bool ContainsKey(int levelId)
		{
			return Data.data.ContainsKey(levelId);
		}

		public CityHallLevelMessage LoadLevelInfoById(int levelId)
		{
			if(!Data.data.ContainsKey(levelId))
			{
				return null;
			}
			return this[levelId];
		}
	}
}

using Belsavel.Core;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.Game
{
	/// <summary>
	/// Progress of the summed population and mastery stars toward the next city hall level's
	/// requirements. With no next level nothing is required, so the progress is full.
	/// </summary>
	public static class AppItemSummariesExtensions
	{
		/// <summary>
		/// The display value lags behind the real total while stars are still flying to the HUD.
		/// </summary>
		public static int GetCurrentMastery(bool useDisplayValue)
		{
			if (useDisplayValue)
			{
				return DisplayValueManager.GetDisplayValue<int>(AppDisplayValueManager.kMasteryStarsKey);
			}
			return GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.MasteryStars.TotalValue;
		}

		public static float GetMasteryProgressToNextLevel(bool useDisplayValue)
		{
			CityHallLevelMessage nextLevel = GetNextCityHallLevel();
			return GetProgress(GetCurrentMastery(useDisplayValue), nextLevel == null ? 0 : nextLevel.requiredMasteryStars);
		}

		public static float GetPopulationProgressToNextLevel()
		{
			CityHallLevelMessage nextLevel = GetNextCityHallLevel();
			int population = GameContextModel<ItemSummariesMessage, AppItemSummaries>.Instance.Population.TotalValue;
			return GetProgress(population, nextLevel == null ? 0 : nextLevel.requiredPopulation);
		}

		private static CityHallLevelMessage GetNextCityHallLevel()
		{
			int nextLevel = GameContextModel<AppUserInfoMessage, AppUserInfo>.Instance.CityHallLevel + 1;
			return GameContextModel<CityHallLevelDictionaryMessage, CityHallLevelList>.Instance.LoadLevelInfoById(nextLevel);
		}

		private static float GetProgress(int current, int required)
		{
			if (required <= 0)
			{
				return 1f;
			}
			return Mathf.Clamp01((float)current / required);
		}
	}
}

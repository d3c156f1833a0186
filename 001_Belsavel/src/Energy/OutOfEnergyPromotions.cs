/*
 * Picks the out-of-energy promotion to show and caches it until a game context update carries the
 * promo list key. Picks rotate by priority: the highest one below the priority saved in
 * PlayerPrefs last time is chosen and saved. When none is lower, the pick wraps to the highest
 * overall.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using UnityEngine;

namespace Belsavel.Energy
{
	public class OutOfEnergyPromotions : GameContextModel<OutOfEnergyPromotionDictionaryMessage, OutOfEnergyPromotions>
	{
		private OutOfEnergyPromotionMessage _currentPromotion;

		public OutOfEnergyPromotionMessage CurrentPromotion
		{
			get
			{
				if (_currentPromotion == null)
				{
					if (!HasData())
					{
						return null;
					}

					int maxPriority = 0;
					int promoMaxPriority = PlayerPrefs.GetInt("OutOfEnergyPromotionMaxPriority");
					// A saved 0 allows every priority. With priorities 3, 2 and 1, successive
					// picks go 3, 2, 1, then wrap to 3; priorities of zero or less are never
					// picked.
					if (promoMaxPriority == 0)
					{
						promoMaxPriority = int.MaxValue;
					}
					OutOfEnergyPromotionMessage found = null;

					foreach (KeyValuePair<string, OutOfEnergyPromotionMessage> promotion in Data.data)
					{
						if (promotion.Value.priority > maxPriority && promotion.Value.priority < promoMaxPriority)
						{
							maxPriority = promotion.Value.priority;
							found = promotion.Value;
						}
					}
					if (maxPriority == 0)
					{
						foreach (KeyValuePair<string, OutOfEnergyPromotionMessage> promotion in Data.data)
						{
							if (promotion.Value.priority > maxPriority)
							{
								maxPriority = promotion.Value.priority;
								found = promotion.Value;
							}
						}
					}
					PlayerPrefs.SetInt("OutOfEnergyPromotionMaxPriority", maxPriority);
					_currentPromotion = found;
				}
				return _currentPromotion;
			}
		}

		private void Awake()
		{
			GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
		}

		protected override void OnDestroy()
		{
			GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
		}

		public void HandleGameContextUpdated(Dictionary<string, object> gameContextData)
		{
			if (gameContextData.ContainsKey("OutOfEnergyPromoGameList"))
			{
				_currentPromotion = null;
			}
		}
	}
}

/*
 * Answers order-board questions by order hash. Each method looks up the active order through
 * AppOrderManager and either forwards to its delivery checks or derives the remaining cooldown; an
 * unknown hash gives false or 0.
 */
using Belsavel.Rewards;
using System.Collections.Generic;
using Belsavel.OrderEntityComponentSystem;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game {
	public class AppOrderBoardHelper : Singleton<AppOrderBoardHelper> {
		public bool CanDeliverOrder(string orderHash) {
			long now = TimeUtils.Now;
			AppOrder order = AppOrderManager.Instance.GetActiveOrder(orderHash);

			return order != null ? AppOrderManager.Instance.CanDeliverOrder(order, now) : false;
		}

	    public bool CanDeliverPartialOrder(string orderHash) {
	        AppOrder order = AppOrderManager.Instance.GetActiveOrder(orderHash);
	        return order != null ? AppOrderManager.Instance.CanBuyMissingItemsForOrder(order) : false;
		}

		public long GetCooldownForOrder(string orderHash) {
			AppOrder order = AppOrderManager.Instance.GetActiveOrder(orderHash);
			// Clamped at zero: an order ready at 100 when now is 130 gives max(0, -30) = 0.
			return order != null ? (long)Mathf.Max(0, order.ReadyTime - TimeUtils.Now) : 0;
		}

		public List<IReward> GetLootRewards(string orderHash) {
			return new List<IReward> ();
		}
	}
}

/*
 * Static helpers that check and apply a craft's requirements against the player. Parts come from
 * board storage. Coin and credit costs go through the legacy currency manager, and an optional
 * currency group goes through the newer manager. There is also a minimum level check. Each helper
 * fetches the craft from CraftList.Instance by id, so the id must exist.
 */
using Belsavel.Currency;
using Belsavel.CellBoard;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Items;
using UnityEngine;

namespace Belsavel.Crafting
{
	public class CraftUtils
	{
		public static void ConsumePartsForCraft(int craftId)
		{
			ICraftMessage craftMessage = CraftList.Instance[craftId];
			foreach (CraftPartMessage craftPart in craftMessage.BaseCraft.parts)
			{
				// Each part line removes its own quantity from storage.
				BoardStorageManager.Instance.UnstoreItem(craftPart.itemId, craftPart.quantity);
			}
		}

		/// <summary>
		/// Charges coins, credits and then any extra currency group. Callers check CanAffordCraft
		/// first.
		/// </summary>
		public static void ChargeForCraft(int craftId)
		{
			ICraftMessage craftMessage = CraftList.Instance[craftId];

			LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(craftMessage.BaseCraft.cost, CurrencyType.Coins);
			LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(craftMessage.BaseCraft.favorCost, CurrencyType.Credits);

			ICurrencyCost currencyCost = craftMessage.BaseCraft.GetCurrencyCost();
			// The extra group is spent only when valid, matching the check in CanAffordCraft.
			if (currencyCost.IsValid())
			{
				CurrencyManagerFactory.GetCurrencyManager().SpendAllCurrency(currencyCost);
			}
		}

		public static bool CanAffordCraft(int craftId)
		{
			ICraftMessage craftMessage = CraftList.Instance[craftId];

			// Coins and credits are checked separately, and each must cover its own cost before
			// the currency group is checked.
			if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(craftMessage.BaseCraft.cost, CurrencyType.Coins))
			{
				return false;
			}

			if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(craftMessage.BaseCraft.favorCost, CurrencyType.Credits))
			{
				return false;
			}

			ICurrencyCost currencyCost = craftMessage.BaseCraft.GetCurrencyCost();
			// An invalid or absent group never blocks the craft.
			if (currencyCost.IsValid() && !CurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAffordAll(currencyCost))
			{
				return false;
			}

			return true;
		}

		public static bool HasAllPartsForCraft(int craftId)
		{
			ICraftMessage craftMessage = CraftList.Instance[craftId];

			foreach (CraftPartMessage craftPart in craftMessage.BaseCraft.parts)
			{
				// Returns false at the first part the storage cannot cover; a craft with no part
				// lines passes.
				if (!BoardStorageManager.Instance.HasItem(craftPart.itemId, craftPart.quantity))
				{
					return false;
				}
			}

			return true;
		}

		public static bool IsLevelHighEnoughForCraft(int craftId)
		{
			ICraftMessage craftMessage = CraftList.Instance[craftId];
			// The check is inclusive: at level 5, a craft with minLevel 5 passes.
			return GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level >= craftMessage.BaseCraft.minLevel;
		}
	}
}

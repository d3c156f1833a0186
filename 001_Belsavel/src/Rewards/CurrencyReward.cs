/*
 * Reward for an amount of a currency identified by a numeric id, handled through the newer
 * currency manager rather than the legacy one. Every constructor sets the amount and resolves the
 * ICurrency definition once; the display methods then read the thumbnail and name from that
 * definition. Apply hands the whole amount object to GainCurrency. Add merges only rewards of the
 * same currency id and does the summing through the amount's own Gain method.
 */
using Belsavel.Core;
using Belsavel.CellBoard;
using Belsavel.Items;
using Belsavel.Crafting;
using Belsavel.Currency;
using UnityEngine;

namespace Belsavel.Rewards
{
	public class CurrencyReward : IReward
	{
        ICurrencyAmount _currencyAmount;
        ICurrency _currency;

		/// <summary>
		/// Keeps a reference to the passed amount object rather than building a new one; the
		/// currency definition is looked up by its id.
		/// </summary>
		public CurrencyReward(ICurrencyAmount currencyAmount)
        {
            _currencyAmount = currencyAmount;
            _currency = CurrencyManagerFactory.GetCurrencyManager().GetCurrency(currencyAmount.CurrencyId);
		}

        public CurrencyReward(int currencyId, long amount)
        {
            // Wraps the id and amount in a message first, because GameCurrencyAmount is built from
            // a message.
            var message = new GameCurrencyAmountMessage(currencyId, amount);
            _currencyAmount = new GameCurrencyAmount(message);
            _currency = CurrencyManagerFactory.GetCurrencyManager().GetCurrency(currencyId);
        }

        public CurrencyReward(GameCurrencyAmountMessage message)
        {
            _currencyAmount = new GameCurrencyAmount(message);
            _currency = CurrencyManagerFactory.GetCurrencyManager().GetCurrency(message.currencyId);
        }

        public int CurrencyId
        {
            get
            {
                return _currencyAmount.CurrencyId;
            }
        }

        public long Amount
        {
            get
            {
                return _currencyAmount.Amount;
            }
        }

		public void Apply()
		{
            var currencyManager = CurrencyManagerFactory.GetCurrencyManager();
			currencyManager.GainCurrency(_currencyAmount);
		}

		public IReward Add(IReward otherReward)
		{
            CurrencyReward casted = otherReward as CurrencyReward;
            if (casted == null)
            {
                return null;
            }

            // Different currency ids never merge, even when both rewards are CurrencyRewards.
            if (_currencyAmount.CurrencyId != casted._currencyAmount.CurrencyId)
            {
                return null;
            }

            // Copies this reward's id and amount into a fresh object so that Gain changes the copy
            // and not this reward or the other one.
            CurrencyReward result = new CurrencyReward(_currencyAmount.CurrencyId, _currencyAmount.Amount);

            // If Gain reports failure, the merge returns null and the copy is discarded.
            if (!result._currencyAmount.Gain(casted._currencyAmount))
            {
                return null;
            }

            return result;
		}

		public string DisplaySpriteName()
		{
            return _currency.Thumbnail;
		}

        public string DisplayInteractiveSpriteName()
		{
            return _currency.Thumbnail;
		}

		public string DisplayText()
		{   
            // Name and amount joined by a colon and a space, for example an amount of 100 shows as
            // "<name>: 100".
            return string.Format("{0}: {1}", _currency.Name, _currencyAmount.Amount);
		}

        public string DisplayPrefabName()
        {
            return string.Empty;
        }

        public string DisplayValueKey()
        {
            // The key depends on the currency id, unlike the fixed keys of the legacy rewards.
            return DisplayValueManager.GetKeyForCurrencyId(CurrencyId);
        }

        public int Count()
        {
            return (int)_currencyAmount.Amount;
        }

        public string InteractiveSoundName { get; set; }
        public string DisplaySpriteNameLarge { get; set; }
	}
}

/*
 * Represents a price made of one or more currency amounts plus a RequiresAll flag, built from a
 * GameCurrencyAmountGroupMessage. Configure turns each message entry into its own
 * GameCurrencyAmount. Clone copies the entries as fresh amounts, so the copy can change without
 * touching the source. AddCost works on such a clone and folds each added amount into the first
 * entry that can gain it, which is how amounts of the same currency are combined.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Currency
{
    public class GameCurrencyCost : ICurrencyCost, IConfigurable<GameCurrencyAmountGroupMessage>
    {
        public GameCurrencyCost()
        {
        }
        
        public GameCurrencyCost(GameCurrencyAmountGroupMessage data)
        {
            Configure(data);
        }

        /// <summary>
        /// requireAll defaults to true, the same value Configure uses for a null message.
        /// </summary>
        public GameCurrencyCost(int currencyId, long amount, bool requireAll = true)
        {
            var data = new GameCurrencyAmountGroupMessage(currencyId, amount, requireAll);
            Configure(data);
        }
        
        public static ICurrencyCost CreateGameCurrencyCost(GameCurrencyAmountGroupMessage message)
        {
            // Null maps to the shared NullCurrencyCost rather than to an empty cost, so callers
            // can tell the two apart with IsValid.
            if (message == null)
            {
                return NullCurrencyCost.Instance;
            }
            return new GameCurrencyCost(message);
        }
        
        public ICurrencyAmount[] CurrencyAmounts
        {
            get; private set;
        }
        
        public bool RequiresAll
        {
            get; private set;
        }
        
        public GameCurrencyCost Clone()
        {
            GameCurrencyCost cost = new GameCurrencyCost();
            cost.CurrencyAmounts = new ICurrencyAmount[CurrencyAmounts.Length];
            for (int i = 0; i < CurrencyAmounts.Length; i++)
            {
                // Each copy is built from the source's hooked Amount and gets its own new hook
                // list, so the hook effects are baked into the copied value and the original hooks
                // are not carried over.
                GameCurrencyAmount currencyAmount = new GameCurrencyAmount(CurrencyAmounts[i].CurrencyId, CurrencyAmounts[i].Amount);
                cost.CurrencyAmounts[i] = currencyAmount;
            }
            cost.RequiresAll = RequiresAll;
            return cost;
        }
        
        public void Configure(GameCurrencyAmountGroupMessage message)
        {
            if (message == null)
            {
                // An empty array keeps CurrencyAmounts non-null for the loops that read it.
                CurrencyAmounts = new ICurrencyAmount[0];
                RequiresAll = true;
                return;
            }
            
            CurrencyAmounts = new ICurrencyAmount[message.currencyAmounts.Length];
            for (int i = 0; i < message.currencyAmounts.Length; i++)
            {
                GameCurrencyAmount currencyAmount = new GameCurrencyAmount(message.currencyAmounts[i]);
                CurrencyAmounts[i] = currencyAmount;
            }
            RequiresAll = message.requireAll;
        }

        public ICurrencyCost AddCost(ICurrencyCost addedCost)
        {
            GameCurrencyCost newCost = Clone();
            
            // Costs whose RequiresAll flags differ are not merged, and the caller gets an
            // unchanged copy of this cost; e.g. adding NullCurrencyCost (flag false) to a cost
            // whose flag is true adds nothing.
            if (newCost.RequiresAll != addedCost.RequiresAll)
            {
                return newCost;
            }

            var currencyAmountList = new List<ICurrencyAmount>(newCost.CurrencyAmounts);

            for (int i = 0; i < addedCost.CurrencyAmounts.Length; i++)
            {
                bool foundCurrency = false;
                for (int j = 0; j < currencyAmountList.Count; j++)
                {
                    // CanGain matches on currency id and rejects negatives, so the amount lands in
                    // the first entry of the same currency; e.g. {id 1: 10} plus {id 1: 5, id 2:
                    // 3} gives {id 1: 15, id 2: 3} when the gain hook returns its input.
                    if (currencyAmountList[j].CanGain(addedCost.CurrencyAmounts[i]))
                    {
                        currencyAmountList[j].Gain(addedCost.CurrencyAmounts[i]);
                        foundCurrency = true;
                        break;
                    }
                }

                if (!foundCurrency)
                {
                    // When no entry matches, the added amount object itself is appended, not a
                    // copy of it.
                    currencyAmountList.Add(addedCost.CurrencyAmounts[i]);
                }
            }
            newCost.CurrencyAmounts = currencyAmountList.ToArray();
            return newCost;
        }
    }
   
}

/*
 * A construction part backed by a currency balance rather than by board storage. Owned amount and
 * progress come from the wallet plus any stored progress. Favor cost, purchase list and granting
 * all go through the currency package converter for the shortfall. Spending takes the full needed
 * amount from the wallet.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Belsavel.Currency;
using Belsavel.CellBoard;
using Belsavel.Events;

namespace Belsavel.Items
{
    public class ConstructableCurrencyPart : ConstructablePart
    {         
        private CurrencyType _currencyType;

        // contructor
        public ConstructableCurrencyPart(int partId, int quantity, CurrencyType currencyType, int progress = 0)
            : base(partId, quantity, progress)
        {
            _currencyType = currencyType;
        }

        public override bool IsCurrency
        {
            get
            {
                return true;
            }
        }

        public override int QuantityOwned
        {
            get
            {
                return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(_currencyType);
            }
        }

        public override int QuantityTowardProgress
        {
            get
            {
                // Because this override reads the wallet, the inherited HasEnoughQuantity and
                // QuantityMissing also measure the wallet balance.
                return LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(_currencyType) + _progress;
            }
        }

        public override int BuyNowFavorCost 
        { 
            get 	
            {
                ICurrencyPackageConverter converter = CurrencyPackageConverterFactory.GetCurrencyPackageConverter();
                // The shortfall is needed minus wallet minus progress. For example, needing 500
                // coins while holding 300 with no progress asks the converter to price 200.
                return converter.FavorCostForCurrency(QuantityNeeded - QuantityTowardProgress, _currencyType);
            }
        }

        public override IEnumerable<IItem> PurchaseItemList
        { 
            get
            {
                ICurrencyPackageConverter converter = CurrencyPackageConverterFactory.GetCurrencyPackageConverter();
                return converter.PurchaseListForCurrency(QuantityNeeded - QuantityTowardProgress, _currencyType);
            }
        }

        public override void GrantAll()
        {
            ICurrencyPackageConverter converter = CurrencyPackageConverterFactory.GetCurrencyPackageConverter();
            // The converter decides how much to actually add for the shortfall, so the credited
            // amount may differ from the raw gap.
            int amount = converter.RewardAmountForCurrency(QuantityNeeded - QuantityTowardProgress, _currencyType);
            LegacyCurrencyManagerFactory.GetCurrencyManager().AddCurrency(amount, _currencyType);
        }

        public override bool SpendAll()
        {
            // Spends the whole QuantityNeeded from the wallet; any stored _progress is not
            // deducted from it.
            return LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(QuantityNeeded, _currencyType);
        }
    }
}

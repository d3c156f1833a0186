/*
 * Builds ConstructablePart instances, choosing a currency-backed part when the id or type maps to
 * a currency and a plain storage part otherwise. One shared instance is created lazily by
 * GetFactory. The constructor is public too, so separate instances can also exist.
 */
using UnityEngine;
using Belsavel.Currency;
using Belsavel.CellBoard;

namespace Belsavel.Items
{
    public class ConstructablePartFactory : IConstructablePartFactory
    {
        private static ConstructablePartFactory _factoryInstance = null;

        public ConstructablePartFactory()
        {

        }

        public static ConstructablePartFactory GetFactory()
        {
            if (_factoryInstance == null)
            {
                _factoryInstance = new ConstructablePartFactory();
            }

            return _factoryInstance;
        }

        public ConstructablePart MakeConstructablePartWithProgress(int partId, int quantity, int progress)
        {
            // The item manager decides whether an id is a currency. Any type other than None makes
            // a currency part whose balance comes from the wallet.
            CurrencyType type = CellBoardItemManager.Instance.GetCurrencyType(partId);

            if (type != CurrencyType.None)
            {
                ConstructablePart currencyPart = new ConstructableCurrencyPart(partId, quantity, type, progress);
                return currencyPart;
            }
            else
            {
                ConstructablePart part = new ConstructablePart(partId, quantity, progress);
                return part;
            }
        }

        public ConstructablePart MakeConstructablePartWithProgress(CurrencyType currencyType, int quantity, int progress)
        {
            // Goes the other way: the currency's item id is looked up so the part still carries a
            // PartId usable for quest events and purchase lists.
            int partId = CellBoardItemManager.Instance.GetCurrencyItemId(currencyType);
            ConstructablePart part = new ConstructableCurrencyPart(partId, quantity, currencyType, progress);
            return part;
        }
        
        public ConstructablePart MakeConstructablePart(int partId, int quantity)
        {
            // Parts made without progress start at 0, so only storage or wallet contents count
            // toward them.
            return MakeConstructablePartWithProgress(partId, quantity, 0);
        }
        
        public ConstructablePart MakeConstructablePart(CurrencyType currencyType, int quantity)
        {
            return MakeConstructablePartWithProgress(currencyType, quantity, 0);
        }
    }
}

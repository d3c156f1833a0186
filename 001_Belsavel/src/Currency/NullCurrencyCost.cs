/*
 * Stands in for a missing cost: it has no amounts, RequiresAll is false, and adding anything
 * returns the same shared instance. The instance is created lazily under a lock.
 */
namespace Belsavel.Currency
{
    public class NullCurrencyCost : ICurrencyCost
    {
        static NullCurrencyCost _instance;
        
        static object _lock = new object();
        
        public static NullCurrencyCost Instance
        {
            get 
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new NullCurrencyCost();
                    }
                    return _instance; 
                }
            }
        }
        
        public ICurrencyAmount[] CurrencyAmounts
        {
            // A new empty array is returned on every read.
            get { return new NullCurrencyAmount[0]; }
        }
        
        public bool RequiresAll
        {
            get { return false; }
        } 
        
        public ICurrencyCost AddCost(ICurrencyCost addedCost)
        {
            // The added cost is ignored.
            return Instance;
        }
    }
}

/*
 * Stands in for a missing currency cap: its id and cap are zero, and any attempt to raise the cap
 * is refused without changing anything. One shared instance is created lazily under a lock.
 */
namespace Belsavel.Currency
{
    public class NullCurrencyCap : ICurrencyCap
    {
         static NullCurrencyCap _instance;
        
        static object _lock = new object();
        
        public static NullCurrencyCap Instance
        {
            get 
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new NullCurrencyCap();
                    }
                    return _instance; 
                }
            }
        }
  
        public int CurrencyId
        {
            get { return 0; }
        }
        
        public long GetCapAmount()
        {
            return 0;
        }

        /// <summary>
        /// Refuses for any argument, so AddToCapAmount never moves the cap off zero.
        /// </summary>
        public bool CanAddToCapAmount(ICurrencyAmount addAmount)
        {
            return false;
        }
        
        public bool AddToCapAmount(ICurrencyAmount addAmount)
        {
            return false;
        }
    }
}

/*
 * Stands in for a missing per-user cap map: every currency reports a cap of zero, and adding a
 * reward to the caps is refused. A single instance is created lazily under a lock.
 */
namespace Belsavel.Currency
{
    public class NullUserGameCurrencyCapMap : IUserGameCurrencyCapMap
    {
        static NullUserGameCurrencyCapMap _instance;
        
        static object _lock = new object();
        
        public static NullUserGameCurrencyCapMap Instance
        {
            get 
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new NullUserGameCurrencyCapMap();
                    }
                    return _instance; 
                }
            }
        }

        public long GetCurrencyCapAmount(int currencyId)
        {
            return 0;
        }

        public bool AddToCurrencyCapAmount(ICurrencyReward addReward)
        {
            return false;
        }
    }
}

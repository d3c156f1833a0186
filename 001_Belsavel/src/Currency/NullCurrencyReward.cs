/*
 * Stands in for a missing reward with no currency amounts; a single instance is created lazily on
 * first access, without a lock.
 */
namespace Belsavel.Currency
{
    public class NullCurrencyReward : ICurrencyReward
    {
        static NullCurrencyReward _instance;
        
        public static NullCurrencyReward Instance
        {
            get 
            {
                if (_instance == null)
                {
                    _instance = new NullCurrencyReward();
                }
                return _instance; 
            }
        }
        
        public ICurrencyAmount[] CurrencyAmounts
        {
            // Each read returns a new empty array.
            get { return new ICurrencyAmount[0]; }
        }       
    }
}

/*
 * Stands in for a missing currency amount. Its currency id and amount are zero and every spend or
 * gain is refused. Its hook members are null-object versions, so callers can use them without null
 * checks. A single shared instance is created lazily on first access.
 */
using Belsavel.Core;
namespace Belsavel.Currency
{
    public class NullCurrencyAmount : ICurrencyAmount
    {
        static NullCurrencyAmount _instance;
        
        static object _lock = new object();
        
        HookList<ICurrencyAmount, long> _nullHookList = new NullHookList<ICurrencyAmount, long>();
        
        IHook<ICurrencyAmount, long> _gainHook = new NullHook<ICurrencyAmount, long>();        
        
        public static NullCurrencyAmount Instance
        {
            get 
            {
                // The lock makes concurrent first calls agree on one instance.
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new NullCurrencyAmount();
                    }
                    return _instance; 
                }
            }
        }
        
        public HookList<ICurrencyAmount, long> AmountHookList
        {
            get { return _nullHookList; }
        }
               
        public IHook<ICurrencyAmount, long> GainHook
        {
            get { return _gainHook;  }
             
            // Assignments are discarded, so GainHook always returns the null hook.
            set {}
        }
        
        public int CurrencyId
        {
            get { return 0; }
        }
        
        public long Amount
        {
            get { return 0; }
        }
        
        public bool CanSpend(ICurrencyAmount spentAmount)
        {
            // These checks and actions answer false for any argument, including null, and never
            // change state.
            return false;            
        }
        
        public bool Spend(ICurrencyAmount currencySpent)
        {
            return false;
        }
        
        public bool CanGain(ICurrencyAmount currencyGained)
        {
            return false;
        }
        
        public bool Gain(ICurrencyAmount currencyGained)
        {
            return false;
        }
    }
}

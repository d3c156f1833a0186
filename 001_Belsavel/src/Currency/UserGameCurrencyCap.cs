/*
 * Tracks the cap for one currency, held in a UserGameCurrencyCapMessage, and lets amounts of the
 * same currency raise it. AddToCapAmount runs the CanAddToCapAmount checks before changing the
 * stored cap.
 */
namespace Belsavel.Currency
{
    public class UserGameCurrencyCap : ICurrencyCap
    {
        UserGameCurrencyCapMessage  _message;
        
        public UserGameCurrencyCap(UserGameCurrencyCapMessage message) 
        {
            _message = message;
        }
        
        public UserGameCurrencyCap(int currencyId, long capAmount)
        {
            _message = new UserGameCurrencyCapMessage(currencyId, capAmount);
        }
        
        public int CurrencyId
        {
            get { return _message.currencyId; }
        }
        
        public long GetCapAmount()
        {
            return _message.capAmount;
        }

        public bool CanAddToCapAmount(ICurrencyAmount addAmount)
        {
            // A different currency or a negative amount is refused; zero passes and leaves the cap
            // unchanged.
            if (addAmount.CurrencyId != _message.currencyId)
            {
                return false;
            }
            
            if (addAmount.Amount < 0)
            {
                return false;
            }

            return true;
        }
        
        public bool AddToCapAmount(ICurrencyAmount addAmount)
        {
            if (!CanAddToCapAmount(addAmount))
            {
                return false;
            }
            // Uses the argument's hooked Amount; e.g. a cap of 100 plus an amount of 20 gives 120.
            _message.capAmount += addAmount.Amount;
            return true;
        }
    }
}

/*
 * Holds a stored amount of one currency, identified by id, and lets other amounts be spent from it
 * or gained into it. The stored value comes from a GameCurrencyAmountMessage, and Spend and Gain
 * change it in place. The reported Amount is that stored value passed through AmountHookList, so
 * hooks can change what callers see without touching storage. Spend and Gain first run the same
 * checks as CanSpend and CanGain. Gain adds the incoming amount only after that amount's own
 * GainHook has transformed it.
 */
using System;
using Belsavel.Core;

namespace Belsavel.Currency
{
    public class GameCurrencyAmount : ICurrencyAmount, IConfigurable<GameCurrencyAmountMessage>
    {
        const string kFeatureName = "Currency";
    
        GameCurrencyAmountMessage   _message;
        
        /// <summary>
        /// Set only through the GainHook setter; while it is null, the getter supplies a default
        /// hook for this currency instead.
        /// </summary>
        IHook<ICurrencyAmount, long>    _gainHook;
        
        HookList<ICurrencyAmount, long> _amountHookList = new SummatedLongHookList<ICurrencyAmount>();
        
        public GameCurrencyAmount(GameCurrencyAmountMessage data)
        {
            Configure(data);
        }
        
        public GameCurrencyAmount(int currencyId, long amount)
        {
            _message = new GameCurrencyAmountMessage(currencyId, amount);
        }
        
        public HookList<ICurrencyAmount, long> AmountHookList
        {
            get { return _amountHookList; }
        }
        
        public IHook<ICurrencyAmount, long> GainHook
        {
            get
            {
                if (_gainHook == null)
                {
                    // The default is fetched on every call and never stored, so a later assignment
                    // still takes effect, and assigning null brings the default back.
                    return DefaultCurrencyAmountGainHookFactory.GetDefaultGainHook(CurrencyId);
                }
                return _gainHook; 
            }
            
            set { _gainHook = value; }
        }
    
        public int CurrencyId
        {
            get { return _message.currencyId; }
        }
        
        public long Amount
        {
            // Every read reruns the hook list over the stored value, so CanSpend compares against
            // the hooked figure rather than the raw one.
            get { return AmountHookList.Apply(this, _message.amount); }
        }
        
        public void Configure(GameCurrencyAmountMessage message)
        {
            _message = message;
        }
        
        public bool CanSpend(ICurrencyAmount spentAmount)
        {
            return CanSpendInternal(spentAmount, false);
        }
    
        public bool Spend(ICurrencyAmount spentAmount)
        {
            if (!CanSpendInternal(spentAmount, true))
            {
                return false;
            }
            
            // The subtraction works on the stored value, and Math.Max keeps it from going below
            // zero; e.g. stored 10, spending 4 leaves 6.
            _message.amount = Math.Max(0, _message.amount - spentAmount.Amount);
            return true;
        }
        
        public bool CanGain(ICurrencyAmount gainedAmount)
        {
            return CanGainInternal(gainedAmount, false);
        }
        
        public bool Gain(ICurrencyAmount gainedAmount)
        {
            if (!CanGainInternal(gainedAmount, true))
            {
                return false;
            }
            
            // The added quantity is the result of the incoming amount's GainHook, so a hook can
            // scale what is added; with a hook that returns its input, gaining 5 onto 10 gives 15.
            _message.amount += gainedAmount.GainHook.GetValue(this, gainedAmount.Amount);
            return true;
        }
        
        /// <summary>
        /// Rejects a different currency, a spend larger than the hooked Amount, and a negative
        /// spend, checked in that order.
        /// </summary>
        bool CanSpendInternal(ICurrencyAmount spentAmount, bool logError)
        {
            if (CurrencyId != spentAmount.CurrencyId)
            {
                return false;
            }
            
            if (Amount < spentAmount.Amount)
            {
                return false;
            }
            
            if (spentAmount.Amount < 0)
            {
                return false;
            }
            
            return true;
        }
        
        /// <summary>
        /// Only a currency match and non-negativity are checked; zero passes and there is no upper
        /// limit.
        /// </summary>
        bool CanGainInternal(ICurrencyAmount gainedAmount, bool logError)
        {
            if (CurrencyId != gainedAmount.CurrencyId)
            {
                return false;
            }
            
            if (gainedAmount.Amount < 0)
            {
                return false;
            }
      
            return true;
        }
    }
}

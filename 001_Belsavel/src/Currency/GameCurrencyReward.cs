/*
 * Represents a reward as an array of currency amounts read from a group message. Unlike a cost it
 * keeps no RequiresAll flag, so Configure drops the flag that the single-amount constructor sets.
 */
using Belsavel.Core;

namespace Belsavel.Currency
{
    public class GameCurrencyReward : ICurrencyReward, IConfigurable<GameCurrencyAmountGroupMessage>
    {
        public GameCurrencyReward(GameCurrencyAmountGroupMessage message)
        {
            Configure(message);
        }
        
        public GameCurrencyReward(GameCurrencyAmountMessage message)
        {
            GameCurrencyAmountGroupMessage messageGroup = new GameCurrencyAmountGroupMessage();
            // Wraps the lone amount in a one-entry group so that both constructors can share
            // Configure.
            messageGroup.currencyAmounts = new GameCurrencyAmountMessage[1]{message};
            messageGroup.requireAll = true;
            Configure(messageGroup);
        }
        
        public static ICurrencyReward CreateGameCurrencyReward(GameCurrencyAmountGroupMessage message)
        {
            if (message == null)
            {
                return NullCurrencyReward.Instance;
            }
            return new GameCurrencyReward(message);
        }
        
        public ICurrencyAmount[] CurrencyAmounts
        {
            get; private set;
        }
        
        public void Configure(GameCurrencyAmountGroupMessage message)
        {
            // A null message is not handled here; CreateGameCurrencyReward turns null into
            // NullCurrencyReward before it reaches this point.
            CurrencyAmounts = new ICurrencyAmount[message.currencyAmounts.Length];
            for (int i = 0; i < message.currencyAmounts.Length; i++)
            {
                GameCurrencyAmount currencyAmount = new GameCurrencyAmount(message.currencyAmounts[i]);
                CurrencyAmounts[i] = currencyAmount;
            }
        }
    }
}

/*
 * Presents one gate's server message through IGate, with read-only values and a lazily built
 * currency cost.
 */
using Belsavel.Currency;

namespace Belsavel.Gate
{
    /// <inheritdoc/>
    public class Gate : IGate
    {
        private GateMessage _gateMessage;
        private ICurrencyCost _currencyCost;
        public Gate(GateMessage message)
        {
            // Because a null message becomes an empty GateMessage, the property getters never
            // dereference null.
            _gateMessage = message ?? new GateMessage();
        }

        #region IGate implementation

        public int SourceId
        {
            get
            {
                return _gateMessage.sourceId;
            }
        }

        public int RequiredGems
        {
            get
            {
                return _gateMessage.requiredGems;
            }
        }

        public int RequiredFriends
        {
            get
            {
                return _gateMessage.requiredFriends;
            }
        }

        public int MaturityTime
        {
            get
            {
                return _gateMessage.maturityTime;
            }
        }

        public ICurrencyCost CurrencyCost
        {
            get
            {
                // Built on first access and then reused. If the factory returns null, it is called
                // again on each access.
                if (_currencyCost == null)
                {
                    _currencyCost = GameCurrencyCost.CreateGameCurrencyCost(_gateMessage.currencyCost);
                }

                return _currencyCost;
            }
        }

        #endregion

        public override string ToString()
        {
            return string.Format("[Gate: sourceId={0}, requiredGems={1}, requiredFriends={2}, maturityTime={3}]", 
                SourceId, RequiredGems, RequiredFriends, MaturityTime);
        }
    }
}

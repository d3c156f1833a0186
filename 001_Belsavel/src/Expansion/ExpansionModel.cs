using System;
using Belsavel.CellBoard;
using Belsavel.CellBoard.ChangeEvents;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Currency;

namespace Belsavel.Expansion
{
    /// <summary>
    /// One expansion of the board and the user's progress on it: starting it, its timer, and
    /// speeding it up for credits.
    /// </summary>
    public class ExpansionModel
    {
        protected IExpansionMessage _expansionMessage;
        protected IExpansionFeatureDatasource _datasource;
        protected UserExpansionMessage _userExpansion;

        public ExpansionModel(IExpansionMessage expansionMessage, IExpansionFeatureDatasource datasource)
        {
            _expansionMessage = expansionMessage;
            _datasource = datasource;
            _userExpansion = datasource.UserExpansion(ExpansionId);
        }

        public ExpansionMessage ExpansionMessage
        {
            get { return _expansionMessage.BaseExpansion; }
        }

        public int ExpansionId
        {
            get { return _expansionMessage.BaseExpansion.expansionId; }
        }

        public int NumUserExpansions
        {
            get { return _datasource.NumUserExpansions(); }
        }

        public long Maturity
        {
            get { return ExpansionMessage.maturity; }
        }

        /// <summary>
        /// The whole maturity before the expansion starts; never below zero.
        /// </summary>
        public long TimeLeft
        {
            get { return _userExpansion == null ? Maturity : Math.Max(0L, _userExpansion.matureTime - TimeUtils.Now); }
        }

        public long TimeElapsed
        {
            get { return Maturity - TimeLeft; }
        }

        public bool IsStarted
        {
            get { return _userExpansion != null; }
        }

        public virtual int FertilizeCost
        {
            get { return ExpansionMessage.fertilizeCost; }
        }

        public virtual bool CanStartUserExpansion()
        {
            return _userExpansion == null && _datasource.UserExpansion(ExpansionId) == null;
        }

        /// <summary>
        /// The user's expansion starts now and matures after the expansion's maturity.
        /// </summary>
        public virtual void StartUserExpansion()
        {
            _userExpansion = new UserExpansionMessage(ExpansionId, TimeUtils.Now + ExpansionMessage.maturity);
            SetupNewUserExpansion(_userExpansion);
            _datasource.AddUserExpansion(_userExpansion);
        }

        /// <summary>
        /// A new user expansion counts as bought unless a game has set its state already.
        /// </summary>
        protected virtual void SetupNewUserExpansion(UserExpansionMessage newUserExpansion)
        {
            if (newUserExpansion.ExpansionState == UserExpansionMessage.UserExpansionState.NOT_STARTED)
            {
                newUserExpansion.ExpansionState = UserExpansionMessage.UserExpansionState.PURCHASED;
            }
        }

        /// <summary>
        /// Ends the timer now for the fertilize cost in credits, which the event carries. Fails,
        /// changing nothing, before the start, after the timer or when the user cannot pay.
        /// </summary>
        public bool FertilizeExpansion()
        {
            if (_userExpansion == null || _userExpansion.IsMature())
            {
                return false;
            }

            int fertilizeCost = FertilizeCost;
            if (!LegacyCurrencyManagerFactory.GetCurrencyManager().CheckIfUserCanAfford(fertilizeCost, CurrencyType.Credits))
            {
                return false;
            }

            var fertilizeEvent = new FertilizeExpansionChangeEventMessage();
            fertilizeEvent.expansionId = ExpansionId;
            fertilizeEvent.proratedFertilizeCost = fertilizeCost;
            ChangeEventController.Instance.AddChangeEvent(fertilizeEvent);
            LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(fertilizeCost, CurrencyType.Credits);
            _userExpansion.matureTime = TimeUtils.Now;
            return true;
        }

        /// <summary>
        /// Called when the sign goes; this model holds no subscriptions, a game's model drops its
        /// own here.
        /// </summary>
        public virtual void CleanUp()
        {
        }
    }
}

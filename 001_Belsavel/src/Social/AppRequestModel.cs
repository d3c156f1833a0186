/*
 * Models how many social requests have been made against their limits, both for the account as a
 * whole and per item id. AppRequestLimit and AppRequestHistory are built from server messages, and
 * AppRequestLimitAndHistory pairs one of each. AppRequestModel keeps one pair for the account plus
 * a map of pairs per item. A request always counts against the account and against the item entry
 * when one exists. The account limit is checked before the item limit.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

namespace Belsavel.Social
{
    public class AppRequestHistory
    {   
        public AppRequestHistory(){}
        
        public AppRequestHistory(AppRequestHistoryMessage message)
        {
            // Only these two values are read from the message; LatestTimestamp cannot change after
            // construction, while NumOfRequests has a public setter that CurrentAmount writes
            // through.
            LatestTimestamp = message.latestTimestamp;
            NumOfRequests   = message.numOfRequests;
        }

        public long LatestTimestamp
        {
            get;
            private set;
        }

        public int NumOfRequests
        {
            get;
            set;
        }
    }

    public class AppRequestLimit
    {
        public AppRequestLimit()
        {
            // The default limit is unlimited, with TimeFrame and Cooldown left at zero.
            MaxLimit = int.MaxValue;
        }

        public AppRequestLimit(AppRequestLimitMessage message)
        {
            // A max limit of 0 in the message is mapped to int.MaxValue, the same unlimited value
            // the default constructor uses.
            MaxLimit    = message.maxLimit == 0 ? int.MaxValue : message.maxLimit;
            TimeFrame   = message.timeFrame;
            Cooldown    = message.cooldown;
        }
        
        public int MaxLimit { get; private set; }
        public int TimeFrame { get; private set; }
        public int Cooldown { get; private set; }
    }

    public class AppRequestLimitAndHistory
    {
        private AppRequestLimit _limits = new AppRequestLimit();
        private AppRequestHistory _history = new AppRequestHistory();

        public AppRequestLimitAndHistory()
        {
            _limits = new AppRequestLimit();
            _history = new AppRequestHistory();
        }

        public AppRequestLimitAndHistory(AppRequestInfoMessage message)
        {
            InitWithMessage(message);
        }

        public int CurrentAmount
        {
            get
            {
                return _history.NumOfRequests;
            }
            set
            {
                // Clamps at the limit: with MaxLimit 5 and a current amount of 4, adding 3 stores
                // 5, so HasReachedLimit turns true.
                value = Mathf.Min(MaxLimit, value);
                _history.NumOfRequests = value;
            }
        }

        public int MaxLimit
        {
            get 
            {
                return _limits.MaxLimit;
            }
        }
        
        public bool HasReachedLimit
        {
            get
            {
                return CurrentAmount >= MaxLimit;
            }
        }

        public int Cooldown
        {
            get
            {
                return _limits.Cooldown;
            }
        }
        
        public void InitWithMessage(AppRequestInfoMessage message)
        {
            // Replaces both the limits and the history with new objects built from the message,
            // discarding the field defaults.
            _limits = new AppRequestLimit(message.limits);
            _history = new AppRequestHistory(message.history);
        }
        
        public override string ToString ()
        {
            return string.Format ("[AppRequestModel: CurrentAmount={0}, MaxLimit={1}, HasReachedLimit={2}, Cooldown={3}]", CurrentAmount, MaxLimit, HasReachedLimit, Cooldown);
        }
    }

    public class AppRequestModel
    {
        private AppRequestLimitAndHistory _accountLimitAndHistory;
        private Dictionary< int, AppRequestLimitAndHistory > _itemLimitAndHistory;
        
        public AppRequestModel()
        {
            _accountLimitAndHistory = new AppRequestLimitAndHistory();
            _itemLimitAndHistory = new Dictionary<int, AppRequestLimitAndHistory>();
        }

        public AppRequestModel(AppRequestInfoGroupMessage message)
        {
            InitWithMessage (message);
        }

        public void InitWithMessage(AppRequestInfoGroupMessage message)
        {
            _accountLimitAndHistory = new AppRequestLimitAndHistory(message.accountInfo);
            _itemLimitAndHistory = new Dictionary<int, AppRequestLimitAndHistory>();
            // A null item map leaves the model with only the account entry, so every item falls
            // back to the untracked defaults below.
            if (message.itemInfoMap.data != null)
            {
                foreach (KeyValuePair<int, AppRequestInfoMessage> pair in message.itemInfoMap.data)
                {
                    _itemLimitAndHistory[pair.Key] = new AppRequestLimitAndHistory(pair.Value);
                }
            }
        }

        public int GetCurrentAmount ()
        {
            return _accountLimitAndHistory.CurrentAmount;
        }

        public int GetCurrentAmount (int itemId)
        {
            // Items without an entry report 0 requests here and an unlimited int.MaxValue in
            // GetMaxLimit.
            if (!_itemLimitAndHistory.ContainsKey(itemId))
            {
                return 0;
            }
            return _itemLimitAndHistory[itemId].CurrentAmount;
        }

        public void AddCurrentAmount (int amount, int itemId)
        {
            // The account count always grows; an item without an entry is not added to the map, so
            // its amount is not tracked.
            _accountLimitAndHistory.CurrentAmount += amount;
            if (_itemLimitAndHistory.ContainsKey(itemId))
            {
                _itemLimitAndHistory[itemId].CurrentAmount += amount;
            }
        }

        public int GetMaxLimit ()
        {
            return _accountLimitAndHistory.MaxLimit;
        }

        public int GetMaxLimit (int itemId)
        {
            if (!_itemLimitAndHistory.ContainsKey(itemId))
            {
                return int.MaxValue;
            }
            return _itemLimitAndHistory[itemId].MaxLimit;
        }

        /// <summary>
        /// Checks the account first: an account at its limit blocks every item, tracked or not, and
        /// an untracked item can only be blocked by the account limit.
        /// </summary>
        public bool HasReachedLimit (int itemId)
        {
            // Check account limit first.
            if (_accountLimitAndHistory.HasReachedLimit)
            {
                return true;
            }
            
            // Check limit on item.
            if (!_itemLimitAndHistory.ContainsKey(itemId))
            {
                return false;
            }
            
            return _itemLimitAndHistory[itemId].HasReachedLimit;
        }

        public override string ToString ()
        {
            StringBuilder sb = new StringBuilder();
            // The account summary is appended without a line break, and each item line follows
            // with one.
            sb.AppendFormat ("Account: {0}", LimitAndHistoryToString (_accountLimitAndHistory));
            foreach(KeyValuePair< int, AppRequestLimitAndHistory> pair in _itemLimitAndHistory)
            {
                int itemId = pair.Key;
                string str = string.Format ("Item {0}: {1}", itemId, LimitAndHistoryToString( pair.Value ));
                sb.AppendLine(str);
            }
            return sb.ToString();
        }
            
        
        private string LimitAndHistoryToString (AppRequestLimitAndHistory limitAndHistory)
        {
            return string.Format ("[AppRequestLimitAndHistory: CurrentAmount={0}, MaxLimit={1}, HasReachedLimit={2}, Cooldown={3}]", limitAndHistory.CurrentAmount, limitAndHistory.MaxLimit, limitAndHistory.HasReachedLimit, limitAndHistory.Cooldown);
        }
    }
}

/*
 * For testing users, queues a change event with the user's currency amounts and the legacy CASH
 * and COIN amounts each time ChangeEventController is about to send change events on its timer.
 * Start subscribes to that event and OnDestroy unsubscribes.
 */
using System.Collections.Generic;

using Belsavel.Core.ChangeEvents;
using Belsavel.Core.API;
using Belsavel.Core.GameContext;
using Belsavel.Currency;

using UnityEngine;

namespace Belsavel.Core
{
    public class SendClientCurrencyState : MonoBehaviour
    {
        private List<GameCurrencyAmountMessage> _cachedCurrencyList = new List<GameCurrencyAmountMessage>();
        private Dictionary<int, int> _cachedLegacyCurrencyMap = new Dictionary<int, int>();
        
        private void Start()
        {
            // Destroy is deferred to the end of the frame, so the subscription below still runs,
            // and OnDestroy then removes it.
            if(GameContextModel<IUserInfoMessage, UserInfo>.Instance.IsTestingUser == false)
                Destroy(this);

            ChangeEventController.OnWillSendChangeEventsOnTimerInterval += HandleOnWillSendChangeEvents;
        }

        private void OnDestroy()
        {
            ChangeEventController.OnWillSendChangeEventsOnTimerInterval -= HandleOnWillSendChangeEvents;
        }

        private void HandleOnWillSendChangeEvents()
        {
            // Skips this interval's snapshot while a blocking API call is running; the next
            // interval tries again.
            if (StormAPI.Instance.isBlockingCallInProgress)
                return;

            var currencyManager = CurrencyManagerFactory.GetCurrencyManager();
            // Both containers are fields reused by every call. Each is cleared before refilling,
            // and the same instances are passed to each new message.
            _cachedCurrencyList.Clear();
            
            foreach (var currencyAmount in currencyManager.GetUserCurrencyList())
            {
                _cachedCurrencyList.Add(new GameCurrencyAmountMessage(currencyAmount.CurrencyId, currencyAmount.Amount));
            }

            var legacyCurrencyManager = LegacyCurrencyManagerFactory.GetCurrencyManager();
            // Clearing before Add keeps the two fixed keys from colliding, since Add throws on a
            // duplicate key.
            _cachedLegacyCurrencyMap.Clear();

            _cachedLegacyCurrencyMap.Add((int)CurrencyType.CASH, legacyCurrencyManager.CurrencyAmount(CurrencyType.CASH));
            _cachedLegacyCurrencyMap.Add((int)CurrencyType.COIN, legacyCurrencyManager.CurrencyAmount(CurrencyType.COIN));

            var clientCurrencyStateMessage = new SendClientCurrencyStateChangeEventMessage(_cachedCurrencyList, _cachedLegacyCurrencyMap);
            ChangeEventController.Instance.AddChangeEvent(clientCurrencyStateMessage);
        }
    }
}

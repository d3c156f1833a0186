/*
 * Computes a coin package's coin reward from its price, a redemption basis that depends on the
 * user's level, and the package message's multiplier. The basis comes from the coin redemption
 * schedule and the current user level, both read from game context models each time RewardAmount
 * is read.
 */
using System.Collections.Generic;
using Belsavel.CurrencyShop;
using Belsavel.Items;
using Belsavel.Currency;
using Belsavel.Shop;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using UnityEngine;

namespace Belsavel.Game
{
    public class AppCoinPackage : CoinPackage
    {
        public AppCoinPackage(ICoinPackageMessage coinPackageMessage) : base(coinPackageMessage)
        {
        }
        
        public override int RewardAmount
        {
            get
            {
                // Example: Price 5, basis 100 and Multiplier 2 give 1000. The int cast drops any
                // fraction, and a basis of 0 makes the reward 0.
                return (int)(Price * GetCoinRedemptionBasis() * AppMessage.Multiplier);
            }
        }
        
        /// <summary>
        /// Each schedule entry maps a minimum user level to a basis, and the largest basis among
        /// the entries the level reaches wins. Level 15 with {1:100, 10:150, 20:120} gives 150, and
        /// no qualifying entry gives 0. Because Max is used, the dictionary order does not matter.
        /// </summary>
        int GetCoinRedemptionBasis()
        {
            int basis = 0;

            // Through rules based on user level
            Dictionary<int, int> schedule = GameContextModel<Core.Protobuf.IntToIntDictionaryMessage, CoinRedemptionSchedule>.Instance.Schedule;
            foreach (KeyValuePair<int, int> rule in schedule)
            {
                if (GameContextModel<IUserInfoMessage, UserInfo>.Instance.Level >= rule.Key)
                {
                    basis = Mathf.Max(basis, rule.Value);
                }
            }
            return basis;
        }

        /// <summary>
        /// Casts the base class's message, so an AppCoinPackage built with another message type
        /// throws InvalidCastException here.
        /// </summary>
        AppCoinPackageMessage AppMessage
        {
            get
            {
                return (AppCoinPackageMessage)_coinPackageMessage;
            }
        }
    }
}

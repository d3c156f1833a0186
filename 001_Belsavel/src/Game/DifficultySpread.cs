/*
 * Keeps a two-level count of orders, keyed first by industry subcategory and then by difficulty,
 * and creates entries on the first add. Reads return 0 for any missing industry or difficulty.
 * Removal adds the negated amount, so adding and removing share the clamp that stops a count from
 * going below zero.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Game;

namespace Belsavel.Game
{
    public class DifficultySpread
    {
        public DifficultySpread() {}

        public int GetNumberOfOrdersForIndustryAndDifficulty(int industrySubCategory, int difficulty)
        {
            DifficultySpreadByDifficulty difficulty_spread;
            if (_difficultySpreadAcrossIndustries.TryGetValue(industrySubCategory, out difficulty_spread))
            {
                int number_of_orders;
                if (difficulty_spread.numberOfOrdersByDifficulty.TryGetValue(difficulty, out number_of_orders))
                {
                    return number_of_orders;
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
        }

        public void AddOrdersForIndustryAndDifficulty(int industrySubCategory, int difficulty, int numberOfOrders = 1)
        {
            // Init the industry level spread if it doesn't exist
            if (!_difficultySpreadAcrossIndustries.ContainsKey(industrySubCategory))
            {
                _difficultySpreadAcrossIndustries.Add(industrySubCategory , new DifficultySpreadByDifficulty());
            }
            
            // A new difficulty entry starts at numberOfOrders. That value is negative when called
            // through removal, and the check below then clamps it.
            if (!_difficultySpreadAcrossIndustries[industrySubCategory].numberOfOrdersByDifficulty.ContainsKey(difficulty))
            {
                _difficultySpreadAcrossIndustries[industrySubCategory].numberOfOrdersByDifficulty[difficulty] = numberOfOrders;
            }
            else
            {
                _difficultySpreadAcrossIndustries[industrySubCategory].numberOfOrdersByDifficulty[difficulty] += numberOfOrders;
            }
            
            // Example: a count of 2 with 5 removed becomes -3, is reset to 0 and logs an error.
            // The excess removal is not remembered, so a later add starts from 0.
            if (_difficultySpreadAcrossIndustries[industrySubCategory].numberOfOrdersByDifficulty[difficulty] < 0)
            {
                _difficultySpreadAcrossIndustries[industrySubCategory].numberOfOrdersByDifficulty[difficulty] = 0;
                UnityEngine.Debug.LogError("Number of orders at industry: " + industrySubCategory + ", and difficulty: " + difficulty + " can't be negative");
            }
            
        }

        public void RemoveOrdersForIndustryAndDifficulty(int industrySubCategory, int difficulty, int numberOfOrders = 1)
        {
            AddOrdersForIndustryAndDifficulty(industrySubCategory, difficulty, -numberOfOrders);
        }

        /// <summary>
        /// The outer key is the industry subcategory. Industries are never removed once added, even
        /// after all their counts reach zero.
        /// </summary>
        private Dictionary<int, DifficultySpreadByDifficulty> _difficultySpreadAcrossIndustries = new Dictionary<int, DifficultySpreadByDifficulty>();

        public class DifficultySpreadByDifficulty
        {
            public Dictionary<int, int> numberOfOrdersByDifficulty = new Dictionary<int, int>();
        }
    }
}

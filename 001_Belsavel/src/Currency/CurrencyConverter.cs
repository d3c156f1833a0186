using System;
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;
using Data = Belsavel.Core.AppConstants;


namespace Belsavel.Currency
{
    /// <summary>
    /// Turns a base fertilize cost into a cost for the time still left. It works linearly, or, when
    /// a shared constant is set, by interpolating a configured table of time and cost points. The
    /// factory hands out one shared converter, creating the default lazily, and lets callers swap
    /// in another.
    /// </summary>
    public class CurrencyConverter : ICurrencyConverter
    {
        public int ProratedFertilizeCost(int maturity, int baseFertilizeCost, int secondsToMaturity, int timeInterval = 1)
        {
            // This check runs before the curve check, so zero or negative maturity gives 0 in both
            // modes.
            if (maturity <= 0)
            {
                return 0;
            }
            if (GameContextModel<Data.ISharedConstants, Data.SharedConstants>.Instance.UseCurvedProratedFertilizeCost)
            {
                return CurvedProratedFertilizeCost(secondsToMaturity);
            }

            if (timeInterval <= 0)
            {
                timeInterval = 1;
            }

            // Example: maturity 100, base 50, 30 seconds left, interval 1 gives 100 intervals at
            // 0.5 each, so 15. With interval 7, 15 intervals at 3.33 each times 4.29 gives 14.29,
            // which is rounded up to 15.
            float intervalCount = Mathf.Ceil((float)maturity / (float)timeInterval);
            float fertilizeCostPerinterval = (float)baseFertilizeCost / intervalCount;
            float scaledCost = fertilizeCostPerinterval * ((float)secondsToMaturity / (float)timeInterval);

            // Rounded up, and negative remaining time clamps to 0.
            return Mathf.Max(0, (int)Mathf.Ceil(scaledCost));
        }

        private int CurvedProratedFertilizeCost(int timeRemaining)
        {
            int previousTime = 0;
            int nextTime = int.MaxValue;
            int previousCost = 0;
            int nextCost = 0;
            double calculatedCost = -1;

            if (GameContextModel<Data.ISharedConstants, Data.SharedConstants>.Instance.ProratedFertilizeCostParameters == null ||
                GameContextModel<Data.ISharedConstants, Data.SharedConstants>.Instance.ProratedFertilizeCostParameters.Count == 0)
            {
                return 0;
            }

            // Entries are read in enumeration order, and the first entry whose time is at or above
            // the remaining time decides the cost. Example: points 60 to 10 and 300 to 50 with 120
            // left gives slope 40/240, so 10 + 60/6 = 20.
            foreach (KeyValuePair<int, int> pair in GameContextModel<Data.ISharedConstants, Data.SharedConstants>.Instance.ProratedFertilizeCostParameters)
            {
                previousTime = nextTime;
                previousCost = nextCost;

                nextTime = pair.Key;
                nextCost = pair.Value;

                // -1 marks "not yet found"; once set, later entries only shift the previous and
                // next values.
                if (calculatedCost == -1)
                {
                    if (timeRemaining == nextTime)
                    {
                        calculatedCost = nextCost;
                    }
                    else if (timeRemaining < nextTime)
                    {
                        if (nextTime == previousTime)
                        {
                            calculatedCost = nextCost;
                        }
                        else
                        {
                            double slope = (double)(nextCost - previousCost) / (double)(nextTime - previousTime);
                            calculatedCost = previousCost + (slope * (timeRemaining - previousTime));
                        }
                    }
                }
            }

            // A remaining time beyond every entry uses the last entry's cost.
            if (calculatedCost == -1)
            {
                calculatedCost = nextCost;
            }

            // Rounded down and clamped at 0.
            return Math.Max(0, (int)Math.Floor(calculatedCost));
        }
    }

    public static class CurrencyConverterFactory
    {
        private static ICurrencyConverter _converterInstance = null;
        /// <summary>
        /// The default is kept apart from the active converter so it can still be returned after a
        /// replacement.
        /// </summary>
        private static ICurrencyConverter _defaultConverter = null;

        public static ICurrencyConverter GetFactory()
        {
            if (_converterInstance == null)
            {
                _converterInstance = GetDefaultConverter();
            }

            return _converterInstance;
        }

        public static ICurrencyConverter GetDefaultConverter()
        {
            if (_defaultConverter == null)
            {
                _defaultConverter = new CurrencyConverter();
            }

            return _defaultConverter;
        }

        public static void SetCurrencyConverter(ICurrencyConverter converter)
        {
            // Passing null makes the next GetFactory call fall back to the default converter.
            _converterInstance = converter;
        }
    }
}

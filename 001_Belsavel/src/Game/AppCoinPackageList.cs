/*
 * Typed list of app coin package messages; the explicit non-generic enumerator forwards to the
 * public GetEnumerator.
 */
using System.Collections;
using System.Collections.Generic;
using Belsavel.CurrencyShop;

namespace Belsavel.Game
{
    public class AppCoinPackageList : CoinPackageList<AppCoinPackageMessage, AppCoinPackageList>, IEnumerable
    {
        IEnumerator IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
    }
}

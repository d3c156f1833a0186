using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.CurrencyShop
{
    /// <summary>
    /// The "CoinPackages" model: the coin package messages keyed by id, read as TCoinPackage. An
    /// entry of another type is left out; with no data there are no packages.
    /// </summary>
    public abstract class CoinPackageList<TCoinPackage, TSelf> : GameContextModel<CoinPackageDictionaryMessage, TSelf>, IEnumerable<TCoinPackage>
        where TCoinPackage : class, ICoinPackageMessage
        where TSelf : MonoBehaviour
    {
        public IEnumerable<TCoinPackage> CoinPackages
        {
            get
            {
                if (Data == null)
                {
                    return Enumerable.Empty<TCoinPackage>();
                }
                return Data.data.Values.OfType<TCoinPackage>();
            }
        }

        public IEnumerator<TCoinPackage> GetEnumerator()
        {
            return CoinPackages.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}

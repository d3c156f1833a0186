/*
 * Bundles a package count, a name and a controller reference.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public struct RawGoodsViewConfig
    {
        public int PackagesCount;
        public string Name;
        public RawGoodsViewController Controller;
    }
}

/*
 * Plain data passed to a craft doober view: an image URL and its delegate.
 */
using Belsavel.UI;
using UnityEngine;
using U = UnityEngine;

namespace Belsavel.Game
{
    public class CraftDooberViewConfig {
        public string imageUrl;
        public ICraftDooberViewDelegate viewDelegate;
    }
}

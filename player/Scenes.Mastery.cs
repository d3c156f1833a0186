using UnityEngine;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// A mastered business's part: its dialog (no art).
    /// </summary>
    public static partial class Scenes
    {
        static partial void RegisterMastery()
        {
            Prefab("MasteredBusinessDialog", MasteredBusinessDialog);
        }

        /// <summary>
        /// A mastered business tapped: its name, daily revenue and header over it, until the business is let go.
        /// </summary>
        static GameObject MasteredBusinessDialog()
        {
            return View<MasteredBusinessView>("MasteredBusinessDialog", typeof(ReusableView)).gameObject;
        }
    }
}

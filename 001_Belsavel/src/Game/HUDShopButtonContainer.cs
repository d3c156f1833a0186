/*
 * Relays two animator-driven flags to listeners. After the animation system applies its
 * properties, each event is raised with the current flag value.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public class HUDShopButtonContainer : MonoBehaviour
    {
        [SerializeField]
        bool _hidden;

        [SerializeField]
        bool _showTopButtons;

        /// <summary>
        /// Starting with empty handlers lets these events be raised when nothing has subscribed.
        /// </summary>
        public event System.Action<bool> HUDStackStateWillHideShop = (bool hidden) => {};
        public event System.Action<bool> HUDStackStateWillShowTopButtons = (bool showTopButtons) => {};

        void OnDidApplyAnimationProperties()
        {
            HUDStackStateWillHideShop(_hidden);
            HUDStackStateWillShowTopButtons(_showTopButtons);
        }
    }
}

/*
 * Writes the current user's Id into the attached Text every frame, so the label follows any change
 * to the user info.
 */
using Belsavel.Core.GameContext;

using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Core
{
    [RequireComponent(typeof(Text))]
    public class DebugUserInfoLabel : MonoBehaviour
    {
        public enum UserInfoProperty
        {
            UserId
        }

        public UserInfoProperty displayedProperty;

        private Text _label;

        private void Awake()
        {
            _label = gameObject.GetRequiredComponent<Text>();
        }

        private void Update()
        {
            _label.text = GameContextModel<IUserInfoMessage, UserInfo>.Instance.Id.ToString();
        }
    }
}

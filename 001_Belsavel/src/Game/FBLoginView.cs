using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    /// <summary>
    /// Dialog that invites the player to connect a social account, showing the first-login
    /// reward when there is one.
    /// </summary>
    public class FBLoginView : MonoBehaviour, IConfigurable<FBLoginViewConfig>
    {
        [SerializeField] private FontController _rewardText;
        [SerializeField] private GameObject _rewardView;

        private FBLoginViewController _controller;

        public void Configure(FBLoginViewConfig config)
        {
            _controller = config.controller;

            // "n0" gives group separators and no decimals, so 12500 is shown as "12,500".
            _rewardText.text = config.rewardAmount.ToString("n0");
            _rewardView.SetActive(config.showRewards);
        }

        public void OnLoginPressed()
        {
            _controller.FBLogin();
        }

        public void OnClosePressed()
        {
            _controller.CloseDialog();
        }
    }
}

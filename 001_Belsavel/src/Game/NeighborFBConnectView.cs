/*
 * A collection cell that invites the player to connect to Facebook. It shows the connect reward
 * when configured to, and passes taps to NeighborViewController.FBConnectTapped.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class NeighborFBConnectViewConfig
    {
        public NeighborViewController controller;
        public int connectReward;
        public bool showReward;
    }

    public class NeighborFBConnectView : MonoBehaviour, IConfigurable<NeighborFBConnectViewConfig>, ICollectionViewElement
    {
        [SerializeField] private FontController _rewardText;
        [SerializeField] private GameObject _rewardView;

        private NeighborViewController _controller;
        private NeighborFBConnectViewConfig _config;
       
        public int Index { get; set; }
        
        /// <summary>
        /// The config is drawn only here, once. A Configure call made after Start stores the new
        /// values without redrawing them.
        /// </summary>
        private void Start()
        {
            if (_config != null)
            {
                // "n0" formats with group separators and no decimals, e.g. 1500 → "1,500" under an
                // English culture.
                _rewardText.text = _config.connectReward.ToString("n0");
                _rewardView.SetActive(_config.showReward);
            }
        }

        public void Configure(NeighborFBConnectViewConfig config)
        {
            _controller = config.controller;
            _config = config;
        }

        public void CleanUp()
        {
        }

        public void OnItemTapped()
        {
            _controller.FBConnectTapped();
        }
    }
}

/*
 * Drives the reward dialog between two states: the collect container and the post-collect
 * container. GetRewardContainer and GetRandomColor serve the balloon cells the delegate presents,
 * and ShowPostCollectState switches to the ticket total. Configure always returns the dialog to
 * the collect state, and the buttons forward to the delegate.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    /// <summary>
    /// Reward dialog of a finished timed order set: balloons to pop, one per reward container;
    /// when all are collected it shows the tickets earned and the way to the landmarks.
    /// </summary>
    public class TimedOrderSetRewardView : MonoBehaviour, IConfigurable<ITimedOrderSetRewardViewDelegate>
    {
        [SerializeField] private GameObject[] _rewardContainers;
        /// <summary>
        /// Random.Range with int bounds never returns the upper bound, so with three colors the
        /// index is 0, 1 or 2. The array needs at least one entry.
        /// </summary>
        [SerializeField] private Color[] _balloonColors;
        [SerializeField] private GameObject _collectContainer;
        [SerializeField] private GameObject _postCollectContainer;
        [SerializeField] private FontController _ticketsEarnedLabel;

        private ITimedOrderSetRewardViewDelegate _delegate;

        public void Configure(ITimedOrderSetRewardViewDelegate viewDelegate)
        {
            _delegate = viewDelegate;

            // Both containers are set explicitly, so a reused dialog starts in the collect state
            // before its cells are presented.
            _collectContainer.SetActive(true);
            _postCollectContainer.SetActive(false);
            _delegate.PresentRewardCells();
        }

        public GameObject GetRewardContainer(int index)
        {
            return _rewardContainers[index];
        }

        public Color GetRandomColor()
        {
            return _balloonColors[Random.Range(0, _balloonColors.Length)];
        }

        public void ShowPostCollectState()
        {
            _ticketsEarnedLabel.text = _delegate.TicketsEarned().ToString("n0");
            _collectContainer.SetActive(false);
            _postCollectContainer.SetActive(true);
        }

        public void OnClosePressed()
        {
            _delegate.OnClosePressed();
        }

        public void OnGoToLandmarksPressed()
        {
            _delegate.GoToLandmarks();
        }
    }
}

/*
 * Shows the refresh gem cost, read once from the controller in Configure, so a later price change
 * does not update the label. Confirm and Cancel reach the controller only through its delegate
 * interface.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class TimedOrderSetRefreshConfirmView : MonoBehaviour, IConfigurable<TimedOrderSetRefreshConfirmViewController>
    {
        [SerializeField] private FontController _costLabel;

        private ITimedOrderSetRefreshConfirmViewDelegate _delegate;

        public void Configure(TimedOrderSetRefreshConfirmViewController controller)
        {
            _delegate = controller;
            _costLabel.text = controller.RefreshFavorCost.ToString();
        }

        public void OnConfirmPressed()
        {
            _delegate.ConfirmRefresh();
        }

        public void OnCancelPressed()
        {
            _delegate.Dismiss();
        }
    }
}

using UnityEngine;
using Belsavel.Core;
using Belsavel.DisplayNotice;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;

namespace Belsavel.DailyBonus
{
    /// <summary>
    /// The daily bonus notice: the bonus of each day of the streak, today's highlighted. The app's
    /// daily bonus handler holds the bonus back from the displayed cash while the notice waits and
    /// plays its collection, which closes the dialog.
    /// </summary>
    public class DailyBonusNoticeViewController : INoticeViewController, IViewEventSubscriber, IViewDismissSubscriber
    {
        private DailyBonusNoticeMessage _notice;
        private DailyBonusNoticeView _view;

        public void SetNoticeMessage(INoticeMessage inputMessage)
        {
            _notice = inputMessage as DailyBonusNoticeMessage;

            IDailyBonusHandler handler = DailyBonusHandlerFactory.GetDailyBonusHandler();
            if (handler != null)
            {
                handler.OnDailyBonusNoticeSet(_notice);
            }
        }

        public void Present(ViewPresentation type)
        {
            ViewPresentationManager.Instance.Push(ShowView, type);
        }

        private void ShowView()
        {
            MainCanvasSnapshotter.PauseAndDisplay();

            ViewManagerRegistry.MainViewManager.Create<Dialog>("DailyBonusNoticeDialog", delegate(Dialog dialog) {
                _view = dialog.GetComponent<DailyBonusNoticeView>();
                _view.Configure(new DailyBonusNoticeViewConfig
                {
                    controller = this,
                    message = _notice,
                    handler = DailyBonusHandlerFactory.GetDailyBonusHandler()
                });

                dialog.SubscribeToViewEvents(this);
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                dialog.Show();
            });
        }

        public int GetBonusAmount()
        {
            return _notice.bonusAmount;
        }

        public DailyBonusNoticeView GetView()
        {
            return _view;
        }

        /// <summary>
        /// Without a handler nothing is played, and the dialog closes at once.
        /// </summary>
        public void Collect()
        {
            IDailyBonusHandler handler = DailyBonusHandlerFactory.GetDailyBonusHandler();
            if (handler != null)
            {
                handler.OnDailyBonusCollected(this);
            }
            else
            {
                DismissDialog();
            }
        }

        public void DismissDialog()
        {
            if (_view != null)
            {
                _view.GetComponent<Dialog>().Hide();
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            ViewPresentationManager.Instance.Remove(ShowView);

            _view = null;
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
    }
}

/*
 * Presents short slider messages on a view that is reused across messages. Present queues
 * ShowView. ShowView then reuses or creates the slider, configures it with this controller's text
 * and image, keeps it on top and subscribes for dismissal. OnViewDismiss removes the queue entry
 * and releases the view, after which CloseSlider does nothing.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.UI
{
    public class MessageSliderViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private ReusableView _reusableSliderView;
        private string _messageText;
        private string _imagePath;

        public MessageSliderViewController(string message, string image)
        {
            _messageText = message;
            _imagePath = image;
        }

        public string MessageText { get { return _messageText; } }
        public string ImagePath { get { return _imagePath; } }

        public static void Present(MessageSliderViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            // The same slider object may serve many controllers. Each one keeps the reference only
            // between this callback and its own dismissal.
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("MessageSlider", (reusableView) =>
            {
                _reusableSliderView = reusableView;
                reusableView.GetComponent<MessageSliderView>().Configure(this);
                _reusableSliderView.GetOrAddComponent<TopMostView>();
                _reusableSliderView.SubscribeToViewEvents(this);
                _reusableSliderView.Show();
            });
        }

        public void OnViewDismiss(GameObject view)
        {
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            _reusableSliderView.UnsubscribeToViewEvents(this);
            // Releasing the view here makes later CloseSlider calls do nothing, for example when
            // the view's delay timer and the close button both fire.
            _reusableSliderView = null;
        }

        public void CloseSlider()
        {
            // Casting to UnityEngine.Object uses Unity's equality, which also treats a destroyed
            // view as null, so Hide is not called on a destroyed object.
            if ((UnityEngine.Object)_reusableSliderView != (UnityEngine.Object)null)
            {
                _reusableSliderView.Hide();
            }
        }
    }
}

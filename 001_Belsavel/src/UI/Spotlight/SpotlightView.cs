/*
 * Presents a view that shows the spotlight texture. SpotlightViewController keeps the texture from
 * Configure and pushes an immediate PresentViewRequest in Present. When the request runs ShowView,
 * the controller reuses or creates the view on the main view manager, refreshes the spotlight
 * texture, passes the texture to SpotlightView, subscribes to the view's events and shows it.
 * IsViewShown turns true when showing ends and false on dismiss, where the request is removed and
 * the subscription dropped.
 */
using Belsavel.Core;
using Belsavel.Spotlight;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.UI.Spotlight
{
    /// <summary>
    /// Displays the spotlight texture in a raw image.
    /// </summary>
    public class SpotlightView : MonoBehaviour, IConfigurable<Texture>
    {
        [SerializeField] private RawImage _rawImage;

        public void Configure(Texture data)
        {
            _rawImage.texture = data;
        }
    }

    public class SpotlightViewController : IConfigurable<Texture>, ISpotlightViewController, IViewEventSubscriber, IViewShowEndSubscriber, IViewDismissSubscriber
    {
        private ReusableView _view;
        private PresentViewRequest _viewPresentationRequest;
        private Texture _spotlightTexture;

        public void Configure(Texture spotlightTexture)
        {
            _spotlightTexture = spotlightTexture;
        }

        public bool IsViewShown { get; private set; }
        
        public void Present()
        {
            _viewPresentationRequest = new PresentViewRequest(ShowView, ViewPresentation.Immediate);
            _viewPresentationRequest.Push();
        }

        private void ShowView()
        {
            // Cleared while a view may still be loading; only OnViewShowEnd sets it to true.
            IsViewShown = false;
            _viewPresentationRequest.ViewLoadRequest = ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>(
                "SpotlightView", (view) => {
                    _view = view;
                    var spotlightView = view.GetComponent<SpotlightView>();
                    // So that it captures on render
                    SpotlightManagerFactory.GetManager().UpdateSpotlightTexture();
                    spotlightView.Configure(_spotlightTexture);

                    view.SubscribeToViewEvents(this);

                    view.Show();
                });
        }

        public void Dismiss()
        {
            // Cancelling covers a request still waiting to show; the request object stays until
            // OnViewDismiss removes it.
            if (_viewPresentationRequest != null)
            {
                _viewPresentationRequest.Cancel();
            }

            // Unity's object truth test, false for a null or destroyed view.
            if (_view)
            {
                _view.Hide();
            }
        }

        public void OnViewShowEnd(GameObject view)
        {
            IsViewShown = true;
        }

        public void OnViewDismiss( GameObject view ) {
            IsViewShown = false;
            if ( _viewPresentationRequest != null ) {
                _viewPresentationRequest.Remove();
            }

            if ( _view != null ) {
                _view.UnsubscribeToViewEvents( this );
                _view = null;
            }
        }
    }
}

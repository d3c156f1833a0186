/*
 * View for the announcement dialog: it pulls its text and background URL from a data source and
 * forwards the main button to a delegate.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.DisplayNotice.UI
{
    public class AnnouncementNoticeViewConfig
    {
        public IAnnouncementNoticeDataSource viewDataSource;
        public IAnnouncementNoticeDelegate viewDelegate;
    }

    public class AnnouncementNoticeView : MonoBehaviour, IConfigurable<AnnouncementNoticeViewConfig>
    {
        [SerializeField] private FontController _bodyLabel = null;

        [SerializeField] private Image _backgroundImage = null;

        private IAnnouncementNoticeDelegate _viewDelegate;

        /// <summary>
        /// Each serialized field is optional and skipped when missing; the delegate is stored for
        /// OnMainActionPressed.
        /// </summary>
        public void Configure(AnnouncementNoticeViewConfig data)
        {
            _viewDelegate = data.viewDelegate;
            IAnnouncementNoticeDataSource viewDataSource = data.viewDataSource;
            if(_bodyLabel != null)
            {
                _bodyLabel.SetTextIfStringNotNull(viewDataSource.Text);
            }
            if (_backgroundImage != null)
            {
                _backgroundImage.AsyncLoadSpriteFromURL(viewDataSource.BackgroundImageUrl);
            }
        }

        /// <summary>
        /// Wired to the main button; Configure must run first so that the delegate is set.
        /// </summary>
        public void OnMainActionPressed()
        {
            _viewDelegate.OnMainActionPressed();
        }
    }
}

/*
 * Shows a craft item in Unity: Configure loads its sprite asynchronously from a URL and stores a
 * delegate, which is then told about tap ends and about the object's destruction. The highlight
 * image and collect particle are optional serialized references, and calls that need them do
 * nothing when they are unassigned.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{
    public class CraftDooberView : MonoBehaviour, IConfigurable<CraftDooberViewConfig>
    {
        [SerializeField]
        private GameObject _collectParticle = null;

        [SerializeField]
        private SpriteRenderer _highlightImage = null;

        [SerializeField]
        private SpriteRenderer _craftImage = null;
        /// <summary>
        /// Stays null until Configure runs, so a tap or destruction before configuration notifies
        /// nobody.
        /// </summary>
        private ICraftDooberViewDelegate _delegate;

        public SpriteRenderer CraftImage { get { return _craftImage; } }

        private void OnDestroy()
        {
            if (_delegate != null)
            {
                _delegate.OnViewDismiss();
            }
        }

        public void Configure(CraftDooberViewConfig config)
        {
            _craftImage.AsyncLoadSprite(config.imageUrl, null, true, true);
            _delegate = config.viewDelegate;
        }

        public void SetVisible(bool visible)
        {
            this.gameObject.SetActive(visible);
        }

        public void SetHighlighted(bool highlighted)
        {
            if (_highlightImage != null)
            {
                _highlightImage.enabled = highlighted;
            }
        }

        public void PlayCollectionParticle()
        {
            if (_collectParticle != null)
            {
                // The spawned copy gets no parent, so it keeps playing at this spot even if this
                // view is destroyed.
                Instantiate(_collectParticle, transform.position, transform.rotation);
            }
        }

        private void OnObjectTapEnded(InputHandling.TappableObject tappableObject) {
            if (_delegate != null)
            {
                _delegate.DooberTapped();
            }
        }
    }
}

/*
 * Animates one reward cell from the opened box into its slot in a reward row. Configure fills the
 * image and quantity and starts a translation tween from the box to the cell's laid-out position.
 * The starburst and quantity appear only when the tween completes. Hide blanks the cell once its
 * flying object takes over, and IsHidden lets the controller act on that only once.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class MysteryBoxRewardCellView : MonoBehaviour, IConfigurable<IMysteryBoxRewardDelegate>
    {
        [SerializeField]
        private GameObject starburstGameObj;
        [SerializeField]
        private Image image;
        [SerializeField]
        private FontController quantityLabel;
        [SerializeField]
        private TweenBase translationTweenStart;
        [SerializeField]
        TweenController tweenController;

        private IMysteryBoxRewardDelegate _data;
        private bool _isViewHidden;

        /// <summary>
        /// A square size taken from the image height.
        /// </summary>
        public Vector2 Size
        {
            get
            {
                float length = image.rectTransform.rect.height;
                return new Vector2(length, length);
            }
        }

        public bool IsHidden
        {
            get
            {
                return _isViewHidden;
            }
        }

        public void Hide()
        {
            starburstGameObj.SetActive(false);
            image.gameObject.SetActive(false);
            quantityLabel.gameObject.SetActive(false);
            _isViewHidden = true;
        }

        private void Show()
		{
            starburstGameObj.SetActive(true);
            image.gameObject.SetActive(true);
            quantityLabel.gameObject.SetActive(true);
            _isViewHidden = false;
		}
			
        public void Configure(IMysteryBoxRewardDelegate data)
        {
            _data = data;
            Show();
            image.AsyncLoadSprite(_data.ImageUrl);
            quantityLabel.text = string.Format("x{0}", _data.Quantity);
            // The starburst and label turned on by Show are switched off again, so only the image
            // is visible during the flight.
            starburstGameObj.SetActive(false);
            quantityLabel.gameObject.SetActive(false);


            var translation = translationTweenStart as ITargetable<Vector3>;
            if (translation != null)
            {
                // The loot drop start is a world position, converted into the space of the image's parent
                // so the tween begins at the box.
                var localPos = image.gameObject.transform.parent.InverseTransformPoint(_data.LootDropStartPos);
                translation.Source = localPos;
            }

            var targetable = translationTweenStart as ITargetable<Vector3>;
            if (targetable != null)
            {
                // The target is the image's current local position, so the cell ends where the row
                // layout placed it.
                targetable.Target = image.gameObject.transform.localPosition;
            }

            tweenController.PlayOneShot(()=>
            {
                OnAnimationComplete();
            });
        }

        private void OnAnimationComplete()
        {
            starburstGameObj.SetActive(true);
            quantityLabel.gameObject.SetActive(true);
        }

        /// <summary>
        /// Tapping collects this cell's reward through its controller.
        /// </summary>
        public void OnTapped()
        {
            _data.OnTapped();
        }
    }
}

/*
 * Shows one shop subcategory as a toggle with an icon and an optional badge. Configure must run
 * first: it stores the controller, reads the category image name, derives its selected variant and
 * refreshes the badge. Assigning Selected syncs the toggle and loads the matching sprite. Toggle
 * changes that come from a touch go to the selection callback and then to the controller.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class ShopSubcategoryItemView : MonoBehaviour , IConfigurable<ShopSubcategoryItemViewConfig>, ICollectionViewElement, ISelectableElement
    {
        [SerializeField]
        private Image           _categoryIcon;

        [SerializeField]
        private Toggle          _toggle;

        [SerializeField]
        private Image           _badgeIcon;

        [SerializeField]
        private FontController  _badgeLabel;

        private ShopSubcategoryItemViewController  _controller;

        private string  _selectedCategoryImage;

        private string  _categoryImage;

        private bool    _selected;

        public int Index { get; set; }

        /// <summary>
        /// Setting this is the only place the icon sprite is loaded. Configure only records the two
        /// image names, so the icon stays as it was until Selected is assigned.
        /// </summary>
        public bool Selected
        {
            get
            {
                return _selected;
            }

            set
            {
                _selected = value;
                _toggle.SetIsOn(_selected);
                UpdateImages();
            }
        }

        public ElementSelectionCallback OnElementSelected { get; set; }

        public void Configure(ShopSubcategoryItemViewConfig config)
        {
            _controller = config.controller;

            var categoryMessage = config.categoryMessage;

            _categoryImage          = categoryMessage.BaseCategorySlot.image;
            _selectedCategoryImage  = GetSelectedCategoryImageName(_categoryImage);

            RefreshBadge();
        }

        private void UpdateImages()
        {
            if (_selected)
            {
                _categoryIcon.AsyncLoadSprite(_selectedCategoryImage);
            }
            else
            {
                _categoryIcon.AsyncLoadSprite(_categoryImage);
            }
        }

        public void RefreshBadge()
        {
            // A null or empty badge text hides the badge icon and leaves the label's previous text
            // in place.
            var badgeText   = _controller.GetBadgeText();
            bool isVisible  = !string.IsNullOrEmpty(badgeText);

            if (isVisible)
            {
                _badgeIcon.gameObject.SetActive(true);
                _badgeLabel.text = badgeText;
            }
            else
            {
                _badgeIcon.gameObject.SetActive(false);
            }
        }

        private string GetSelectedCategoryImageName(string imageName)
        {
            // Splits on every dot but keeps only the first two parts, so "shop.png" becomes
            // "shop_selected.png" and "a.b.png" becomes "a_selected.b". A name with no dot makes
            // words[1] throw.
            var words = imageName.Split('.');
            return words[0] + "_selected." + words[1];
        }

        public void Cleanup()
        {

        }

        public void OnCategoryChanged(bool enabled)
        {
            // Changes that WasTouched does not report are ignored; otherwise the selection
            // callback hears first, then the controller.
            if (!_toggle.WasTouched())
                return;

            if (OnElementSelected != null)
            {
                OnElementSelected(this, enabled);
            }

            _controller.OnItemPressed();
        }
    }
}

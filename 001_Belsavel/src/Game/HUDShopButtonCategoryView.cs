/*
 * Defines the view for one shop category button and its config. Configure stores the controller,
 * loads the category image asynchronously from the given path and sets the badge, and button
 * presses are passed back to the controller.
 */
using Belsavel.Core;
using Belsavel.UI;
using Belsavel.UserStat;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
    public class HUDShopElementViewConfig
    {
        public HUDShopButtonCategoryViewController controller;
        public string categoryImagePath;
    }

    public class HUDShopButtonCategoryView : MonoBehaviour, IConfigurable<HUDShopElementViewConfig>, ICollectionViewElement
    {
        HUDShopButtonCategoryViewController _controller;
        public int Index { get; set; }

        [SerializeField]
        Image _categoryImage;

        [SerializeField]
        GameObject _badgeContainer;

        [SerializeField]
        FontController _badgeLabel;

        public void Configure(HUDShopElementViewConfig config)
        {
            _controller = config.controller;
            _categoryImage.AsyncLoadSprite(config.categoryImagePath);
            // RefreshBadge reads its text through the controller, so the controller must be set
            // before it runs.
            RefreshBadge();
        }

        public void CleanUp()
        {
        }

        public void RefreshBadge()
        {
            string badgeString = _controller.GetBadgeText();
            // A null or empty badge text hides the badge container; any other text is shown in it.
            if (!string.IsNullOrEmpty(badgeString))
            {
                _badgeContainer.SetActive(true);
                _badgeLabel.text = badgeString;
            }
            else
            {
                _badgeContainer.SetActive(false);
            }
        }

        #region On Item Pressed

        public void OnItemPressed()
        {
            _controller.OnItemPressed();
        }
        #endregion
    }
}

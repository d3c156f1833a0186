/*
 * Controller for one shop category button, tied to its view and to a list position given by Index.
 * Present subscribes to the badging delegate's refresh event, sets that delegate up and configures
 * the view. Cleanup cleans up the view and the delegate and then unsubscribes, so each Present
 * should be matched by one Cleanup.
 */
using Belsavel.Crafting;
using Belsavel.Game;

namespace Belsavel.Game
{
    public class HUDShopButtonCategoryViewController
    {
        HUDShopButtonCategoryView _itemView;

        public int Index { get; set; }

        IShopBadgingDelegate BadgingDelegate { get; set; }

        IHUDShopButtonCategoryViewControllerDelegate ControllerDelegate { get; set; }

        public HUDShopButtonCategoryViewController(HUDShopButtonCategoryView itemView,
                                                   IHUDShopButtonCategoryViewControllerDelegate controllerDelegate,
                                                   IShopBadgingDelegate badgingDelegate,
                                                   int index)
        {
            _itemView = itemView;
            Index = index;
            ControllerDelegate = controllerDelegate;
            BadgingDelegate = badgingDelegate;
        }

        public static void Present(HUDShopButtonCategoryViewController controller)
        {
            controller.ShowView();
        }

        void ShowView()
        {
            AddListeners();
            BadgingDelegate.Setup();
            ReloadData();
        }

        public void ReloadData()
        {
            var config = new HUDShopElementViewConfig();
            config.controller = this;
            // The image path comes from the category slot that the controller delegate returns for
            // this Index.
            config.categoryImagePath = ControllerDelegate.GetElementData(this.Index).BaseCategorySlot.image;

            _itemView.Configure(config);
        }

        public void Cleanup()
        {
            if (_itemView != null)
            {
                _itemView.CleanUp();
            }

            BadgingDelegate.Cleanup();
            RemoveListeners();
        }

        void AddListeners()
        {
            BadgingDelegate.RefreshBadge += OnRefreshBadge;
        }

        void RemoveListeners()
        {
            BadgingDelegate.RefreshBadge -= OnRefreshBadge;
        }

        void OnRefreshBadge()
        {
            _itemView.RefreshBadge();
        }

        public string GetBadgeText()
        {
            // Badge text is looked up by Index, so one delegate can serve every category button.
            return BadgingDelegate.GetBadgeText(Index);
        }

        #region On Item Pressed

        public void OnItemPressed()
        {
            // Presses are reported to the delegate by Index, not by controller.
            ControllerDelegate.OnItemPressed(Index);
        }
        #endregion
    }
}

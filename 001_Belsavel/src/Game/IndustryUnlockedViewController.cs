/*
 * Controls the industry-unlocked slider for one item. The constructor loads the item by id, and
 * Present pushes ShowView to the view presentation manager. ShowView reuses or creates the
 * "IndustryUnlockedSlider" view, configures it with this controller, subscribes to its events and
 * shows it. The view reads the name, prefab and thumbnail properties, which return empty strings
 * when no item was loaded. OnViewDismiss removes ShowView from the manager and drops the view
 * reference.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Items;
using Belsavel.Game.Items;
using Belsavel.Core;

namespace Belsavel.Game
{
    public class IndustryUnlockedViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private ReusableView _reusableSliderView;
        private IAppItem _appItem;

        public IndustryUnlockedViewController(int industryItemId)
        {
            _appItem = ItemFactory.LoadById<IAppItem>(industryItemId);
        }
    
        public static void Present(IndustryUnlockedViewController controller, ViewPresentation type)
        {
            ViewPresentationManager.Instance.Push(controller.ShowView, type);
        }
    
        public void ShowView()
        {
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("IndustryUnlockedSlider",
                (ReusableView reusableView) =>
            {
                _reusableSliderView = reusableView;
                IndustryUnlockedView sliderView = reusableView.GetComponent<IndustryUnlockedView>();
                sliderView.Configure(this);
                _reusableSliderView.SubscribeToViewEvents(this);
                _reusableSliderView.Show();
            });
        }

        /// <summary>
        /// Does nothing unless the view is loaded, since the reference is set only from ShowView's
        /// callback until OnViewDismiss.
        /// </summary>
        public void Dismiss()
        {
            if (_reusableSliderView != null)
            {
                _reusableSliderView.Hide();
            }
        }

        /// <summary>
        /// Removes the entry pushed in Present: delegates made from the same method on the same
        /// instance compare equal.
        /// </summary>
        public void OnViewDismiss(GameObject view)
        {
            ViewPresentationManager.Instance.Remove(ShowView);
            _reusableSliderView.UnsubscribeToViewEvents(this);
            _reusableSliderView = null;
        }

        public string IndustryName
        {
            get
            {
                if (_appItem == null)
                {
                    return string.Empty;
                }
                return _appItem.Item.Name;
            }
        }

        public string ItemPrefabName
        {
            get
            {
                if (_appItem == null)
                {
                    return string.Empty;
                }
                return _appItem.UIImagePrefabName;
            }
        }

        public string ItemThumbnailName
        {
            get
            {
                if (_appItem == null)
                {
                    return string.Empty;
                }
                return _appItem.CellBoardItem.Thumbnail;
            }
        }

        /// <summary>
        /// Without a loaded item only the dismiss runs. Otherwise the item is highlighted in the
        /// market before the slider closes.
        /// </summary>
        public void GoToIndustryInMarket()
        {
            if (_appItem != null)
            {
                GameActionHighlightItemInMarket highlightAction = new GameActionHighlightItemInMarket(_appItem.Item.ItemId, true);
                highlightAction.Execute();
            }

            Dismiss();
        }
    }
}

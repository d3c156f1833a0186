/*
 * Controls the craft-unlocked slider for one craft id. Present queues ShowView with the
 * presentation manager. ShowView reuses or creates the slider, configures its view with this
 * controller, and subscribes to its events before showing it. When the slider is dismissed, the
 * controller removes ShowView from the presentation queue and drops the view reference. The name,
 * industry and image properties read the craft looked up at construction, and they return empty
 * strings when no craft was found.
 */
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Crafting;
using Belsavel.GlobalCraftQueue;

namespace Belsavel.Game
{
    public class CraftUnlockedViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        ReusableView _reusableSliderView;
        AppCraftMessage _craftMessage;

        public CraftUnlockedViewController(int craftId)
        {
            _craftMessage = GameContextModel<CraftDictionaryMessage, AppCraftList>.Instance.LoadById(craftId);
        }

        public static void Present(CraftUnlockedViewController controller, ViewPresentation type)
        {
            // The manager decides when ShowView runs. OnViewDismiss later removes the same method
            // group from it.
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }

        public void ShowView()
        {
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableView>("CraftUnlockedSlider",
            delegate (ReusableView reusableView)
            {
                _reusableSliderView = reusableView;
                var view = reusableView.GetComponent<CraftUnlockedView>();
                view.Configure(this);

                _reusableSliderView.SubscribeToViewEvents(this);
                _reusableSliderView.Show();
            });
        }

        public void Dismiss()
        {
            // Covers the cases where the slider has not loaded yet or has already been dismissed.
            // In both cases the reference is null.
            if (_reusableSliderView != null)
            {
                _reusableSliderView.Hide();
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            _reusableSliderView.UnsubscribeToViewEvents(this);
            _reusableSliderView = null;
        }
        public string CraftName
        {
            get
            {
                return _craftMessage == null ? string.Empty : _craftMessage.GetName();
            }
        }

        public string IndustryName
        {
            get
            {
                if(_craftMessage == null)
                {
                    return string.Empty;
                }

                // The industry is the name of the first global craft queue found for the craft's
                // product item. When no queue is found, the name is empty.
                IGlobalCraftQueueMessage gcq = GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().GlobalCraftQueueIdForProductItemId(_craftMessage.ProductItemId).GetFirst();

                return gcq == null ? string.Empty : gcq.BaseGlobalCraftQueue.name;
            }
        }

        public string CraftImagePath
        {
            get
            {
                return _craftMessage == null ? string.Empty : _craftMessage.GetProductItem().CellBoardItem.Thumbnail;
            }
        }

        public void GoToCraft()
        {
            if(_craftMessage != null)
            {
                new GameActionGoToCraftEntityForProduct(_craftMessage.ProductItemId, true).Execute();
            }
            Dismiss();
        }
    }
}

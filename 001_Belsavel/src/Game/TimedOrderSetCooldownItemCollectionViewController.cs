/*
 * Fills the cooldown collection with one cell per loot reward icon of the timed order set. Present
 * configures the view right away, with no presentation queue, and passes this object as both the
 * data provider and the callback subscriber. The collection then asks for the count, the prefab
 * name and the size of each cell and calls OnSetupElement for each one. Every cell shares one
 * prefab and the layout's fixed cell size.
 */
using System.Collections.Generic;
using Belsavel.UI;

namespace Belsavel.Game
{
    /// <summary>
    /// While the timed order board cools down, its collection shows the prizes the next set may
    /// give.
    /// </summary>
    public class TimedOrderSetCooldownItemCollectionViewController : ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
    {
        private TimedOrderSetItemCollectionView _view;
        private ITimedOrderSetViewDelegateGetter _timedOrderSetDelegateGetter;

        public TimedOrderSetCooldownItemCollectionViewController(TimedOrderSetItemCollectionView view, ITimedOrderSetViewDelegateGetter timedOrderSetDelegateGetter)
        {
            _view = view;
            _timedOrderSetDelegateGetter = timedOrderSetDelegateGetter;
        }

        public static void Present(TimedOrderSetCooldownItemCollectionViewController controller)
        {
            controller.ShowView();
        }

        private void ShowView()
        {
            _view.Configure(new TimedOrderSetItemCollectionViewConfig
            {
                DataProvider = this,
                CallbackSubscriber = this
            });
        }

        public void Cleanup()
        {
            _view.Cleanup();
        }

        /// <summary>
        /// Fetched from the delegate on every access, so the count and each per-index lookup read
        /// the current icon list.
        /// </summary>
        private List<string> RewardIcons
        {
            get { return _timedOrderSetDelegateGetter.TimedOrderSetViewDelegate.GetLootRewardIcons(); }
        }

        /// <summary>
        /// The element must be a TimedOrderSetCooldownItemView; the cast throws for any other type.
        /// Index n shows icon n.
        /// </summary>
        public void OnSetupElement(ICollectionViewElement element)
        {
            ((TimedOrderSetCooldownItemView)element).Configure(new TimedOrderSetCooldownItemViewConfig
            {
                ImageName = RewardIcons[element.Index]
            });
        }

        /// <summary>
        /// Cells hold nothing that needs releasing.
        /// </summary>
        public void OnCleanupElement(ICollectionViewElement element)
        {
        }

        public int GetElementsCount()
        {
            return RewardIcons.Count;
        }

        public string GetElementName(int index)
        {
            return "BoardwalkCooldownCell";
        }

        public string GetStandinName(int index)
        {
            return "----------";
        }

        public Size GetElementSize(int index)
        {
            // Every cell takes the layout's cellSize as both its size and its minimum, and the
            // flexible values of 0 keep it from stretching.
            return new Size(_view.Layout.cellSize);
        }

        public Size GetElementMinSize(int index)
        {
            return new Size(_view.Layout.cellSize);
        }

        public int GetElementFlexibleWidth(int index)
        {
            return 0;
        }

        public int GetElementFlexibleHeight(int index)
        {
            return 0;
        }
    }
}

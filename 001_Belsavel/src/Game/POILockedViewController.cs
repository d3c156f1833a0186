/*
 * Shows the locked point-of-interest dialog for the item one upgrade level above a given item id.
 * The constructor loads that item, and every display property reads from it. Present queues
 * ShowView with the presentation manager. ShowView reuses or creates the dialog, configures the
 * view, subscribes for view events and logs the tap. Dismiss hides the dialog, and OnViewDismiss
 * removes ShowView from the presentation manager, unsubscribes and drops the dialog and view
 * references.
 */
using Belsavel.Core;
using Belsavel.Game.Items;
using Belsavel.Items;
using Belsavel.UI;
using UnityEngine;

namespace Belsavel.Game
{
    public class POILockedViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private ReusableDialog _dialog;
        private POILockedView _poiView;
        private IAppItem _poiItem;

        public int PopulationReward 
        {
            get { return _poiItem.Population; }
        }
        
        public int MasteryReward 
        {
            get { return _poiItem.BonusMasteryStars; }
        }

        public string POIName
        {
            get
            {
                return _poiItem.Item.Name;
            }
        }
        
        public string ItemPrefabName
        {
            get
            {
                return _poiItem.UIImagePrefabName;
            }
        }

   		public string ItemThumbnailName
        {
            get
            {
                return _poiItem.CellBoardItem.Thumbnail;
            }
        }

        public POILockedViewController(int poiItemId)
        {
            // The id passed in is not displayed itself; NextLevelItemId maps it to the item whose
            // rewards, name and images the dialog shows.
            var poiItemLevelOneId = ItemUpgradeManager.Instance.NextLevelItemId(poiItemId);
            _poiItem = ItemFactory.LoadById<IAppItem>(poiItemLevelOneId);
        }

        public static void Present(POILockedViewController controller, ViewPresentation type = ViewPresentation.Immediate)
        {
            ViewPresentationManager.Instance.Push(controller.ShowView, type);
        }

        private void ShowView()
        {
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            
            // ReuseOrCreate may hand back an existing dialog, so the view is reconfigured and
            // resubscribed on every showing and unsubscribed on every dismissal.
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>("POILockedDialog",
                delegate(ReusableDialog dialog)
                {
                    _dialog = dialog;
                    _poiView = dialog.GetComponent<POILockedView>();
                    _poiView.Configure(this);

                    dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                    dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                    dialog.SubscribeToViewEvents(this);
                    dialog.Show();

                    CoreLoopTrackUtils.LogCore ("GameActions", "Tap", "Expansion", "Expansion POI", _poiItem.ItemId.ToString (), string.Empty, string.Empty);
                });
        }

        public void Dismiss()
        {
            // Dismiss does nothing until the dialog has been delivered. The references are cleared
            // only in OnViewDismiss.
            if (_dialog != null)
            {
                _dialog.Hide();
            }
        }

        public void OnViewDismiss(GameObject view)
        {
            ViewPresentationManager.Instance.Remove(ShowView);

            _dialog.UnsubscribeToViewEvents(this);
            _dialog = null;
            _poiView = null;
        }
    }   
}

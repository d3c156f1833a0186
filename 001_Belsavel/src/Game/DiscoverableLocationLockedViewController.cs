/*
 * Controls the dialog shown when a location's expansion is not yet unlocked. The constructor finds
 * the next-level item for the given item id through ItemUpgradeManager and keeps it. The
 * properties expose that item's name, image and rewards to DiscoverableLocationLockedView. Present
 * queues ShowView with the ViewPresentationManager. ShowView reuses or creates the dialog,
 * configures the view, adds back-button and snapshot-removal behaviours, and shows it. On
 * dismissal the controller removes its queued entry and drops its dialog references.
 */
using Belsavel.Core;
using Belsavel.Currency;
using Belsavel.Game;
using Belsavel.Items;
using Belsavel.UI;
using static Belsavel.UI.Snapshotter;
using UnityEngine;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    public class DiscoverableLocationLockedViewController : IViewEventSubscriber, IViewDismissSubscriber
    {
        private ReusableDialog _dialog;
        private DiscoverableLocationLockedView _locationLockedView;
		private IAppItem _locationItem;

        public DiscoverableLocationLockedViewController(int poiItemId)
        {
            // The dialog shows what the location will become, so the name and rewards come from
            // the next level rather than the current item.
            var nextLevelItemId = ItemUpgradeManager.Instance.NextLevelItemId(poiItemId);
			_locationItem = ItemFactory.LoadById<IAppItem>(nextLevelItemId);
        }
		
        public static void Present(DiscoverableLocationLockedViewController controller, ViewPresentation type)
        {
            Singleton<ViewPresentationManager>.Instance.Push(controller.ShowView, type);
        }
		
        private void ShowView()
        {
            // MainCanvasSnapshotter.PauseAndDisplay runs before the dialog is fetched, and a
            // SnapshotRemovalBehavior is added to the dialog below.
            MainCanvasSnapshotter.PauseAndDisplay();
            ViewManagerRegistry.MainViewManager.ReuseOrCreate<ReusableDialog>("DiscoverableLocationLockedDialog", delegate(ReusableDialog dialog) {
                _dialog = dialog;
                _locationLockedView = dialog.GetComponent<DiscoverableLocationLockedView>();
                // Configure runs before SubscribeToViewEvents and Show, so the view has its text
                // and image by the time it appears.
                _locationLockedView.Configure(this);

                // GetOrAddComponent stops a reused dialog from collecting duplicate behaviours.
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();

                _dialog.SubscribeToViewEvents(this);
                _dialog.Show();
            });
        }

        public void Dismiss()
        {
            // Does nothing if the dialog has not been shown yet or was already dismissed.
            if (_dialog != null)
            {
                _dialog.Hide();
            }
        }
		
        public void OnViewDismiss(GameObject view)
        {
            // Takes ShowView out of the presentation queue, then clears the references so that a
            // later Dismiss does nothing. This relies on _dialog being set, because ShowView
            // subscribes only after assigning it.
            Singleton<ViewPresentationManager>.Instance.Remove(ShowView);
            _dialog.UnsubscribeToViewEvents(this);
            _dialog = null;
            _locationLockedView = null;
        }
		
        /// <summary>
        /// A missing next-level item gives rewards of 0, which hide their rows, an empty location
        /// name and no image.
        /// </summary>
        public int PopulationReward
        {
            get
            {
				if(_locationItem == null)
				{
					return 0;
				}
                return _locationItem.Population;
            }
        }
		
        /// <summary>
        /// Like PopulationReward, returns 0 when there is no next-level item, which hides the
        /// mastery row.
        /// </summary>
        public int MasteryReward
        {
            get
            {
                return _locationItem == null ? 0 : _locationItem.BonusMasteryStars;
            }
        }

        public string LocationName
        {
            get
            {
                if (_locationItem == null)
                {
                    return string.Empty;
                }
                return _locationItem.Item.Name;
            }
        }

        /// <summary>
        /// Null when there is no item; the view passes it to UI3DImage.Setup unchanged.
        /// </summary>
        public string ItemPrefabName
        {
            get
            {
                return _locationItem == null ? null : _locationItem.UIImagePrefabName;
            }
        }

        public string ItemThumbnail
        {
            get
            {
                return _locationItem == null ? null : _locationItem.CellBoardItem.Thumbnail;
            }
        }
    }
}

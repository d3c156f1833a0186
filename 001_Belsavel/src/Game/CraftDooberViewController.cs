/*
 * Shows a collectable icon for a finished craft and handles collecting it. Presenting loads the
 * prefab asynchronously into a container, and visibility and highlight changes made before the
 * load are replayed onto the view once it exists. Tapping stores the craft through the global
 * craft queue, then flies the product icon to the HUD. When the flying view loads, it hands the
 * doober back to its controller and tears down its own view.
 */
using UnityEngine;
using Belsavel.Core;
using Belsavel.Core.Protobuf;
using Belsavel.Crafting;
using Belsavel.Rewards;
using Belsavel.Rewards.FlyingObject;
using Belsavel.UI;

namespace Belsavel.Game
{
    public class CraftDooberViewController : Belsavel.CellBoard.IDoober, ICraftDooberViewDelegate
    {
        // State
        private const string				kDooberPrefabName = "CraftDoober";
        private CraftDooberView				_view;
        private Transform					_container;
        private int							_craftId;
        private int							_craftQueueId;
        private bool						_wasCollected;
        private IPrefabLoadRequest			_loadRequest;
        /// <summary>
        /// A static switch shared by every doober, which lets collection be disabled for all of
        /// them at once.
        /// </summary>
        public static bool					CollectDooberEnabled = true;


        // ViewController Setup
        public CraftDooberViewController(Transform container, int craftId, int craftQueueId)
        {
            _container 		= container;
            _craftId		= craftId;
            _craftQueueId 	= craftQueueId;
        }

        public static void Present(CraftDooberViewController controller)
        {
            controller.ShowView();
        }

        private void ShowView()
        {
            // Nothing is loaded when the craft is unknown or has no product.
            AppCraftMessage craft = Belsavel.Core.GameContextModel<Crafting.CraftDictionaryMessage, AppCraftList>.Instance.LoadById(_craftId);

            if (craft != null && craft.BaseCraft.product != null)
            {
                _loadRequest = PrefabLoader.InstantiateOnObject(_container.gameObject, kDooberPrefabName, HandlePrefabLoaded);
            }
        }

        // IDooberController
        public Belsavel.CellBoard.IDooberController Controller { get; set; }

        private bool _isVisible = true;
        public bool IsVisible {
            get { return _isVisible; }
            set {
                // The value is kept even without a view, so HandlePrefabLoaded can apply it later.
                _isVisible = value;
                if (_view != null) _view.SetVisible(_isVisible);
            }
        }
        private bool _isHighlighted = true;
        public bool IsHighlighted { get { return _isHighlighted; } set { _isHighlighted = value; if (_view != null) _view.SetHighlighted(value); } }


        
        /// <summary>
        /// Taps are ignored while collection is disabled or the doober is hidden or not
        /// highlighted. _wasCollected blocks a second store for the same queue entry.
        /// </summary>
        public void Collect()
        {
            if (!CollectDooberEnabled ||
                !IsHighlighted ||
                !IsVisible)
                return;
            
            if (_wasCollected)
                return;
            
            AppCraftMessage craft = Belsavel.Core.GameContextModel<Crafting.CraftDictionaryMessage, AppCraftList>.Instance.LoadById(_craftId);

            bool wasStored = GlobalCraftQueue.GlobalCraftQueueManagerFactory.GetGlobalCraftQueueManager().StoreGlobalCraft(_craftQueueId);
            
            if (wasStored)
            {
                Singleton<Belsavel.Audio.AudioController>.Instance.PlaySFXForAction("craftDooberCollect");

                if (_view != null)
                    _view.PlayCollectionParticle();
                CollectionAnimation();

                _wasCollected = true;
            }
            else
            {
                // If storing fails and free space for the product is no more than its quantity,
                // the storage-full view is shown; otherwise nothing happens.
                if (CellBoard.BoardStorageManager.Instance.GetAvailableSpaceForItem(craft.ProductItemId) <= craft.ProductItemQuantity)
                {
                    StorageFullViewController.Present(new StorageFullViewController(null, craft.ProductItemId), ViewPresentation.Immediate);
                }
            }
        }

        /// <summary>
        /// Cancelling the pending load keeps HandlePrefabLoaded from creating a view after
        /// teardown.
        /// </summary>
        public void Cleanup()
        {
            if (_loadRequest != null)
                _loadRequest.Cancel();

            if (_view != null)
            {
                GameObject.Destroy(_view.gameObject);
                _view = null;
            }
        }

        public void RefreshContainer(Transform container)
        {
            // The view is re-parented with worldPositionStays false, and the stored container is
            // also used by any load still in flight.
            if (_view != null)
                _view.gameObject.transform.SetParent(container, false);
            
            _container = container;
        }

        private void CollectionAnimation()
        {
            AppCraftMessage craft = Belsavel.Core.GameContextModel<Crafting.CraftDictionaryMessage, AppCraftList>.Instance.LoadById(_craftId);

            if (craft == null || _view == null)
            {
                // With no craft data, or no view loaded yet, there is nothing to fly, so
                // collection finishes at once.
                CollectStarted(null);
                return;
            }
            
            IReward reward = craft.GetProductReward();

            IFlyingObjectConfig config = FlyingObjectConfigFactoryManager.GetFactory().MakeConfig(reward, _view.transform.position, _view.CraftImage.bounds);
            config.prefabName = "HUDFlyingObject";
            config.imageUrl = CraftThumbnail;
            // Collection hands off to the controller as soon as the flying icon's view loads. The
            // display value is only updated when the flight completes.
            config.viewLoadedCallback = CollectStarted;
            config.completionCallback = () => { reward.AddToDisplayValue(); };

            FlyingObjectViewController.Present(new FlyingObjectViewController(config));
        }

        private void CollectStarted(GameObject view)
        {
            // The controller is told first, then this doober's view and any pending load are
            // released.
            Controller.Collect(this);
            Cleanup();
        }

        public void OnViewDismiss()
        {
            if (_view != null)
            {
                _view.StopAllCoroutines();
            }
        }

        /** ICraftDooberViewDelegate implementation **/
        public void DooberTapped()
        {
            Collect();
        }

        private string CraftThumbnail
        {
            get
            {
                AppCraftMessage craft = Belsavel.Core.GameContextModel<Crafting.CraftDictionaryMessage, AppCraftList>.Instance.LoadById(_craftId);

                // Falls back to the product item's board thumbnail when the craft has none of its
                // own.
                if (string.IsNullOrEmpty(craft.thumbnail))
                {
                    var item = Belsavel.Items.ItemFactory.LoadById<Game.Items.IAppItem>(craft.BaseCraft.product.itemId);
                    return item.CellBoardItem.Thumbnail;
                }
                else
                {
                    return craft.thumbnail;
                }
            }
        }

        #region Private


        private void HandlePrefabLoaded(GameObject newObject)
        {
            _view = newObject.GetComponent<CraftDooberView>();

            _view.Configure(
                new CraftDooberViewConfig
                {
                    viewDelegate = this,
                    imageUrl = CraftThumbnail,
                }
            );
            // Replays state set while the prefab was still loading.
            _view.SetVisible(IsVisible);
            _view.SetHighlighted(IsHighlighted);
            newObject.transform.SetParent (_container, false);
        }
        #endregion
    }
}

/*
 * Runs the social dialog, which moves through the Requests section and then the Gifts section,
 * showing the first one that has entries. When neither has entries, it closes and opens the
 * add-friends dialog. Present queues a request; when that request runs, the controller starts
 * listening for game context updates, polls for news and shows a processing view. A "News" update
 * rebuilds both data sources and picks a section. ShowView then either reconfigures the dialog
 * already open or loads it. OnViewDismiss removes the listener and the Social HUD state.
 */
using System.Collections.Generic;
using UnityEngine;
using Belsavel.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game;

namespace Belsavel.Social
{
    public class SocialViewController : ISocialViewDataSource, IViewEventSubscriber, IViewDismissSubscriber
    {
        SocialView _socialView;
        SocialItemCollectionViewController _collectionViewController;
        /// <summary>
        /// The current section. It is advanced by Continue and by empty sections in
        /// RefreshCurrentView, and nothing in this class sets it back.
        /// </summary>
        SocialSectionType _sectionType;
        /// <summary>
        /// The data source now on screen, either _requestDataSource or _giftDataSource.
        /// </summary>
        ISocialCollectionDataSource _collectionDataSource;
        NeighborAddFriendsViewController _addFriendViewController;
        
        #region SocialViewCollectionDataSource
        SocialGiftsCollectionDataSource _giftDataSource;
        SocialRequestsCollectionDataSource _requestDataSource;

        PresentViewRequest _presentViewRequest;
        
        /// <summary>
        /// Main entry point
        /// </summary>
        /// <param name="controller">The controller.</param>
        /// <param name="type">The presentation type.</param>
        public static void Present (SocialViewController controller, ViewPresentation type)
        {
            // The request calls BeginProcessing when its turn comes. It is kept so that ShowView
            // can cancel it and HideView can remove it.
            controller._presentViewRequest = new PresentViewRequest(controller.BeginProcessing, type);
            controller._presentViewRequest.Push();
        }
        
        void BeginProcessing()
        {
            AddListeners();
            // Nothing but the processing view appears until a game context update containing
            // "News" arrives.
            FBGiftingModel.Instance.PollNewsMessage();
            ProcessingViewController.Present(new ProcessingViewController("ProcessingViewDialog"), ViewPresentation.Immediate);
        }

        // Create
        void ShowView()
        {
            _presentViewRequest.Cancel();

            if(_socialView) {
                // We already have a view showing, we just need to reconfigure it.
                _socialView.Configure(this);
                PresentCollection();
                return;
            }       
            
            // Pause and snapshot the main world view
            Snapshotter.MainCanvasSnapshotter.PauseAndDisplay();
            
            // Dismiss our processing window before opening the dialog.
            ProcessingViewController.Dismiss();
            
            // Inside the load callback, the Social HUD state is pushed and SocialView is
            // configured with this controller. The controller also subscribes to the dialog's
            // events, so OnViewDismiss runs when the dialog closes.
            _presentViewRequest.ViewLoadRequest = ViewManagerExtensions.Create<Dialog>(ViewManagerRegistry.MainViewManager, "SocialDialog", delegate(Dialog dialog) {
                HUDStack.Instance.Push(HUDStack.State.Social);
                
                _socialView = dialog.GetComponent<SocialView>();
                _socialView.Configure(this);
                dialog.GetOrAddComponent<AndroidBackDefaultHideBehavior>();
                dialog.GetOrAddComponent<SnapshotRemovalBehavior>();
                dialog.SubscribeToViewEvents(this);
                dialog.Show();
            });
        }

        public void OnViewDismiss(GameObject view)
        {
            RemoveListeners();
            HUDStack.Instance.Remove(HUDStack.State.Social);
            view.GetComponent<Dialog>().UnsubscribeToViewEvents(this);
        }
        
        void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            // Only News updates matter. Both sources are rebuilt so they read fresh data, and
            // RefreshCurrentView then picks the section starting from the current _sectionType.
            if (updatedKeys.ContainsKey("News"))
            {
                _giftDataSource = new SocialGiftsCollectionDataSource();
                _requestDataSource = new SocialRequestsCollectionDataSource();
                RefreshCurrentView();
            }
        }

        void AddListeners()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }               
        
        void RemoveListeners()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        }
        #endregion

        #region ISocialViewDataSource
        public string ExecuteButtonText {
            get { return _collectionDataSource.ExecuteButtonText; }
        }
        
        public void PresentCollectionViewController(SocialItemCollectionView collectionView)
        {
            // SocialView calls this when it starts showing, so each showing gets a new collection
            // controller bound to the embedded view.
            _collectionViewController = new SocialItemCollectionViewController(collectionView, this);
            PresentCollection();
        }
        
        public void OnClosePressed()
        {
            HideView();
        }

        public void OnToggle(bool toggleOn)
        {         
            _collectionViewController.SelectAll(toggleOn);
        }
        
        public void OnExecuteButtonPressed()
        {
            SocialViewFlow result = _collectionViewController.ExecuteOnSelection();
            switch (result)
            {
            case SocialViewFlow.SocialViewContinue:
                // Continue moves to the next section value. RefreshCurrentView then skips any
                // empty section, and past Gifts it goes on to the add-friends dialog.
                _sectionType = _sectionType + 1;
                RefreshCurrentView();
                break;
            case SocialViewFlow.SocialViewDismiss:
                HideView();
                break;
            case SocialViewFlow.SocialViewDoNothing:
                break;
            }
        }
        
        public void UpdateSelectAll(bool toggleOn)
        {
            _socialView.UpdateSelectAll(toggleOn);
        }
        #endregion

        #region SocialViewController
        void PresentCollection()
        {
            _collectionViewController.UpdateCollectionDelegate(_collectionDataSource);
            SocialItemCollectionViewController.Present(_collectionViewController);
        }
        
        void HideView()
        {
            // If the dialog has loaded, hiding it leads to OnViewDismiss, which does the cleanup.
            // If it has not, the listener and the processing view are removed here.
            if(_socialView) {
                _socialView.GetComponent<Dialog>().Hide();
            } else {
                RemoveListeners();
                ProcessingViewController.Dismiss();
            }
            
            // The present request is removed in both cases.
            _presentViewRequest.Remove();
        }

        void RefreshCurrentView()
        {
            // With 0 requests and 2 gifts, the section moves from Requests to Gifts and the gift
            // list is shown. With both lists empty, the section ends up past Gifts and control
            // falls through to HideView.
            if (_sectionType == SocialSectionType.Requests)
            {
                if (_requestDataSource.GetElementsCount() > 0)
                {
                    _collectionDataSource = _requestDataSource;
                    ShowView();
                    return;
                }
                // fallthrough
                _sectionType = _sectionType + 1;
            }

            if (_sectionType == SocialSectionType.Gifts)
            {
                if (_giftDataSource.GetElementsCount() > 0)
                {
                    _collectionDataSource = _giftDataSource;
                    ShowView();
                    return;
                }
                // fallthrough
                _sectionType = _sectionType + 1;
            }

            HideView();
            
            // Show the "find friends" dialog now.
            if (_addFriendViewController == null || !_addFriendViewController.IsPresenting) {
                // A new add-friends controller is made only when there is none or the last one is
                // no longer presenting, so repeated refreshes do not open it twice.
                _addFriendViewController = new NeighborAddFriendsViewController(true);
                NeighborAddFriendsViewController.Present(_addFriendViewController, ViewPresentation.Immediate);
            }
        }
        #endregion
    }
}

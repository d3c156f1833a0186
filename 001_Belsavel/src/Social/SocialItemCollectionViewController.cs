/*
 * Connects a SocialItemCollectionView to the current ISocialCollectionDataSource and tracks which
 * social ids the player has selected. UpdateCollectionDelegate must run before Present or any
 * selection call, because it creates the selection set and registers this controller as the data
 * source's selection delegate. Present configures the view and selects every element. Each add or
 * remove then tells the owning ISocialViewDataSource whether the select-all toggle should be on.
 * ExecuteOnSelection hands the selected set to the data source.
 */
using System;
using System.Collections.Generic;
using Belsavel.UI;
using Belsavel.Game;
using Belsavel.Core.GameContext;

namespace Belsavel.Social
{
    public class SocialItemCollectionViewController : ISocialSelectionDelegate, ISocialItemCollectionViewDataSource
    {
        SocialItemCollectionView _collectionView;
        ISocialViewDataSource _socialViewDataSource;
        ISocialCollectionDataSource _socialCollectionDelegate;
        /// <summary>
        /// Holds the selected ids for the current data source only. It is null until
        /// UpdateCollectionDelegate runs.
        /// </summary>
        HashSet<string> _selectedSocialIds;
        
        public SocialItemCollectionViewController(SocialItemCollectionView inView, ISocialViewDataSource dataSource)
        {
            _collectionView = inView;
            _socialViewDataSource = dataSource;
        }

        public void UpdateCollectionDelegate(ISocialCollectionDataSource socialCollectionDelegate)
        {
            _socialCollectionDelegate = socialCollectionDelegate;
            // A fresh set is made for each data source, so switching sections drops the earlier
            // selections.
            _selectedSocialIds = new HashSet<string>();
            _socialCollectionDelegate.SelectionDelegate = this;
        }
        
        public static void Present(SocialItemCollectionViewController controller)
        {
            controller.ShowView();
        }
        
        #region ISocialItemCollectionViewDataSource
        public ICollectionViewDataProvider CollectionViewDataProvider
        {
            get { return _socialCollectionDelegate; }
        }
        public ICollectionElementCallbackSubscriber CollectionElementCallbackSubscriber
        {
            get { return _socialCollectionDelegate; }
        }
        #endregion

        #region ISocialSelectionDelegate
        /// <summary>
        /// Add and remove both always return true. A HashSet ignores duplicate adds and the removal
        /// of absent ids, and the select-all state is recomputed either way.
        /// </summary>
        public bool AddSelectedSocialId(string socialId)
        {
            _selectedSocialIds.Add(socialId);
            UpdateSelectAll();
            return true;
        }
        
        public bool RemoveSelectedSocialId(string socialId)
        {
            _selectedSocialIds.Remove(socialId);
            UpdateSelectAll();
            return true;
        }
        
        public bool IsSocialIdSelected(string socialId)
        {
            return _selectedSocialIds.Contains(socialId);
        }
        
        /// <summary>
        /// An empty selection shows an error and keeps the view open. Otherwise the data source's
        /// answer decides the flow: true means continue and false means dismiss.
        /// </summary>
        public SocialViewFlow ExecuteOnSelection()
        {
            if (_selectedSocialIds.Count > 0) {
                if (_socialCollectionDelegate.OnExecuteTapped(_selectedSocialIds))
                {
                    return SocialViewFlow.SocialViewContinue;
                }
                return SocialViewFlow.SocialViewDismiss;
            }
            NothingSelectedError();
            return SocialViewFlow.SocialViewDoNothing;
        }
        
        /// <summary>
        /// Turning the toggle on asks the data source to add every element id. Turning it off
        /// clears the set. The view is reloaded so rows redraw their checked state.
        /// </summary>
        public void SelectAll(bool toggleOn)
        {
            if (toggleOn) {
                _socialCollectionDelegate.SelectAll(_selectedSocialIds);
            } else {
                _selectedSocialIds.Clear();
            }

            _collectionView.ReloadData();
        }
        #endregion
        
        /// <summary>
        /// Every element starts selected when the view is shown.
        /// </summary>
        void UpdateCollectionData()
        {
            SelectAll(true);
            _collectionView.ReloadData();
        }

        void ShowView()
        {
            _collectionView.Configure(this);

            UpdateCollectionData();
        }
        
        void UpdateSelectAll()
        {
            // Select-all is on only when the selected count equals the element count. With 3
            // requests, selecting all 3 turns it on and selecting 2 turns it off.
            _socialViewDataSource.UpdateSelectAll(_selectedSocialIds.Count == _socialCollectionDelegate.GetElementsCount());
        }

        void NothingSelectedError()
        {
            // Only the title and body are specific to this error. The null and boolean arguments
            // are passed to MessageViewController as they stand.
            MessageViewController messageController = new MessageViewController(
                AppSharedStrings.FailMessageTitle,
                AppSharedStrings.FailMessageBodySocialNoSelections,
                "MessageDialog",
                null,
                null,
                null,
                null,
                false,
                true,
                true
            );
            
            MessageViewController.Present(messageController, ViewPresentation.Immediate);
        }
    }
}

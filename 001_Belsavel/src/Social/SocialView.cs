/*
 * Unity component for the social dialog. It hosts the item collection view and forwards the close
 * button, execute button and select-all toggle to an ISocialViewDataSource. Configure must run
 * before the view starts showing, because OnViewShowBegin asks that data source to present its
 * collection into the embedded collection view.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;
using Belsavel.Core;

namespace Belsavel.Social
{
    public class SocialView : MonoBehaviour, IConfigurable<ISocialViewDataSource>, IViewEventSubscriber, IViewShowBeginSubscriber
    {
        [SerializeField] SocialItemCollectionView _collectionView;
        [SerializeField] FontController _executeButtonLabel;
        [SerializeField] Button _executeButton;
        [SerializeField] Toggle _selectAllToggle;

        ISocialViewDataSource _dataSource;

        #region MonoBehaviour Calls
        /// <summary>
        /// Subscribing through ViewShowHideHelper is what delivers OnViewShowBegin, and OnDestroy
        /// removes the subscription.
        /// </summary>
        void Awake()
        {
            var viewShowHideHelper = this.GetOrAddComponent<ViewShowHideHelper>();
            viewShowHideHelper.Subscribe(this);
        }
        
        void OnDestroy()
        {
            GetComponent<ViewShowHideHelper>().Unsubscribe(this);
        }

        // Have to defer presenting displaying the data until the element size data is updated.
        public void OnViewShowBegin(GameObject view)
        {
            _dataSource.PresentCollectionViewController(_collectionView);
        }
        
        #endregion

        public void Configure (ISocialViewDataSource dataSource)
        {
            _dataSource = dataSource;
            // Each Configure resets select-all to on, matching the controller selecting every
            // element when the collection is presented.
            _selectAllToggle.isOn = true;
            _executeButtonLabel.text = _dataSource.ExecuteButtonText;
        }

        public void UpdateSelectAll(bool toggleOn)
        {
            _selectAllToggle.SetIsOn(toggleOn);
        }

        #region On View Button Pressed
        public void OnClosePressed()
        {
            _dataSource.OnClosePressed();
        }
        
        public void OnToggle(bool toggleOn)
        {
            // Toggle changes are forwarded only when WasTouched reports a touch, so a change not
            // made by touch neither selects nor clears items.
            if(!_selectAllToggle.WasTouched())
                return;
            
            _dataSource.OnToggle(toggleOn);
        }
        
        public void OnExecuteButtonPressed()
        {
            _dataSource.OnExecuteButtonPressed();
        }
        #endregion
        
        #region Collection Delegate Callbacks
        public void ReloadIndex(int index)
        {
            // Reloads a single row, so one element can redraw without reloading the whole
            // collection.
            _collectionView.ReloadIndex(index);
        }
        #endregion
    }
}

using UnityEngine;

namespace Belsavel.UI
{
    /// <summary>
    /// This module is specifically used for the loading views that we want a reference to even after the loading
    /// screen has been presented.  The only change that will take place is if this view is updated, it will 
    /// delete the old view and properly set the new one.
    /// </summary>
    public abstract class UniqueChildViewHolder : MonoBehaviour
    {
        #region Member Variables
        
        private GameObject _uniqueView;

        public GameObject UniqueView
        {
            get
            {
                return _uniqueView;
            }
        }
        
        #endregion
        
        /// <summary>
        /// Passing the view already held keeps it; any other value destroys the old one, and null
        /// clears the reference.
        /// </summary>
        public void UpdateUniqueView(GameObject uniqueView)
        {
            if (_uniqueView != null && _uniqueView != uniqueView)
                Destroy(_uniqueView);

            _uniqueView = uniqueView;
        }
    }
}

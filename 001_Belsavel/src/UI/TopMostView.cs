/*
 * Keeps its GameObject as the top view of its parent ViewManager, checking every frame and moving
 * it to the top whenever another view has been placed above it.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class TopMostView : MonoBehaviour
    {
        #region Member Variables

        private ViewManager _parentViewManager;

        #endregion

        #region UnityEngine Methods

        private void Update()
        {
            // Runs every frame and needs a parent ViewManager; a missing one is looked up again on
            // each call.
            if (!ParentViewManager.IsTopView(gameObject))
            {
                ParentViewManager.MoveToTop(gameObject);
            }
        }

        #endregion

        #region Member Properties

        /// <summary>
        /// Cached once found; stays null while there is no ancestor manager.
        /// </summary>
        private ViewManager ParentViewManager
        {
            get
            {
                if (_parentViewManager == null)
                {
                    _parentViewManager = ViewManager.GetParentViewManager(transform);
                }

                return _parentViewManager;
            }
        }

        #endregion
    }
}

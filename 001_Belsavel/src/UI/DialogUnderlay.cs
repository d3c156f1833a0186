/*
 * Places one shared underlay object beneath the right open dialog in a ViewManager. The static
 * UpdateUnderlay finds the first DialogUnderlay under the manager, or creates one. The instance
 * then lists the manager's IDialog views and drops those that are hiding, hidden or dismissed. If
 * enough dialogs remain, it takes the last entry in the list. It moves itself below that dialog
 * and shows itself; if no dialog qualifies, it hides or detaches itself.
 * _shouldUnderlayBottomDialog decides whether one open dialog is enough or two are needed.
 */
using UnityEngine;
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.UI
{
    public class DialogUnderlay : MonoBehaviour
    {
        #region Constants
        
        private const string _underlayName = "Dialog Underlay";

        #endregion Constants

        #region Member Variables

        [SerializeField]
        private bool _shouldUnderlayBottomDialog;
        /// <summary>
        /// The minimum number of open dialogs before the underlay appears: 1 when
        /// _shouldUnderlayBottomDialog is set, otherwise 2. It is set in Awake.
        /// </summary>
        private int _dialogUnderlayCount;

        #endregion

        #region UnityEngine Methods

        public static void UpdateUnderlay(ViewManager parentViewManager, bool isRemovingDialog)
        {
            // Inactive children are included, so a hidden underlay is still found and reused
            // rather than created again.
            var underlay = parentViewManager.GetComponentsInChildren<DialogUnderlay>(true).GetFirst();

            if (underlay == null)
            {
                // The object is created through the manager under the underlay name; the callback
                // receives it once it exists.
                parentViewManager.Create(_underlayName,
                    (GameObject underlayObj) =>
                    {
                        var underlayArray = parentViewManager.GetComponentsInChildren<DialogUnderlay>(true);

                        // Keeps only index 0 and destroys any extras. For example, with three
                        // underlays found, indices 2 and 1 are destroyed.
                        for (int i = underlayArray.Length - 1; i >= 1; i--)
                        {
                            Destroy(underlayArray[i].gameObject);
                        }

                        underlay = underlayArray[0];
                        underlay.UpdateUnderlay(parentViewManager);
                    }
                );
            }
            else
            {
                underlay.UpdateUnderlay(parentViewManager);
            }
        }

        private void Awake()
        {
            if (_shouldUnderlayBottomDialog)
            {
                _dialogUnderlayCount = 1;
            }
            else
            {
                _dialogUnderlayCount = 2;
            }
        }

        #endregion

        #region Private Methods

        private void UpdateUnderlay(ViewManager parentViewManager)
        {
            List<IDialog> dialogs = parentViewManager.GetViewComponentsList<IDialog>();

            // Walks backwards so that RemoveAt does not shift entries that have not been checked
            // yet.
            for (int i = dialogs.Count - 1; i >= 0; i--)
            {
                if (dialogs[i].DialogViewState() == ViewShowHideHelper.ViewState.ViewStateHiding ||
                    dialogs[i].DialogViewState() == ViewShowHideHelper.ViewState.ViewStateHidden ||
                    dialogs[i].DialogViewState() == ViewShowHideHelper.ViewState.ViewStateDismissed)
                {
                    dialogs.RemoveAt(i);
                }
            }

            IDialog dialog = null;
            // For example, with _dialogUnderlayCount 2 and open dialogs [A, B], the underlay goes
            // under B. With only [A], dialog stays null and the underlay hides.
            if (dialogs.Count >= _dialogUnderlayCount) // get the appropriate underlay dialog
            {
                dialog = dialogs[dialogs.Count - 1];
            }

            UpdateInHierarchy(dialog);
        }

        /// <summary>
        /// Uses the view's ViewShowHideHelper if it has one; otherwise it attaches or detaches the
        /// GameObject directly on ViewManagerRegistry.MainViewManager.
        /// </summary>
        private void UpdateInHierarchy(IDialog newTopDialog)
        {
            ViewShowHideHelper showHideHelper = GetComponent<ViewShowHideHelper>();

            // A null dialog, or an IDialog that is not a Component, gives null here and is handled
            // as "no dialog".
            Component dialogComponent = newTopDialog as Component;
            if (dialogComponent != null)
            {
                // Moves the underlay within MainViewManager, not within the parentViewManager
                // passed to UpdateUnderlay.
                ViewManagerRegistry.MainViewManager.MoveBelowView(gameObject, dialogComponent.gameObject);

                if (showHideHelper != null)
                {
                    showHideHelper.DoShowView();
                }
                else
                {
                    ViewManagerRegistry.MainViewManager.AttachView(gameObject);
                }
            }
            else
            {
                if(showHideHelper != null)
                {
                    showHideHelper.DoHideView();
                }
                else
                {
                    ViewManagerRegistry.MainViewManager.DetachView(gameObject);
                }
            }
        }

        #endregion
	}
}

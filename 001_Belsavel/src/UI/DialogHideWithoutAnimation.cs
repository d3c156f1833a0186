using System.Collections;
using UnityEngine;

namespace Belsavel.UI
{
    // used for dialogs (usually full-screen interstitial type dialogs) that have animations upon opening but immediately close after a delay without any animation

    public class DialogHideWithoutAnimation : MonoBehaviour
    {
        #region Member Variables

        public float destructionDelay;

        #endregion

        #region UnityEngine Methods

        private void Start()
        {
            // Removing the animator delegate before any hide means the later Hide has no hide
            // animation.
            AnimatorShowHideDelegate animatorDelegate = this.gameObject.GetComponent<AnimatorShowHideDelegate>();
            Destroy(animatorDelegate);

            StartCoroutine(HideDialogCoroutine());
        }

        #endregion

        #region CoRoutines

        private IEnumerator HideDialogCoroutine()
        {
            // Delay in seconds; zero or less hides on the next frame.
            yield return new WaitForSeconds(destructionDelay);

            Dialog dialog = this.gameObject.GetComponent<Dialog>();

            // Does nothing if this object has no Dialog.
            if (dialog != null)
            {
                dialog.Hide();
            }
        }
        #endregion
    }
}

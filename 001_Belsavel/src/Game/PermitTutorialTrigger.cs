using System;
using UnityEngine;

namespace Belsavel.Game
{
    /// <summary>
    /// Sits on the dialog that shows a permit earned: triggering it tells the listeners that the
    /// dialog is up, and the tutorial initiator plays the permit tutorial.
    /// </summary>
    public class PermitTutorialTrigger : MonoBehaviour
    {
        public static event Action PermitEarnedDialogShown = delegate { };

        public void TriggerTutorial(GameObject permitDialog)
        {
            PermitEarnedDialogShown();
        }
    }
}

using Belsavel.Core;
using Belsavel.QuestActions;
using UnityEngine;

namespace Belsavel.UI
{
    /// <summary>
    /// Sends a task action to the QuestActionManager
    /// </summary>
    public class UIStringToQuestAction : MonoBehaviour
    {
        [SerializeField]
        private string _stringAction;

        /// <summary>
        /// Triggers the quest action manager to perform
        /// </summary>
        public void OnTrigger()
        {
            // A blank action sends nothing, so an unset button is harmless.
            if (!string.IsNullOrEmpty(_stringAction))
            {
                Singleton<QuestActionManager>.Instance.PerformAction(_stringAction);
            }
        }
        
        /// <summary>
        /// Gets the string action.
        /// </summary>
        /// <value>The string action.</value>
        public string StringAction
        {
            get
            {
                return _stringAction;
            }
        }
    }
}

/*
 * Copies a state name, an animator parameter name and its value, each a string, from the message's
 * state info when constructed with a message; the parameterless constructor leaves all three null.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Tutorials
{
    public class TutorialActionStateInfo : ITutorialActionInfo
    {
        public TutorialActionStateInfo()
        {
        }

        public TutorialActionStateInfo(TutorialActionMessage message)
        {
            LoadFromMessage(message);
        }

        public string StateName { get; private set; }
        public string AnimatorParameter { get; private set; }
        public string ParameterValue { get; private set; }

        public void LoadFromMessage(TutorialActionMessage message)
        {
            StateName = message.stateInfo.stateName;
            AnimatorParameter = message.stateInfo.animatorParameter;
            ParameterValue = message.stateInfo.parameterValue;
        }
    }
}

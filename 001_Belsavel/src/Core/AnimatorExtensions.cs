namespace Belsavel.Core
{
    using UnityEngine;

    // Extension methods for the Animator class
    public static class AnimatorExtensions
    {
        /// <summary>
        /// True when the animator's controller defines a parameter of that name and type, so
        /// setting it will not log a missing parameter.
        /// </summary>
        public static bool HasParameterOfType(this Animator animator, string name, AnimatorControllerParameterType type)
        {
            foreach (var parameter in animator.parameters)
            {
                if (parameter.type == type && parameter.name == name)
                {
                    return true;
                }
            }

            return false;
        }
    }
}

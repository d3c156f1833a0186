/*
 * Base animator state giving subclasses the citizen their callbacks drive.
 */
using UnityEngine;

namespace Belsavel.Game
{
    public class CitizenStateMachineBehaviour : StateMachineBehaviour
    {
        public CitizenBehaviour Citizen { get; set; }
    }
}

using UnityEngine;
using Belsavel.Items;

namespace Belsavel.Game
{
    /// <summary>
    /// Marks one entity of a cell's item (a department, a train queue ...) with the message that
    /// describes it.
    /// </summary>
    public class EntityBehaviour : MonoBehaviour
    {
        public EntityMessage EntityMessage { get; set; }
    }
}

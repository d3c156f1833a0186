using UnityEngine;
using Belsavel.Library;
using Belsavel.Library.IO;
using Belsavel.UI;
using Belsavel.UI.AssetUI;

namespace Belsavel.Game
{
    /// <summary>
    /// Links a scene object to its game entity.
    /// </summary>
    public interface IEntityBehaviour
    {
        int EntityId {get;}
        /// <summary>
        /// The transform that the object is positioned, rotated or attached around.
        /// </summary>
        Transform Pivot {get;}
    }
}

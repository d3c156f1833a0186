using UnityEngine;

namespace Belsavel.Core {
    /// <summary>
    /// The editor lets the field be edited only while the game is not playing.
    /// </summary>
    public class DisableInspectorOnPlayAttribute : PropertyAttribute {
    }
}

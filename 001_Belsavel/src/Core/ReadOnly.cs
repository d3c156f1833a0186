using UnityEngine;

namespace Belsavel.Core {
    /// <summary>
    /// The editor shows the field's value but does not let it be edited.
    /// </summary>
    public class ReadOnlyAttribute : PropertyAttribute {
    }
}

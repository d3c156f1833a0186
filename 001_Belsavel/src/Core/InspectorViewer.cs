using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// Contains configurations for the <see cref="InspectorViewer"/>.
    /// </summary>
    public class InspectorViewer : Singleton<InspectorViewer>
    {
        /// <summary>
        /// The types to show the inspectors for.
        /// </summary>
        public List<string> inspectableTypes;

        /// <summary>
        /// Should the inspector redraw it's information every frame?
        /// </summary>
        public bool refreshEveryFrame;
    }
}

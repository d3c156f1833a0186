using System;

namespace Belsavel.Core {
    /// <summary>
    /// The editor shows a button that calls this method; without a label the button shows the
    /// method's name.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public class MakeInspectorButtonAttribute : Attribute {
        public readonly string label;

        public MakeInspectorButtonAttribute(string label = null) {
            this.label = label;
        }
    }
}

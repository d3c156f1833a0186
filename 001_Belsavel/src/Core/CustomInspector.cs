using System;

namespace Belsavel.Core {
    /// <summary>
    /// The editor draws this class with the game's own inspector (buttons for MakeInspectorButton
    /// methods, greyed fields for ReadOnly and DisableInspectorOnPlay).
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class CustomInspectorAttribute : Attribute {
    }
}

/*
 * Unity event-system handler notified when the prefab editor's animation mode changes.
 */
using UnityEngine.EventSystems;

namespace Belsavel.Core.Prefabs
{
    public interface IPrefabEditorAnimationModeChangedHandler : IEventSystemHandler
    {
        void OnAnimationModeChanged();
    }
}

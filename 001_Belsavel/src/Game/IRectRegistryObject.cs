/*
 * Supplies a string key and a Unity Rect value for a registry entry.
 */
namespace Belsavel.Game
{
    public interface IRectRegistryObject
    {
        string GetRectRegistryKey();
        UnityEngine.Rect GetRectRegistryValue();
    }
}

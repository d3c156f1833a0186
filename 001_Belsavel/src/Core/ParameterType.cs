/*
 * Mirrors the four Unity Animator parameter kinds: int, float, bool, and trigger.
 */
namespace Belsavel.Core
{
    public enum ParameterType
    {
        Int,
        Float,
        Bool,
        Trigger
    }
}

/*
 * Exposes a named selection mode as a string for the input-handling code.
 */
namespace Belsavel.InputHandling
{
    public interface ISelectionMode
    {
        string SelectionMode { get; }
    }
}

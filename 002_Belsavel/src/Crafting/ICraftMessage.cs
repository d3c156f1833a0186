/*
 * Lets craft variants expose their underlying CraftMessage through BaseCraft.
 */
namespace Belsavel.Crafting
{
    public interface ICraftMessage
    {
        CraftMessage BaseCraft { get; }
    }
}

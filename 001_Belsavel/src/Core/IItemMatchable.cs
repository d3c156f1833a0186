/*
 * A matchable object that also identifies itself by an integer item ID.
 */
namespace Belsavel.Core
{
    public interface IItemMatchable : IMatchable
    {
        int ItemId { get; }
    }
}

/*
 * Exposes a single read-only integer item id to its consumers.
 */
namespace Belsavel.Game
{
    public interface IItemIdDatasource
    {
        int ItemId { get; }
    }
}

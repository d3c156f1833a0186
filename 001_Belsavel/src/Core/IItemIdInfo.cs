/*
 * Exposes an integer item identifier for whatever object implements it.
 */
namespace Belsavel.Core
{
    public interface IItemIdInfo
    {
        int ItemId { get; }
    }
}

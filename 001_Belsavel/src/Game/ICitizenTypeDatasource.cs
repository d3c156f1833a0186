/*
 * Provides a citizen type as a raw integer rather than the CitizenType enum.
 */
namespace Belsavel.Game
{
    public interface ICitizenTypeDatasource
    {
        int CitizenType { get; }
    }
}

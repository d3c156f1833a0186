/*
 * Provides the current city hall level as an integer.
 */
namespace Belsavel.Game
{
    public interface ICityHallLevelDatasource
    {
        int CityHallLevel { get; }
    }
}

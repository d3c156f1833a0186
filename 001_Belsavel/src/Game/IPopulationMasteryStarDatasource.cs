/*
 * Returns population progress and mastery star progress, each as a float.
 */
namespace Belsavel.Game
{
    public interface IPopulationMasteryStarDatasource
    {
        float PopulationProgress();
        float MasteryStarProgress();
    }
}

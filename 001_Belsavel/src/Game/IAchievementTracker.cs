/*
 * Achievement tracking that is switched on with Start and off with Stop.
 */
namespace Belsavel.Game
{
    public interface IAchievementTracker
    {
        void Start();
        void Stop();
    }
}

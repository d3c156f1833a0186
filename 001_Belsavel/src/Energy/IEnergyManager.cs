/*
 * Current and maximum energy, changes that may exceed the maximum, and refill timers.
 */
namespace Belsavel.Energy
{
    public interface IEnergyManager
    {
        int Energy();
        int MaxEnergy();
        int AddToEnergy(int change, bool allowOverMax);
        int TimeUntilNextEnergy();
        int TimeUntilFullEnergy();
    }
}

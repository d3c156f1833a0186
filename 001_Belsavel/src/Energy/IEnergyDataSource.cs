/*
 * Energy regeneration settings: recovery time and the amount added per recovery.
 */
namespace Belsavel.Energy
{
    public interface IEnergyDataSource
    {
        int EnergyRecoveryTime();
        int EnergyIncrement();
    }
}

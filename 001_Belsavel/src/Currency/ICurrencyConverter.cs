/*
 * Computes a fertilize cost prorated by maturity and remaining time; the interval defaults to one.
 */
namespace Belsavel.Currency
{
    public interface ICurrencyConverter
    {
        int ProratedFertilizeCost(int maturity, int baseFertilizeCost, int secondsToMaturity, int timeInterval = 1);
    }
}

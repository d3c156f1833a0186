/*
 * Citizen art categories numbered from one, with the same values as CitizenType.
 */
namespace Belsavel.Game
{
    public enum CitizenArtType
    {
        RegularCitizen = 1,
        TransientCitizen = 2,
        TimedOrderCitizen = 3, // deprecated
        QuestCitizen = 4
    }
}

/*
 * Citizen categories with fixed values starting at one, matching CitizenArtType.
 */
namespace Belsavel.Game
{
    public enum CitizenType
    {
        RegularCitizen = 1,
        TransientCitizen = 2,
        TimedOrderCitizen = 3,// deprecated
        QuestCitizen = 4
    }
}

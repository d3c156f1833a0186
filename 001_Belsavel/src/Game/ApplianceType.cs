/*
 * Appliance kinds with explicit values; Mixer is 16, not the next sequential number.
 */
namespace Belsavel.Game
{
    public enum ApplianceType
    {
        None = 0,
        Oven = 1,
        Mixer = 16
    }
}

/*
 * Lists train animation actions numbered 0 to 3, with ANIMATE_IN first and NONE last.
 */
namespace Belsavel.Game
{
    public enum TrainAnimationAction
    {
        ANIMATE_IN = 0,
        IDLE,
        ANIMATE_OUT,
        NONE
    }
}

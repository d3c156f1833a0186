/*
 * Parameterless callback, used by IViewShowHideDelegate for show and hide completion.
 */
namespace Belsavel.UI
{
    public delegate void StateEventCallback();
}

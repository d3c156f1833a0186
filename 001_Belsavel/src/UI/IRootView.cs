/*
 * Root view exposing its parent ViewManager, its show/hide helper and its GameObject.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public interface IRootView
    {
        ViewManager ParentViewManager { get; }
        ViewShowHideHelper ShowHideHelper { get; }
        GameObject GameObject { get; }
    }
}

/*
 * Flying object view configured with FlyingObjectViewConfig; it exposes its GameObject and can
 * hide.
 */
using UnityEngine;
using Belsavel.Core;

namespace Belsavel.UI
{
    public interface IFlyingObjectView : IConfigurable<FlyingObjectViewConfig>
    {
        GameObject gameObject { get; }
        void Hide();
    }
}

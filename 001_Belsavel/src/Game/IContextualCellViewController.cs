/*
 * Contextual cell view configured with a MonoBehaviour and able to present and dismiss itself.
 */
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game
{
    public interface IContextualCellViewController : IConfigurable<MonoBehaviour>
    {
        void Present();
        void Dismiss();
    }
}

/*
 * Destroys its own game object once the clip value reaches 1, and only in play mode.
 */
using UnityEngine;

namespace Belsavel.UI
{
    public class TweenDestroy : TweenBase
    {
        public override void UpdateTween(float clipTime)
        {
            if (Application.isPlaying)
            {
                if (clipTime >= 1.0f)
                {
                    Destroy(gameObject);
                }
            }
        }
    }
}

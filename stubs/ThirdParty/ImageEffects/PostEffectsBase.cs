// Stands in for Unity's Standard Assets image effects (UnityStandardAssets.ImageEffects): the base
// of the effects a camera snapshot runs through. The tree holds ImageEffectBase and Grayscale of
// this namespace itself; this is the one it lacks. Nothing is drawn here, so an effect leaves the
// texture as it is.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : MonoBehaviour
    {
        public virtual void ApplyEffect(RenderTexture source, RenderTexture destination)
        {
        }
    }
}

/*
 * Full-screen image effect. On each camera render it copies the ramp texture and offset into the
 * material as _RampTex and _RampOffset, then blits source to destination through that material. It
 * also runs in the editor.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[ExecuteInEditMode]
	[AddComponentMenu("Image Effects/Color Adjustments/Grayscale")]
	public class Grayscale : ImageEffectBase
	{
		public Texture textureRamp;
		public float rampOffset;
		public Grayscale()
		{
		}
		private void OnRenderImage(RenderTexture source, RenderTexture destination)
		{
			this.material.SetTexture("_RampTex", this.textureRamp);
			this.material.SetFloat("_RampOffset", this.rampOffset);
			Graphics.Blit(source, destination, this.material);
		}
	}
}

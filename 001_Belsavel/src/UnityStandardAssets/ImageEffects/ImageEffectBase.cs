/*
 * Camera image effect base. Start disables the component when image effects or the shader are
 * unsupported. The material is built lazily from the shader and destroyed on disable, so the next
 * access rebuilds it.
 */
using UnityEngine;



namespace UnityStandardAssets.ImageEffects
{
	[AddComponentMenu("")]
	[RequireComponent (typeof (Camera))]
	public class ImageEffectBase : MonoBehaviour
	{

		public Shader shader;
		private Material m_Material;

		protected virtual void Start ()
		{
			if (!SystemInfo.supportsImageEffects)
			{
				enabled = false;
				return;
			}

			if (shader == null || !shader.isSupported)
				enabled = false;
		}

		protected Material material
		{
			get
			{
				if (m_Material == null)
				{
					m_Material = new Material(shader);
					// Keeps the runtime material out of the hierarchy and out of saved scenes.
					m_Material.hideFlags = HideFlags.HideAndDontSave;
				}			
				return m_Material;
			}
		}

		protected virtual void OnDisable()
		{
			if (m_Material)
			{
				DestroyImmediate(m_Material);
			}
		}
	}

}

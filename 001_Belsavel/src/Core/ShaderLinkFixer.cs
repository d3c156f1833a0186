/*
 * On Start, gives each shared material on this object's renderer the shader that Shader.Find
 * returns for the same name, then removes itself. A material keeps its current shader when the
 * lookup fails.
 */
using UnityEngine;

namespace Belsavel.Core
{
    public class ShaderLinkFixer : MonoBehaviour
    {
        private void Start()
        {
            Renderer renderer = gameObject.GetComponent<Renderer>();

            if (renderer == null || renderer.sharedMaterials == null)
            {
                Destroy(this);
                return;
            }

            // sharedMaterials holds the material assets themselves, so the change reaches every
            // renderer that uses them.
            Material[] materials = renderer.sharedMaterials;

            string[] shaderNames = new string[materials.Length];

            for (int n = 0; n < materials.Length; n++)
            {
                shaderNames[n] = materials[n].shader.name;
            }

            for (int n = 0; n < materials.Length; n++)
            {
                Shader updatedShader = Shader.Find(shaderNames[n]);
                if (updatedShader != null)
                {
                    materials[n].shader = updatedShader;
                }
            }
            Destroy(this);
        }
    }
}

using System.Collections.Generic;
using UnityEngine;
using Belsavel.CellBoard;

namespace Belsavel.Game
{
    /// <summary>
    /// Makes a cell's art pulse while it is moved to a valid spot: its diffuse materials are drawn
    /// with the pulse shader until the effect is disabled.
    /// </summary>
    [RequireComponent(typeof(Cell))]
    public class CellPulseEffect : MonoBehaviour
    {
        private const string kDiffuseShaderName = "Mobile/Diffuse";
        private const string kPulseShaderName = "Custom/Pulse DiffuseBRDF";

        private Dictionary<Material, Shader> _pulsingMaterials = new Dictionary<Material, Shader>();

        /// <summary>
        /// Enables the effect and turns every diffuse material of the art to the pulse shader.
        /// </summary>
        public void ApplyPulseShader()
        {
            enabled = true;

            Shader pulseShader = Shader.Find(kPulseShaderName);
            Cell cell = GetComponent<Cell>();
            if (pulseShader == null || cell.item == null)
            {
                return;
            }

            foreach (Renderer renderer in cell.item.GetComponentsInChildren<Renderer>(true))
            {
                Material material = renderer.sharedMaterial;
                if (material == null || material.shader == null || material.shader.name != kDiffuseShaderName)
                {
                    continue;
                }
                _pulsingMaterials[material] = material.shader;
                material.shader = pulseShader;
            }
        }

        /// <summary>
        /// Gives the pulsing materials their own shader back.
        /// </summary>
        void OnDisable()
        {
            foreach (KeyValuePair<Material, Shader> pulsingMaterial in _pulsingMaterials)
            {
                if (pulsingMaterial.Key != null)
                {
                    pulsingMaterial.Key.shader = pulsingMaterial.Value;
                }
            }
            _pulsingMaterials.Clear();
        }
    }
}

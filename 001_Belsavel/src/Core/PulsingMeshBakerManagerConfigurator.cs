/*
 * Gives the manager's skinned mesh its own copy of the material. It can then switch the copy to a
 * named shader with pulse settings and load a BRDF texture into _BrdfMap.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Belsavel.Core
{
    public class PulsingMeshBakerManagerConfigurator : MeshBakerManagerConfigurator
    {
        public string replaceShaderName;
        public string meshbakerBrdfTexture;

        /// <summary>
        /// Written to the shader's _Frequency and _MaxGlow floats, and only when the replacement
        /// shader is found.
        /// </summary>
        public float kPulseFrequency = 100.0f;
        public float kPulseMaxGlow = .07f;

        public override IEnumerator Configure(MeshBakerManager meshBakerManager)
        {
            // The edits below go to this new copy, not to the material assigned before. Each
            // Configure call, including a relink after a Board update, copies the current material
            // again.
            Material materialCopy = new Material(meshBakerManager.skinnedMesh.sharedMaterial);
            meshBakerManager.skinnedMesh.sharedMaterial = materialCopy;
            // Apply pulsing shader and assets
            if (!String.IsNullOrEmpty(replaceShaderName))
            {
                Shader replaceShader = Shader.Find(replaceShaderName);
                if (replaceShader != null)
                {
                    meshBakerManager.skinnedMesh.sharedMaterial.shader = replaceShader;
                    meshBakerManager.skinnedMesh.sharedMaterial.SetFloat("_MaxGlow", kPulseMaxGlow);
                    meshBakerManager.skinnedMesh.sharedMaterial.SetFloat("_Frequency", kPulseFrequency);
                }
                else
                {
                    // A missing shader ends configuration here, so the BRDF texture is not loaded
                    // either.
                    yield break;
                }
            }

            if (!String.IsNullOrEmpty(meshbakerBrdfTexture))
            {
                AssetLoadRequest texturelRequest = AssetManager.Instance.LoadAsset(meshbakerBrdfTexture + ".png");
                yield return StartCoroutine(texturelRequest);
                if (String.IsNullOrEmpty(texturelRequest.Error))
                {
                    Texture brdfTexture = texturelRequest.Asset<Texture>();
                    meshBakerManager.skinnedMesh.sharedMaterial.SetTexture("_BrdfMap", brdfTexture);
                }
                else
                {
                    yield break;
                }
            }
        }
    }
}

/*
 * When a texture name is set, loads "<name>.png" through the asset manager and assigns it as
 * _BrdfMap on the manager's skinned mesh material.
 */
using System;
using System.Collections;
using UnityEngine;

namespace Belsavel.Core
{
    public class BRDFMeshBakerManagerConfigurator : MeshBakerManagerConfigurator
    {
        public string meshbakerBrdfTexture;

        public override IEnumerator Configure(MeshBakerManager meshBakerManager)
        {
            if (!String.IsNullOrEmpty(meshbakerBrdfTexture))
            {
                AssetLoadRequest texturelRequest = AssetManager.Instance.LoadAsset(meshbakerBrdfTexture + ".png");
                yield return StartCoroutine(texturelRequest);
                // On a load error nothing is assigned, but LinkAssets still marks the manager
                // linked after this coroutine ends.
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

/*
 * Keeps the listed MeshBakerManagers paused from Awake until the feature preloader reports that
 * loading has finished, then resumes them and removes itself. Changes queued meanwhile stay dirty
 * and bake on the first LateUpdate after resuming.
 */
using UnityEngine;
using Belsavel.Core.Initialization;

namespace Belsavel.Core
{
    public class PauseMeshBakerDuringFeatureLoading : MonoBehaviour
    {
        [SerializeField]
        private FeaturePreloadingBehaviour _featurePreloader;
        [SerializeField]
        private MeshBakerManager[] _meshBakerManagers;

        private void Awake()
        {
            // Without a preloader or managers this only removes the component, so no manager is
            // paused.
            if(_featurePreloader == null || _meshBakerManagers == null || _meshBakerManagers.Length == 0)
            {
                Destroy(this);
                return;
            }

            _featurePreloader.OnFeaturesFinishedLoading.AddListener(HandleFeatureFinishedLoading);

            foreach (MeshBakerManager manager in _meshBakerManagers)
            {
                manager.PauseBaking();
            }
        }

        private void HandleFeatureFinishedLoading()
        {
            _featurePreloader.OnFeaturesFinishedLoading.RemoveListener(HandleFeatureFinishedLoading);

            foreach (MeshBakerManager manager in _meshBakerManagers)
            {
                manager.ResumeBaking();
            }

            Destroy(this);
        }

    }

}

/*
 * Takes a fresh snapshot of scene statistics each time it is flushed: all loaded GameObjects,
 * active ones, visible renderers with their distinct shared materials and shaders, and the
 * vertices of meshes behind visible renderers. The only state is the enable flag. HasData just
 * reports that flag, so FlushData returns null while tracking is disabled and builds a new message
 * on every call while it is enabled. Nothing carries over from one call to the next.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.PerformanceTracking.ChangeEvents;
using UnityEngine;

namespace Belsavel.PerformanceTracking
{
    
    public class PerformanceDiagnosticsServerTracker : MonoBehaviour
    {
        public bool IsTrackingEnabled { get; private set; }

        public bool HasData()
        {
            return IsTrackingEnabled;
        }

        protected void StopTracking()
        {
            IsTrackingEnabled = false;
        }

        protected void StartTracking()
        {
            if (IsTrackingEnabled)
            {
                StopTracking();
            }

            IsTrackingEnabled = true;
        }

        public void SetEnableTracking(bool enabled)
        {
            // Does nothing when the tracker is already in the requested state.
            if (IsTrackingEnabled != enabled)
            {
                if (enabled)
                {
                    StartTracking();
                }
                else
                {
                    StopTracking();
                }
            }
        }
                
        public PerformanceDiagnosticsMessage FlushData()
        {
            if (!HasData())
            {
                return null;
            }                
            
            PerformanceDiagnosticsMessage data = new PerformanceDiagnosticsMessage();
            // Resources.FindObjectsOfTypeAll also counts inactive objects and loaded assets, while
            // the next line counts only active scene objects.
            data.gameObjects = Resources.FindObjectsOfTypeAll(typeof(GameObject)).Length;
            data.activeGameObjects = Object.FindObjectsOfType(typeof(GameObject)).Length;

            HashSet<Material> visibleMaterials = new HashSet<Material>();
            HashSet<Shader> visibleShaders = new HashSet<Shader>();
            
            data.visibleRenderers = 0;
            Renderer[] renderers = Object.FindObjectsOfType(typeof(Renderer)) as Renderer[];
            for (int i = 0; i < renderers.Length; i++)
            {
                if (renderers[i].isVisible)
                {
                    data.visibleRenderers++;
                    // The sets collapse materials and shaders that several visible renderers
                    // share, so the counts are of distinct objects.
                    visibleMaterials.Add(renderers[i].sharedMaterial);
                    visibleShaders.Add(renderers[i].sharedMaterial.shader);
                }
            }

            data.visibleMaterials = visibleMaterials.Count;
            data.visibleShaders = visibleShaders.Count;

            data.visibleVertices = 0;
            MeshFilter[] meshFilters = Object.FindObjectsOfType(typeof(MeshFilter)) as MeshFilter[];
            for (int i = 0; i < meshFilters.Length; i++)
            {
                var renderer = meshFilters[i].GetComponent<Renderer>();
                // Filters without a Renderer or with an off-screen one are skipped.
                if (renderer == null || !renderer.isVisible)
                {
                    continue;
                }
                // Reading .sharedMesh leaves the filter using the mesh asset it already shares.
                Mesh sharedMesh = meshFilters[i].sharedMesh;
                if (sharedMesh != null)
                {
                    // Counted per filter, so one mesh shown by two visible filters adds its
                    // vertices twice.
                    data.visibleVertices += sharedMesh.vertexCount;
                }
            }
            return data;
        }
    }
}

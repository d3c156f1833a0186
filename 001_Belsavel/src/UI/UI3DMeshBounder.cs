/*
 * Computes a model's bounds as the union of the bounds of every shared mesh in its hierarchy,
 * taken from mesh filters and skinned mesh renderers alike, with inactive children included. Mesh
 * bounds are in each mesh's own space, so child transforms are not applied. With no meshes, the
 * result is an empty Bounds at the origin.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Belsavel.UI {
  public class UI3DMeshBounder : IUI3DBounder {
    private GameObject _gameObject;

    public UI3DMeshBounder(GameObject gameObject) {
      _gameObject = gameObject;
    }

    public Bounds LocalBounds {
      get {
        var meshes = GetAllMeshes();
        if (meshes.Count > 0) {
          var bounds = meshes[0].bounds;
          for (var i = 1; i < meshes.Count; i++) {
            bounds.Encapsulate(meshes[i].bounds);
          }
          return bounds;
        }
        return new Bounds();
      }
    }

    private List<Mesh> GetAllMeshes() {
      var meshes = new List<Mesh>();
      var meshFilters = _gameObject.GetComponentsInChildren<MeshFilter>(includeInactive: true);

      for (var i = 0; i < meshFilters.Length; i++) {
        if (meshFilters[i].sharedMesh != null) {
          meshes.Add(meshFilters[i].sharedMesh);
        }
      }

      var skinnedMeshRenderers = _gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(includeInactive: true);
      
      for (var i = 0; i < skinnedMeshRenderers.Length; i++) {
        if (skinnedMeshRenderers[i].sharedMesh != null) {
          meshes.Add(skinnedMeshRenderers[i].sharedMesh);
        }
      }
      return meshes;
    }
  }

}

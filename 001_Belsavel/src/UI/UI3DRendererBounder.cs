/*
 * Computes a model's bounds from the world bounds of all its renderers except particle renderers,
 * with inactive children included, by briefly putting the object in a neutral pose.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Belsavel.UI {
  public class UI3DRendererBounder : IUI3DBounder {
    private GameObject _gameObject;
    private Transform _transform;

    public UI3DRendererBounder(GameObject gameObject) {
      _gameObject = gameObject;
      _transform = gameObject.transform;
    }

    public Bounds LocalBounds {
      get {
        var scale = _transform.localScale;
        var rotation = _transform.rotation;
        var localPos = _transform.localPosition;

        // With scale, rotation and local position cleared, the renderers' world-axis bounds line
        // up with the object's axes. Only the center is converted into local space, the size stays
        // as measured, and the saved pose is restored before returning.
        _transform.localScale = Vector3.one;
        _transform.rotation = Quaternion.identity;
        _transform.localPosition = Vector3.zero;

        var bounds = GetWorldBounds();
        bounds.center = _transform.InverseTransformPoint(bounds.center);

        _transform.localScale = scale;
        _transform.rotation = rotation;
        _transform.localPosition = localPos;

        return bounds;
      }
    }

    private Bounds GetWorldBounds() {
      var renderers = GetAllRenderers();
      if (renderers.Count > 0) {
        var bounds = renderers[0].bounds;
        for (var i = 1; i < renderers.Count; i++) {
          bounds.Encapsulate(renderers[i].bounds);
        }
        return bounds;
      }
      // With no renderers, an empty Bounds at the world origin is returned.
      return new Bounds();
    }

    private List<Renderer> GetAllRenderers() {
      var renderers = new List<Renderer>();
      var renderersInChildren = _gameObject.GetComponentsInChildren<Renderer>(includeInactive: true);
      for (var i = 0; i < renderersInChildren.Length; i++) {
        if (renderersInChildren[i] is ParticleSystemRenderer) continue;
        renderers.Add(renderersInChildren[i]);        
      }
      return renderers;
    }
  }

}

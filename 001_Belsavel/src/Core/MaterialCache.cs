using UnityEngine;
using System.Collections.Generic;

namespace Belsavel.Core
{
    /// <summary>
    /// Snapshots the shared materials of every renderer under one parent, keyed by renderer name,
    /// so a named set can be put back later. Renderers sharing a name collapse to one entry, the
    /// last one found.
    /// </summary>
    public class MaterialCache
    {
        // Cache a Dictionary<string, Material> that will contain mappings of object name to material
        // for every child in _parent that has a renderer.
        private Dictionary<string, Dictionary<string, Material>> _cache;
        private GameObject _parent;

        public MaterialCache(GameObject parent)
        {
            _parent = parent;
            _cache = new Dictionary<string, Dictionary<string, Material>>();
        }

        public void Clear()
        {
            _cache.Clear();
        }

        public bool Exists(string key)
        {
            return _cache.ContainsKey(key);
        }

        /// <summary>
        /// With overwrite false an existing snapshot is kept untouched; otherwise its dictionary is
        /// reused and refilled rather than replaced.
        /// </summary>
        public void Save(string key, bool overwrite = true)
        {
            if (_parent == null) return;

            if (!overwrite && Exists(key)) return;

            Dictionary<string, Material> dict = null;
            if (_cache.TryGetValue(key, out dict))
            {
                dict.Clear();
            }
            else
            {
                dict = new Dictionary<string, Material>();
                _cache[key] = dict;
            }

            // Inactive children are included, so hidden renderers are saved too. Renderers with no
            // shared material are skipped.
            Renderer[] renderers = _parent.GetComponentsInChildren<Renderer>(true);
            for (int n = 0; n < renderers.Length; n++)
            {
                Renderer renderer = renderers[n];
                if (renderer.sharedMaterial != null)
                {
                    dict[renderer.name] = renderer.sharedMaterial;
                }
            }
        }

        /// <summary>
        /// Does nothing for a null or unknown key. Renderers whose name has no entry keep their
        /// current material.
        /// </summary>
        public void Restore(string key)
        {
            if (_parent == null) return;

            if (key == null || _cache == null || !_cache.ContainsKey(key)) return;

            Dictionary<string, Material> dict = _cache[key];
            Renderer[] renderers = _parent.GetComponentsInChildren<Renderer>(true);
            for (int n = 0; n < renderers.Length; n++)
            {
                Renderer renderer = renderers[n];
                if (_cache.Count > 0)
                {
                    Material material = null;
                    if (!dict.TryGetValue(renderer.name, out material))
                    {
                        continue;
                    }
                    renderer.sharedMaterial = material;

                    // Force the shader to get recompiled so it doesn't rely on 
                    // shaders passed in via the build.  We had an issue where 
                    // a selection shader not compiled by the game was disabling 
                    // lighting.
                    string shaderName = renderer.sharedMaterial.shader.name;
                    // Reassigns the shader found by name, so a shader missing at runtime leaves
                    // the material with whatever Shader.Find returns for that name.
                    renderer.sharedMaterial.shader = Shader.Find(shaderName);

                }
            }
        }
    }
}

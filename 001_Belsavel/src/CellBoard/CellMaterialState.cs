using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.CellBoard
{
    /// <summary>
    /// Swaps the materials of a cell's art to show a state, such as an invalid spot while the cell
    /// is moved, and puts the art's own materials back for the default state. A game decides which
    /// renderers change in SwitchShaders.
    /// </summary>
    [RequireComponent(typeof(Cell))]
    public abstract class CellMaterialState : MonoBehaviour
    {
        public const string DefaultMaterialName = "Default";

        private string _stateName = DefaultMaterialName;
        private Dictionary<Renderer, Material> _defaultMaterials = new Dictionary<Renderer, Material>();

        protected Cell Cell { get; private set; }

        void Awake()
        {
            HandleAwake();
        }

        protected virtual void HandleAwake()
        {
            Cell = GetComponent<Cell>();
        }

        /// <summary>
        /// Does nothing when the state is already shown. The art's own materials are remembered
        /// first, so the default state can bring them back.
        /// </summary>
        protected void ChangeMaterialAndSetState(Material material, string stateName, bool copyTexture, HashSet<string> shaderSet)
        {
            if (_stateName == stateName)
            {
                return;
            }

            RestoreDefaultMaterials();
            foreach (Renderer renderer in Cell.item.GetComponentsInChildren<Renderer>(true))
            {
                _defaultMaterials[renderer] = renderer.sharedMaterial;
            }

            SwitchShaders(material, copyTexture, shaderSet);
            _stateName = stateName;
        }

        /// <summary>
        /// Gives the art back its own materials and records the state.
        /// </summary>
        protected void RestoreState(string stateName)
        {
            if (_stateName == stateName)
            {
                return;
            }

            RestoreDefaultMaterials();
            _stateName = stateName;
        }

        protected abstract void SwitchShaders(Material material, bool copyTexture, HashSet<string> shaderSet);

        private void RestoreDefaultMaterials()
        {
            foreach (KeyValuePair<Renderer, Material> defaultMaterial in _defaultMaterials)
            {
                if (defaultMaterial.Key != null)
                {
                    defaultMaterial.Key.sharedMaterial = defaultMaterial.Value;
                }
            }
            _defaultMaterials.Clear();
        }
    }
}

/*
 * Swaps the materials on a cell item's renderers to give edit-mode feedback: a pulse shader when
 * the selected item's placement is valid, an invalid-location material when it is not, and the
 * default material outside edit mode. Board design mode and cell edit mode both route into one
 * enter/leave pair guarded by a single flag. HandleAwake must run before UpdateMaterials, because
 * it caches the edit handler and pulse effect that UpdateMaterials dereferences. The
 * invalid-location material and the shader filter set are static, so every instance shares them.
 */
using UnityEngine;
using Belsavel.CellBoard;
using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Game.Items;

namespace Belsavel.Game
{
    public class AppCellMaterialState : CellMaterialState
    {
        public static string InvalidLocationName = "InvalidLocation";

        private bool enteredMode = false;
        private EditableItemEditModeHandler _editHandler;
        private CellPulseEffect _pulseEffect;
        private static Material _invalidLocationMaterial;
        private AppCell _appCell;
        /// <summary>
        /// Shader names used as the filter set when switching to the invalid-location material;
        /// SwitchShaderForRenderer skips renderers whose shader name is not in the set.
        /// </summary>
        private static string[] _includeShaders = new string[] { "Mobile/Diffuse", "Custom/Pulse DiffuseBRDF" };

        private static HashSet<string> _shadersToInclude = null;
        /// <summary>
        /// Built from _includeShaders on first access and reused on every later access.
        /// </summary>
        private static HashSet<string> ShadersToInclude
        {
            get
            {
                if(_shadersToInclude == null)
                {
                    _shadersToInclude = new HashSet<string>();
                    for(int i = 0; i < _includeShaders.Length; i++)
                    {
                        _shadersToInclude.Add(_includeShaders[i]);
                    }
                }
                return _shadersToInclude;
            }
        }


        private AppCell AppCell
        {
            get
            {
                // Caches the cast on first use; if Cell is not an AppCell, the field stays null
                // and the cast is retried on each access.
                return _appCell ?? (_appCell = Cell as AppCell);
            }
        }

        protected override void HandleAwake()
        {
            base.HandleAwake();
            if (_invalidLocationMaterial == null)
            {
                // Loaded into a static field, so one load serves every instance; if the asset is
                // missing, the field stays null and the load is tried again on the next Awake.
                _invalidLocationMaterial = (Material)Resources.Load("Material/CellInvalidLocation", typeof(Material));
            }
            _editHandler = gameObject.GetComponent<EditableItemEditModeHandler>();
            // Added if the object lacks one, so the later enable and disable calls always have a
            // component to act on.
            _pulseEffect = gameObject.GetOrAddComponent<CellPulseEffect>();
            enteredMode = false;
        }

        public void UserDidEnterBoardDesignMode()
        {
            EnterEditMode();
        }

        public void UserDidLeaveBoardDesignMode()
        {
            LeaveEditMode();
        }

        public void UserDidEnterCellEditMode()
        {
            EnterEditMode();
        }

        public void UserDidLeaveCellEditMode()
        {
            LeaveEditMode();
        }

        /// <summary>
        /// The flag makes entering idempotent: with both design mode and cell edit mode active, the
        /// second enter does nothing, and a single leave from either mode restores the default even
        /// while the other mode is still on.
        /// </summary>
        private void EnterEditMode()
        {
            if (enteredMode)
            {
                return;
            }
            enteredMode = true;
            UpdateMaterials();
        }

        private void LeaveEditMode()
        {
            if (!enteredMode)
            {
                return;
            }
            enteredMode = false;
            _pulseEffect.enabled = false;
            RestoreState(DefaultMaterialName);
        }

        /// <summary>
        /// Outside edit mode, this resets to the default material unless ignoreEditMode is true;
        /// AppCellItem calls it with no argument after load, so an item that loads outside edit
        /// mode is reset. Inside edit mode, a selected item gets the pulse shader when AppCell
        /// reports valid placement and the invalid-location material otherwise. An unselected item
        /// only has its pulse disabled and keeps its current material.
        /// </summary>
        public void UpdateMaterials(bool ignoreEditMode = false)
        {
            //If we're editing, we want to change our material
            if (!ignoreEditMode && !enteredMode)
            {
                RestoreState(DefaultMaterialName);
                return;
            }

            if (_editHandler.IsSelected)
            {
                if (AppCell.IsItemPlacementValid())
                {
                    _pulseEffect.ApplyPulseShader();
                }
                else
                {
                    // Passing ShadersToInclude limits the swap to renderers that currently use one
                    // of the listed shaders.
                    ChangeMaterialAndSetState(_invalidLocationMaterial, InvalidLocationName, false, ShadersToInclude);
                }
            }
            else
            {
                _pulseEffect.enabled = false;
            }
        }

        /// <summary>
        /// The true argument includes inactive children, so hidden parts of the item are switched
        /// too.
        /// </summary>
        protected override void SwitchShaders(Material material, bool copyTexture, HashSet<string> shaderSet)
        {
            //Get all mesh renderers and skinned mesh renderers otherwise
            var meshRenderers = Cell.item.gameObject.GetComponentsInChildren<MeshRenderer>(true);
            foreach (MeshRenderer renderer in meshRenderers)
            {
                SwitchShaderForRenderer(renderer, material, copyTexture, shaderSet);
            }

            var skinnedMeshRenderers = Cell.item.gameObject.GetComponentsInChildren<SkinnedMeshRenderer>(true);
            foreach (SkinnedMeshRenderer renderer in skinnedMeshRenderers)
            {
                SwitchShaderForRenderer(renderer, material, copyTexture, shaderSet);
            }
        }

        /// <summary>
        /// Skips renderers with no shared material and, when a filter set is given, those whose
        /// shader name is not in it; a null set means no filtering. The main texture is captured
        /// before the swap because assigning sharedMaterial replaces it. With copyTexture set, the
        /// texture is written through renderer.material, which gives this renderer its own material
        /// instance so the shared one keeps its texture.
        /// </summary>
        private void SwitchShaderForRenderer(Renderer renderer, Material material, bool copyTexture, HashSet<string> shaderSet)
        {
            Texture texture = null;
            if (renderer.sharedMaterial == null)
            {
                return;
            }
            if (shaderSet != null && !shaderSet.Contains(renderer.sharedMaterial.shader.name))
            {
                return;
            }
            if (renderer.sharedMaterial.mainTexture != null)
            {
                texture = renderer.sharedMaterial.mainTexture;
            }
            renderer.sharedMaterial = material;
            if (copyTexture && texture != null)
            {
                renderer.material.mainTexture = texture;
            }
        }
    }
}

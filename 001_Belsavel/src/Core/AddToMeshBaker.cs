/*
 * Hands a character's SkinnedMeshRenderer to a MeshBakerManager so it is drawn through the
 * combined baked mesh. Awake finds and hides the renderer, OnEnable adds it to the current manager
 * and OnDisable queues it out. Changing the key moves it between managers. Every manager it was
 * removed from is remembered, so OnDestroy can make each of them drop it and process its removal
 * at once.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace Belsavel.Core
{
    public class AddToMeshBaker : MonoBehaviour
    {
        [SerializeField]
        private GameObject skinnedMeshGeo;

        [SerializeField]
        private string _currentMeshBakerManagerKey;

        private SkinnedMeshRenderer _meshRenderer;

        private MeshBakerManager _currentMeshBakerManager;

        /// <summary>
        /// A set, so a manager the renderer left several times is recorded once and gets one
        /// immediate removal in OnDestroy.
        /// </summary>
        private HashSet<MeshBakerManager> _pendingRemovalMeshBakerManagers = new HashSet<MeshBakerManager>();

        private string MeshBakerManagerKey
        {
            get
            {
                return _currentMeshBakerManagerKey;
            }
            set
            {
                // The registry answers an unknown key with the default manager, so two keys can
                // map to the same manager. The renderer is moved only when the manager actually
                // changes, and only while enabled, since OnEnable adds it to whatever manager is
                // current.
                if(!String.Equals(_currentMeshBakerManagerKey, value))
                {
                    MeshBakerManager manager = MeshBakerManagerRegistry.Instance.GetMeshBakerManager(value);
                    if(_currentMeshBakerManager != manager)
                    {
                        if(isActiveAndEnabled)
                        {
                            _currentMeshBakerManager.RemoveBake(_meshRenderer);
                            _pendingRemovalMeshBakerManagers.Add(_currentMeshBakerManager);

                            manager.AddBake(_meshRenderer);
                        }

                        _currentMeshBakerManager = manager;
                    }
                    _currentMeshBakerManagerKey = value;
                }
            }
        }

        private void Awake()
        {
            if(skinnedMeshGeo == null)
            {
                _meshRenderer = gameObject.GetComponentInChildren<SkinnedMeshRenderer>();
                if(_meshRenderer == null)
                {
                    Destroy(gameObject);
                    return;
                }

                skinnedMeshGeo = _meshRenderer.gameObject;
            }
            else
            {
                _meshRenderer = skinnedMeshGeo.GetComponentInChildren<SkinnedMeshRenderer>();
                if(_meshRenderer == null)
                {
                    Destroy(gameObject);
                    return;
                }
            }

            // The manager enables the renderer again when it bakes it in. Clearing the key makes
            // OnEnable ask the registry for its default manager.
            _meshRenderer.enabled = false;
            _currentMeshBakerManagerKey = String.Empty;
        }

        private void OnEnable()
        {
            _currentMeshBakerManager = MeshBakerManagerRegistry.Instance.GetMeshBakerManager(_currentMeshBakerManagerKey);
            _currentMeshBakerManager.AddBake(_meshRenderer);
        }

        private void OnDisable()
        {
            _currentMeshBakerManager.RemoveBake(_meshRenderer);
            _pendingRemovalMeshBakerManagers.Add(_currentMeshBakerManager);
        }

        private void OnDestroy()
        {
            foreach(MeshBakerManager manager in _pendingRemovalMeshBakerManagers)
            {
                manager.RemoveBake(_meshRenderer, true);
            }
        }

        private void UpdateMeshBakerManagerKey(string key)
        {
            MeshBakerManagerKey = key;
        }
    }
}

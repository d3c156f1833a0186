/*
 * Maps string keys to MeshBakerManagers and chooses a default manager that answers empty or
 * unknown keys. Awake rebuilds the dictionary from two parallel serialized arrays and then picks
 * the default.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Core
{
    public class MeshBakerManagerRegistry : Singleton<MeshBakerManagerRegistry>
    {
        [SerializeField]
        private MeshBakerManagerDict _meshBakerManagerDictionary;

        [SerializeField]
        private MeshBakerManager _defaultManager;

        // Need to add these to serialize the dictionary machine parsed from SerialiazbleDictionary.
        [SerializeField]
        private string[] _meshBakerManagerKeys = new string[0];
        [SerializeField]
        private MeshBakerManager[] _meshBakerManagerValues = new MeshBakerManager[0];

        private void Awake()
        {
            _meshBakerManagerDictionary = new MeshBakerManagerDict ();
            // Keys and values pair up by index, and extra entries in the longer array are ignored;
            // for example, 3 keys and 2 values give 2 entries.
            int countKeys = _meshBakerManagerKeys.Length;
            if(_meshBakerManagerKeys.Length!=_meshBakerManagerValues.Length)
            {
                countKeys = Math.Min(_meshBakerManagerKeys.Length,_meshBakerManagerValues.Length);
            }
            for (int i=0; i<countKeys; ++i)
            {
                _meshBakerManagerDictionary.Add(_meshBakerManagerKeys[i],_meshBakerManagerValues[i]);
            }

            // With no entries, the default is any MeshBakerManager found in the scene. Otherwise
            // an assigned default is kept, and if none is assigned, the first value the dictionary
            // enumerates is used.
            if(_meshBakerManagerDictionary == null || _meshBakerManagerDictionary.Values.Count == 0)
            {
                _defaultManager = FindObjectOfType<MeshBakerManager>();
            }
            else if(_defaultManager == null)
            {
                var enumerator = _meshBakerManagerDictionary.Values.GetEnumerator();
                enumerator.MoveNext();
                _defaultManager = enumerator.Current;
            }
        }

        /// <summary>
        /// Null and empty keys return the default directly, and other keys fall back to it when
        /// they are absent.
        /// </summary>
        public MeshBakerManager GetMeshBakerManager(string key = null)
        {
            if(String.IsNullOrEmpty(key))
            {
                return _defaultManager;
            }

            return _meshBakerManagerDictionary.GetValueOrDefault(key, _defaultManager);
        }
    }
}

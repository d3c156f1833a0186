/*
 * Loads a mesh through AssetManager in a coroutine hosted on a MeshLoader that is added to the
 * target object on demand. The mesh is then assigned to a MeshFilter's shared mesh and reported to
 * an optional callback.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Core
{
	public class MeshLoader : MonoBehaviour
	{
		public static void LoadMeshOnObjectWithMeshFilter(GameObject onObject, string meshName, MeshFilter meshFilter, Action<Mesh> callback = null)
		{
			if (meshFilter == null)
			{
				return;
			}
			if (onObject == null)
			{
				return;
			}
			LoadMeshOnGameObject(onObject, meshName, 
			(Mesh mesh) => 
			{
				if (mesh != null)
				{
					meshFilter.sharedMesh = mesh;
				}
				if (callback != null)
				{
					callback(mesh);
				}
			}
			);
		}
		
		public static void LoadMeshOnGameObject(GameObject gameObject, string meshName, Action<Mesh> callback)
		{
			var meshLoader = gameObject.GetOrAddComponent<MeshLoader>();
			meshLoader.LoadMesh(meshName, callback);
		}

		private void LoadMesh(string meshName, Action<Mesh> callback)
		{
			StartCoroutine(LoadMeshAsync(meshName, callback));
		}

		private static IEnumerator LoadMeshAsync(string meshName, Action<Mesh> callback)
		{
			// ".asset" is appended to the name. The mesh stays null on an error or when the asset
			// is not a Mesh, and the callback runs either way.
			AssetLoadRequest request = AssetManager.Instance.LoadAsset(meshName + ".asset", null, true);
			yield return CoroutineHelper.StartCoroutine(request, null, false);
			Mesh mesh = null;
			if (string.IsNullOrEmpty(request.Error))
			{
				mesh = request.Asset<Mesh>();
			}
			if (callback != null)
			{
				callback(mesh);
			}
		}
	}
}

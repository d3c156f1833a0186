using Belsavel.Core;
using Belsavel.Core.GameContext;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AppConstants = Belsavel.Core.AppConstants;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Loads the background scenery prefab named in the shared app constants, falling back to a
	/// default prefab, and keeps exactly one instance parented under this object.
	/// </summary>
	public class BackgroundSceneManager : MonoBehaviour
	{
		private GameObject _backgroundSceneObject = null;
		private string _defaultBackgroundScenePrefabName = "bg_ground.prefab"; // Fallback in the case that the background sceneName didn't load.
		
		private void Awake()
		{
			GameContextController.OnGameContextUpdated += HandleGameContextUpdated;
		}
		
		private void OnDestroy()
		{
			GameContextController.OnGameContextUpdated -= HandleGameContextUpdated;
		}
		
		#region Public API
		
		public void InstantiateBackgroundScenePrefab(string prefabName)
		{
			StartCoroutine(AsyncInstantiateBackgroundScenePrefab(prefabName));
		}
		
		#endregion
		
		#region Private API
		
		private IEnumerator AsyncInstantiateBackgroundScenePrefab(string prefabName)
		{
			// The object is renamed to its prefab name after loading, so a matching name means
			// this prefab is already shown and no reload happens.
			if (_backgroundSceneObject == null || _backgroundSceneObject.name != prefabName)
			{
				GameObject loadedPrefab = null;
				
				// Load the prefab and instansiate it.
				AssetLoadRequest loadRequest = AssetManager.Instance.LoadAsset(prefabName, null, true);
				if (loadRequest != null)
				{
					// Waits for the asset load to finish before reading the asset; reading it
					// earlier would give no prefab.
					yield return StartCoroutine(loadRequest);
					loadedPrefab = loadRequest.Asset<GameObject>();
				}
				
				// Verify that the loaded background is not invalid.
				if (loadedPrefab == null)
				{
					Debug.LogWarning("BackgroundSceneManager - AppConstant background scene name was invalid or missing: \"" + prefabName + "\"");
					
					// Fallback to using the default scene.
					loadRequest = AssetManager.Instance.LoadAsset(_defaultBackgroundScenePrefabName, null, true);
					if (loadRequest != null)
					{
						yield return StartCoroutine(loadRequest);
						loadedPrefab = loadRequest.Asset<GameObject>();
						// The fallback's name is stored instead, so a later request for the same
						// invalid name compares against the default and reloads it again.
						prefabName = _defaultBackgroundScenePrefabName;
					}
				}
				
				// Load was unsuccessful, bail out.
				if (loadedPrefab == null)
				{
					Debug.LogError("BackgroundSceneManager - Default background scene was invalid: " + _defaultBackgroundScenePrefabName);
					yield break;
				}
				
				// Prefab has been loaded, destroy the old background and replace it with the instannce.
				if (_backgroundSceneObject != null)
				{
					// The old background is destroyed only after a replacement has loaded, so a
					// failed load leaves the current scenery in place.
					Destroy(_backgroundSceneObject);
				}
				
				_backgroundSceneObject = (GameObject)Instantiate(loadedPrefab);
				_backgroundSceneObject.name = prefabName;
				_backgroundSceneObject.transform.parent = this.transform;
			}
		}
		
		#endregion
		
		#region Event Callbacks
		
		private void HandleGameContextUpdated(Dictionary<string, object> keys)
		{
			// The background scene prefab only needs to be set once.
			// But we need to allow this method to call InstantiateBackgroundScenePrefab()
			// when the appConstants are set in the 'xx_setup' scene.
			if (!keys.ContainsKey("AppConstants") && _backgroundSceneObject != null)
			{
				return;
			}
			
			// Constants not yet available means there is no prefab name to read, so the load waits
			// for a later update.
			if (!AppConstants.SharedConstants.IsAvailable())
			{
				return;
			}
			
			string backgroundPrefabName = AppConstants.SharedConstants.Instance.BackgroundPrefab;
			InstantiateBackgroundScenePrefab(backgroundPrefabName);
		}
		
		#endregion
	}
}

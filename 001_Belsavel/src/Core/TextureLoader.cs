using UnityEngine;
using Belsavel.Core;
using System;
using System.Collections;

namespace Belsavel.Core
{
	public class TextureLoader : MonoBehaviour
	{
		/// <summary>
		/// Loads the texture on the target GameObject.
		/// </summary>
		/// <param name="onObject">The target object.</param>
		/// <param name="textureName">Texture name.</param>
		public static void LoadTextureOnObject(GameObject onObject, string textureName, Action<Texture> callback)
		{
			TextureLoader loader = onObject.GetOrAddComponent<TextureLoader>();
			loader.LoadTexture(textureName, callback, onObject);
		}

		/// <summary>
		/// Loads the texture.
		/// </summary>
		/// <param name="textureName">Texture name.</param>
		private void LoadTexture(string textureName, Action<Texture> callback, GameObject onObject)
		{
			StartCoroutine(LoadTextureAsync(textureName, callback, onObject));
		}

		/// <summary>
		/// Loads the texture async.
		/// </summary>
		/// <param name="textureName">Texture name.</param>
		private IEnumerator LoadTextureAsync(string textureName, Action<Texture> callback, GameObject onObject)
		{
			callback = callback ?? delegate(Texture a) {};

			AssetLoadRequest request = AssetManager.Instance.LoadAsset(textureName, null);

			// RUN ASYNC
			while (!request.IsFinished)
			{
				yield return null;
			} 

			Texture texture = null;
			if (string.IsNullOrEmpty(request.Error))
			{
				texture = request.Asset<Texture>();
				if (texture == null)
				{
					var asset = request.Asset<object>();
                    #if DEBUG
					S8Debug.LogError("Asset is null: " + asset);
                    #endif
				}
			}

			callback(texture);
		}
	}
}

/*
 * Starts a coroutine that asks the asset manager for a local asset by name and waits until the
 * request finishes; the result is not used and errors are ignored.
 */
using UnityEngine;
using Belsavel.Core;
using System.Collections;

namespace Belsavel.Core
{
	public class TexturePreloader
	{
		public static void PreloadTexture(string textureName)
		{
			CoroutineHelper.StartCoroutine(PreloadTextureAsync(textureName));
		}

		private static IEnumerator PreloadTextureAsync(string textureName)
		{
			var loadRequest = AssetManager.Instance.LoadLocalAssetAsync(textureName);

			while(!loadRequest.IsFinished)
			{
				yield return null;
			}

			if (string.IsNullOrEmpty(loadRequest.Error))
			{
				// do nothing, this texture has been loaded into the cache now
			}
		}
	}
}

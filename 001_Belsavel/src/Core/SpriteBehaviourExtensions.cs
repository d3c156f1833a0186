/*
 * Assigns sprites to UI Image, SpriteRenderer and Button components, using a packed-sprite lookup
 * first and otherwise coroutines that load through the asset manager or download a texture from a
 * URL. While a coroutine loads, the target is disabled and can get a loading-spinner child,
 * tracked per instance ID in a shared dictionary and removed before the result callback. Sprites
 * built from URL downloads go into a static cache keyed by that URL, which a memory warning
 * empties. Result callbacks get true on success and false otherwise, and an empty name returns
 * without calling them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.Core
{
	public static class SpriteBehaviourExtensions
	{
		/// <summary>
		/// Keyed by the exact string passed in; only the URL download branch writes here, but every
		/// coroutine load checks it first, so a hit skips loading.
		/// </summary>
		private static Dictionary<string, Sprite>	_cachedURLSprites = new Dictionary<string, Sprite>();

		/// <summary>
		/// Runs once when the class is first used, so the handler is subscribed a single time.
		/// </summary>
		static SpriteBehaviourExtensions()
		{
			DeviceUtils.DidReceiveMemoryWarning += HandleDidReceiveMemoryWarning;
		}

		/// <summary>
		/// Clearing drops the cache's references, so later URL loads download again instead of
		/// reusing sprites.
		/// </summary>
		private static void HandleDidReceiveMemoryWarning()
		{
			_cachedURLSprites.Clear();
		}
		
		public static void AsyncLoadSprite(this Image imageComponent, string spriteName, Action<bool> callback = null, bool shouldAddLoadingSpinner = true, bool shouldCache = true)
		{
			// An empty name returns before the callback is defaulted, so a caller waiting on the
			// callback is never called back.
			if (string.IsNullOrEmpty(spriteName))
			{
				return;
			}

			// A no-op default lets every later branch invoke the callback without null checks.
			callback = callback ?? delegate(bool a) {};

			// A packed hit is assigned synchronously and the callback runs before this method
			// returns, with no coroutine and no spinner.
			Sprite packedSpriteReference = PackedSpriteCodex.Instance.GetPackedSpriteReferenceIfAvailable(spriteName);
			if (packedSpriteReference != null)
			{
				imageComponent.sprite = packedSpriteReference;
				callback(true);
			}
			else
			{
				// hide the image we're updating if the sprite isn't already on disk
				imageComponent.enabled = false;

				CoroutineHelper.StartCoroutine(LoadImageSpriteCoroutine(imageComponent,
					spriteName,
					loadFromUrl: false,
					shouldAddLoadingSpinner: shouldAddLoadingSpinner,
					shouldCache: shouldCache,
					callback: delegate(Sprite loadedSprite)
					{
						// The component is checked again because it may have been destroyed while
						// the coroutine waited; on failure it stays disabled.
						if (imageComponent != null && loadedSprite != null)
						{
							imageComponent.sprite = loadedSprite;
							imageComponent.enabled = true;

							callback(true);
						}
						else
						{
							callback(false);
						}
					}
				));
			}
		}
		
		public static void AsyncLoadSprite(this SpriteRenderer spriteRendererComponent, string spriteName, Action<bool> callback = null, bool shouldAddLoadingSpinner = true, bool shouldCache = true)
		{
			if (string.IsNullOrEmpty(spriteName))
			{
				return;
			}
			
			callback = callback ?? delegate(bool a) {};
			
			Sprite packedSpriteReference = PackedSpriteCodex.Instance.GetPackedSpriteReferenceIfAvailable(spriteName);
			if (packedSpriteReference != null)
			{
				spriteRendererComponent.sprite = packedSpriteReference;
				callback(true);
			}
			else 
			{
				// hide the image we're updating if the sprite isn't already on disk
				spriteRendererComponent.enabled = false;
				
				CoroutineHelper.StartCoroutine(LoadImageSpriteCoroutine(spriteRendererComponent,
					spriteName,
					loadFromUrl: false,
					shouldAddLoadingSpinner: shouldAddLoadingSpinner,
					shouldCache: shouldCache,
					callback: delegate(Sprite loadedSprite)
				{
					if (spriteRendererComponent != null && loadedSprite != null)
					{
						spriteRendererComponent.sprite = loadedSprite;
						spriteRendererComponent.enabled = true;
						
						callback(true);
					}
					else
					{
						callback(false);
					}
				}
				));
			}
		}
		
		/// <summary>
		/// Skips the packed-sprite lookup and always loads through the coroutine, so the URL is
		/// both the download address and the cache key.
		/// </summary>
		public static void AsyncLoadSpriteFromURL(this Image imageComponent, string url, Action<bool> callback = null, bool shouldAddLoadingSpinner = true, bool shouldCache = true)
		{
			if (string.IsNullOrEmpty(url))
			{
				return;
			}

			callback = callback ?? delegate(bool a) {};

			// hide the image we're updating if the sprite isn't already on disk
			imageComponent.enabled = false;

			CoroutineHelper.StartCoroutine(LoadImageSpriteCoroutine(imageComponent,
				url,
				loadFromUrl: true,
				shouldAddLoadingSpinner: shouldAddLoadingSpinner,
				shouldCache: shouldCache,
				callback: delegate(Sprite loadedSprite)
				{
					if (imageComponent != null && loadedSprite != null)
					{
						imageComponent.sprite = loadedSprite;
						imageComponent.enabled = true;

						callback(true);
					}
					else
					{
						callback(false);
					}
				}
			));
		}
		
		/// <summary>
		/// Only the background name is required; no spinner is shown for buttons.
		/// </summary>
		public static void AsyncLoadSprites(this UnityEngine.UI.Button buttonComponent, string backgroundSpriteName, string pressedSpriteName = null, string disabledSpriteName = null, Action<bool> callback = null, bool shouldCache = true)
		{
			if (string.IsNullOrEmpty(backgroundSpriteName))
			{
				return;
			}

			callback = callback ?? delegate(bool a) {};

			CoroutineHelper.StartCoroutine(LoadButtonSprites(buttonComponent, backgroundSpriteName, pressedSpriteName, disabledSpriteName, callback, shouldCache));
		}

		/// <summary>
		/// Shared by Image and SpriteRenderer through the Component constraint; the caller's
		/// callback decides how the returned sprite is applied.
		/// </summary>
		private static IEnumerator LoadImageSpriteCoroutine<T>(T imageComponent, string spriteNameOrUrl, bool loadFromUrl, bool shouldAddLoadingSpinner, bool shouldCache, Action<Sprite> callback) where T : Component
		{
			if (imageComponent == null)
			{
				callback(null);
				yield break;
			}

			// Clears any spinner left by an earlier load on the same component before deciding
			// whether to show a new one.
			RemoveLoadingSpinner(imageComponent);

			Sprite loadedSprite = null;

			if (shouldAddLoadingSpinner && ImageNeedsDownload(spriteNameOrUrl, loadFromUrl))
			{
				// A null entry marks a spinner as wanted but not yet attached; AddLoadingSpinner
				// attaches only while this key exists.
				_imagesWithActiveLoadingSpinnerLoads[imageComponent.GetInstanceID()] = null;

				GameObject loadingSpinner = null;
				if (ObjectPoolFactory.GetObjectPool(string.Empty).HasObject(kLoadingSpinnerPrefabName))
				{
					loadingSpinner = ObjectPoolFactory.GetObjectPool(string.Empty).InstantiateObject(kLoadingSpinnerPrefabName);
					AddLoadingSpinner(loadingSpinner, imageComponent);
				}
				else
				{
					// When the prefab is not pooled it loads asynchronously, so the key is
					// rechecked: if the sprite load finished first, RemoveLoadingSpinner has
					// already deleted the entry and no spinner is created.
					CoroutineHelper.StartCoroutine(GetLoadingSpinnerPrefabCoroutine(delegate(GameObject prefab) {
						if (imageComponent != null && _imagesWithActiveLoadingSpinnerLoads.ContainsKey(imageComponent.GetInstanceID()))
						{
							loadingSpinner = GameObject.Instantiate(prefab);
							AddLoadingSpinner(loadingSpinner, imageComponent);
						}
					}));
				}
			}

			// A cache hit skips the load entirely and still goes through spinner removal and the
			// callback below.
			_cachedURLSprites.TryGetValue(spriteNameOrUrl, out loadedSprite);
			if (loadedSprite == null)
			{
				CoroutineHelper loadSpriteCoroutine = CoroutineHelper.StartCoroutine(LoadTextureImageSprite(spriteNameOrUrl, loadFromUrl, shouldCache, delegate(Sprite sprite)
				{
					loadedSprite = sprite;
				}));
				// Polls the child coroutine once per frame; loadedSprite is filled in by its
				// closure.
				while (loadSpriteCoroutine.IsRunning())
				{
					yield return null;
				}
			}

			// The spinner is removed on both success and failure, before the callback runs.
			if (imageComponent != null)
			{
				RemoveLoadingSpinner(imageComponent);
			}

			if (loadedSprite == null)
			{
				callback(null);
			}
			else 
			{
				callback(loadedSprite);
				yield break;
			}
		}

		private static Vector2 kDefaultCenter = new Vector2(0.5f, 0.5f);

		/// <summary>
		/// Decides only whether a spinner is worth showing: true when the asset manager reports the
		/// asset missing and no cached sprite exists.
		/// </summary>
		private static bool ImageNeedsDownload(string spriteNameOrUrl, bool loadFromUrl)
		{
			return !AssetManager.Instance.IsAssetDownloaded(spriteNameOrUrl) && !_cachedURLSprites.ContainsKey(spriteNameOrUrl);
		}

		private static IEnumerator LoadTextureImageSprite(string spriteNameOrUrl, bool loadFromUrl, bool shouldCache, Action<Sprite> callback)
		{
			Sprite loadedSprite = null;

			if (loadFromUrl)
			{
				var request = DownloadManager.Instance.DownloadAsset<Texture2D>(spriteNameOrUrl);
				while(request.MoveNext())
				{
					yield return null;
				}

				var loadedTexture = request.DownloadAsset;
				if (loadedTexture != null)
				{
					// The rect covers the whole texture and the pivot is its centre; a 256x128
					// texture gives Rect(0, 0, 256, 128) with the pivot at pixel (128, 64).
					loadedSprite = Sprite.Create(loadedTexture, new Rect(0f, 0f, loadedTexture.width, loadedTexture.height), kDefaultCenter);

					// Only this URL branch stores into the cache; sprites loaded by name are not
					// cached here.
					if (shouldCache)
					{
						_cachedURLSprites[spriteNameOrUrl] = loadedSprite;
					}
				}
			}
			else
			{
				var assetLoadRequest = AssetManager.Instance.LoadAsset(spriteNameOrUrl, typeof(Sprite));
				// An already finished request skips the wait and reads the asset straight away.
				if (!assetLoadRequest.IsFinished)
				{
					while (assetLoadRequest.MoveNext())
					{
						yield return null;
					}
				}

				loadedSprite = assetLoadRequest.Asset<Sprite>();
			}

			// Receives null when the download or asset load produced nothing.
			callback(loadedSprite);
		}

		/// <summary>
		/// Used both as the pool key and as the asset name for the prefab.
		/// </summary>
		private static string kLoadingSpinnerPrefabName = "LoadingSpinner.prefab";
		/// <summary>
		/// Maps a component's instance ID to its spinner; a missing key means no spinner is wanted.
		/// </summary>
		private static Dictionary<int, GameObject> _imagesWithActiveLoadingSpinnerLoads = new Dictionary<int, GameObject>();

		private static IEnumerator GetLoadingSpinnerPrefabCoroutine(Action<GameObject> callback)
		{
			AssetLoadRequest loadRequest = AssetManager.Instance.LoadAsset(kLoadingSpinnerPrefabName);
			while(loadRequest.MoveNext())
			{
				yield return null;
			}

			var prefab = loadRequest.Asset<GameObject>();
			// If the prefab fails to load the callback is never invoked, so no spinner appears and
			// the entry waits for RemoveLoadingSpinner.
			if (prefab != null)
			{
				callback(prefab);
			}
		}
		
		private static void AddLoadingSpinner(GameObject spinner, Component component)
		{
			if (_imagesWithActiveLoadingSpinnerLoads.ContainsKey(component.GetInstanceID()))
			{
				_imagesWithActiveLoadingSpinnerLoads[component.GetInstanceID()] = spinner;
				// Passing false keeps the spinner's local transform values, so it is placed
				// relative to the component's object.
				spinner.transform.SetParent(component.gameObject.transform, false);
			}
		}

		private static void RemoveLoadingSpinner(Component component)
		{
			GameObject spinner;
			if (_imagesWithActiveLoadingSpinnerLoads.TryGetValue(component.GetInstanceID(), out spinner))
			{
				// Returns the spinner to the shared pool and destroys it if the pool rejects it; a
				// null entry just removes the key.
				if (spinner != null && !ObjectPoolFactory.GetObjectPool(string.Empty).AddObject(spinner, kLoadingSpinnerPrefabName, 10))
				{
					UnityEngine.Object.Destroy(spinner);
				}

				_imagesWithActiveLoadingSpinnerLoads.Remove(component.GetInstanceID());
			}
		}
		
		/// <summary>
		/// Loads the background first and waits for it, then loads pressed and disabled sprites in
		/// parallel, waits for both, and assigns them together.
		/// </summary>
		private static IEnumerator LoadButtonSprites(UnityEngine.UI.Button buttonComponent, string backgroundSpriteName, string pressedSpriteName, string disabledSpriteName, Action<bool> callback, bool shouldCache)
		{
			Sprite packedSpriteReference = PackedSpriteCodex.Instance.GetPackedSpriteReferenceIfAvailable(backgroundSpriteName);
			var backgroundImage = buttonComponent.gameObject.GetComponent<Image>();

			CoroutineHelper backgroundSpriteCoroutine = null;
			if (packedSpriteReference != null)
			{
				backgroundImage.sprite = packedSpriteReference;
			}
			else
			{
				backgroundSpriteCoroutine = CoroutineHelper.StartCoroutine(LoadImageSpriteCoroutine(backgroundImage, backgroundSpriteName, loadFromUrl: false, shouldAddLoadingSpinner: false, shouldCache: shouldCache, callback: delegate(Sprite loadedSprite)
				{
					if (backgroundImage != null && loadedSprite != null)
					{
						backgroundImage.sprite = loadedSprite;
					}
				}
				));
			}

			// A null coroutine means the background came from the packed lookup, so the loop is
			// skipped.
			while(backgroundSpriteCoroutine != null && backgroundSpriteCoroutine.IsRunning())
			{
				yield return null;
			}

			Sprite pressedSprite = null;
			Sprite disabledSprite = null;
			CoroutineHelper pressedSpriteCoroutine = null;

			if (!string.IsNullOrEmpty(pressedSpriteName))
			{
				pressedSprite = PackedSpriteCodex.Instance.GetPackedSpriteReferenceIfAvailable(pressedSpriteName);
				if (pressedSprite == null)
				{
					// Calls the loader directly, so it bypasses the URL cache lookup and the
					// spinner.
					pressedSpriteCoroutine = CoroutineHelper.StartCoroutine(LoadTextureImageSprite(
						pressedSpriteName, loadFromUrl: false, shouldCache: shouldCache, 
						callback: 
							delegate(Sprite loadedSprite) 
						{ 
							pressedSprite = loadedSprite; 
						}));
				}
			}

			CoroutineHelper disabledSpriteCoroutine = null;
			if (!string.IsNullOrEmpty(disabledSpriteName))
			{
				disabledSprite = PackedSpriteCodex.Instance.GetPackedSpriteReferenceIfAvailable(disabledSpriteName);
				if (disabledSprite == null)
				{
					disabledSpriteCoroutine = CoroutineHelper.StartCoroutine(LoadTextureImageSprite(
						disabledSpriteName, loadFromUrl: false, shouldCache: shouldCache, 
						callback: 
							delegate(Sprite loadedSprite) 
						{ 
							disabledSprite = loadedSprite; 
						}));
				}
			}

			while ((pressedSpriteCoroutine != null && pressedSpriteCoroutine.IsRunning()) ||
				   (disabledSpriteCoroutine != null && disabledSpriteCoroutine.IsRunning()))
			{
				yield return null;
			}
			
			// The new SpriteState replaces the button's whole state, so any sprite not set here
			// becomes null.
			if (pressedSprite != null || disabledSprite != null)
			{
				var state = new SpriteState();
				state.pressedSprite = pressedSprite;
				state.disabledSprite = disabledSprite;

				buttonComponent.spriteState = state;
			}

			// Reports true even if some sprites failed to load.
			callback(true);
		}
	}
}

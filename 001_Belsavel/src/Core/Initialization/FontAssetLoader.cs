/*
 * Loads extra TextMeshPro font assets named in the shared constants and adds each loaded one to
 * the TMP fallback font list. Initialize runs only once and starts one coroutine per font name.
 * Two counters track started and finished loads, so IsInitialized can report when all of them are
 * done.
 */
using Belsavel.Core.AppConstants;
using System.Collections;
using TMPro;
using UnityEngine;


namespace Belsavel.Core.Initialization
{
   public class FontAssetLoader : MonoBehaviour, IInitializable {

      private bool _initialized;
      private int _loadingFontAssets;
      private int _loadedFontAssets;

      public void Initialize() {
         if (_initialized) { return; }

         _initialized = true;

         string[] additionalFontAssets = GameContextModel<ISharedConstants, SharedConstants>.Instance.AdditionalFontAssets;
         for (int i = 0; i < additionalFontAssets.Length; i++) {
            string fontAssetName = string.Format("{0}.asset", additionalFontAssets[i]);
            _loadingFontAssets++;
            CoroutineHelper.StartCoroutine(AsyncLoadFontAsset(fontAssetName));
         }
      }

      public void InitializeBeforeLogin() {
         Initialize();
      }

      public bool IsInitialized {
         get {
            // When the shared constants say the fonts need not load before game start, this
            // reports ready regardless of progress, even before Initialize.
            if (!GameContextModel<ISharedConstants, SharedConstants>.Instance.ShouldLoadAdditionalFontAssetsBeforeGameStart) {
               return true;
            }

            // For example, two fonts with one finished gives 1 >= 2, which is false; with no fonts
            // configured, this is true right after Initialize.
            return _initialized && _loadedFontAssets >= _loadingFontAssets;
         }
      }

      public bool InitializedFailed {
         get {
            return !string.IsNullOrEmpty(InitializeErrorMessage);
         }
      }

      public string InitializeErrorMessage
      {
         get
         {
            return null;
         }
      }

      private IEnumerator AsyncLoadFontAsset(string fontAssetName) {
         while (!AssetManager.Instance.IsInitialized) {
            yield return null;
         }

         AssetLoadRequest loadRequest = AssetManager.Instance.LoadAsset(fontAssetName, typeof(TMP_FontAsset));
         while (!loadRequest.IsFinished) {
            yield return null;
         }

         TMP_FontAsset fontAsset = loadRequest.Asset<TMP_FontAsset>();
         if (fontAsset != null) {
            TMP_Settings.fallbackFontAssets.Add(fontAsset);
         }
         
         // Counted even when the asset came back null, so a failed load still lets IsInitialized
         // become true.
         _loadedFontAssets++;
      }
   }
}

/*
 * Shows a 3D prefab as a UI element by displaying its region of the shared UI3D render texture in
 * a RawImage, or shows a 2D fallback sprite when no prefab name is given. Loading goes through a
 * pooled PrefabLoader. A prefab not yet in the pool gets a loading spinner and decoration nodes
 * before it is wrapped in a UI3DModel with a mesh-based bounder. As the model's delegate, this
 * component supplies its world size, alignment and animation flag, and it recomputes the
 * RawImage's uvRect after each repack. Cleanup undoes all of this and hands loaded objects back to
 * the pool.
 */
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using System;

namespace Belsavel.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class UI3DImage : MonoBehaviour, IUI3DModelDelegate
    {

        Vector2 IUI3DModelDelegate.ImageWorldSize
        {
            get
            {
                // Computed once and cached. Update clears the cache only for non-static images
                // whose transform moved.
                if (!_imageWorldSize.HasValue)
                {

                    var cameraUI = CameraUtils.GetCameraByName("UI");
                    float scaleFactor = gameObject.GetComponentInParent<Canvas>().scaleFactor;
                    // The rect's half extents, scaled by the canvas scale factor, are projected
                    // through the UI camera. For example, a 200 by 100 rect at scale factor 2 uses
                    // the points (-200, -100) and (200, 100).
                    Vector2 localScreenMin = new Vector2(-RectTransform.rect.width / 2.0f, -RectTransform.rect.height / 2.0f) * scaleFactor;
                    Vector2 localScreenMax = new Vector2(RectTransform.rect.width / 2.0f, RectTransform.rect.height / 2.0f) * scaleFactor;
                    Vector3 point1, point2;

                    RectTransformUtility.ScreenPointToWorldPointInRectangle(RectTransform, localScreenMin, cameraUI, out point1);
                    RectTransformUtility.ScreenPointToWorldPointInRectangle(RectTransform, localScreenMax, cameraUI, out point2);

                    _imageWorldSize = new Vector2(point2.x - point1.x, point2.y - point1.y);
                }
                return _imageWorldSize.Value;
            }
        }

        UnityEngine.SpriteAlignment IUI3DModelDelegate.SpriteAlignment
        {
            get { return _spriteAlignment; }
        }

        bool IUI3DModelDelegate.ShouldAnimate
        {
            get
            {
                return _shouldAnimate;
            }
        }

        void IUI3DModelDelegate.OnRepackingComplete(UI3DModel model)
        {
            RefreshUV(model);
        }





        [SerializeField]
        private string _prefabName = string.Empty;

        [SerializeField]
        private string _fallbackSpriteName = string.Empty;

        [SerializeField]
        private SpriteAlignment _spriteAlignment;

        [SerializeField]
        private bool _scriptWasAdded;

        [SerializeField]
        private PrefabLoader _prefabLoader;

        [SerializeField]
        private RawImage _rawImage;
        [SerializeField]
        private UnityEngine.UI.Image _fallbackImage;


        [InspectorComment("If marked false, this image will not animate unless other animated objects are visible.")]
        [SerializeField]
        private Boolean _shouldAnimate = true;

        [InspectorComment("If marked true, we assume that the image will not move. Setting this to false impacts performance.")]
        [SerializeField]
        private Boolean _isStatic = true;

        private IPrefabLoadRequest _prefabLoadRequest;
        private UI3DModel _loadedModel;
        private bool _hasLoaded = false;
        public event Action On3DModelFullyLoaded = delegate { };

        /// <summary>
        /// Pool key prefix shared by models and the spinner. The loader's pooling limit is set to
        /// 3, and spinners are handed back with a limit of 10.
        /// </summary>
        private static string kObjectPoolPrefix = "ui3dimage";
        private static int kObjectPoolLimit = 3;
        private static int kSpinnerPoolLimit = 10;


        private UI3DCameraController _cameraController;
        /// <summary>
        /// Found by looking up the camera named UI3D, then cached after the first access.
        /// </summary>
        public UI3DCameraController CameraController
        {
            get
            {
                if (_cameraController == null)
                {
                    _cameraController = CameraUtils.GetCameraByName("UI3D").GetComponent<UI3DCameraController>();
                }
                return _cameraController;
            }
        }

        private RectTransform _rectTransform;
        private RectTransform RectTransform
        {
            get
            {
                if (_rectTransform == null)
                {
                    _rectTransform = gameObject.GetRequiredComponent<RectTransform>();
                }
                return _rectTransform;
            }
        }

        /// <summary>
        /// Uses the serialized reference, or else the first PrefabLoader on this object or its
        /// children. The same loader's object also serves as Pivot.
        /// </summary>
        public PrefabLoader PrefabLoader
        {
            get
            {
                if (_prefabLoader == null)
                {
                    _prefabLoader = gameObject.GetComponentInChildren<PrefabLoader>();
                }
                return _prefabLoader;
            }
        }

        public GameObject Pivot
        {
            get { return PrefabLoader.gameObject; }
        }

        public RawImage RawImage
        {
            get
            {
                if (_rawImage == null)
                {
                    _rawImage = gameObject.GetComponentInChildren<RawImage>();
                }
                return _rawImage;
            }
        }

        private Image FallbackImage
        {
            get
            {
                if (_fallbackImage == null)
                {
                    _fallbackImage = gameObject.GetComponentInChildren<Image>();
                }
                return _fallbackImage;
            }
        }

        private Vector2? _imageWorldSize;

        private GameObject _spinner;
        private IPrefabLoadRequest _spinnerLoadRequest;
        private string _spinnerName = "LoadingSpinner";

        /// <summary>
        /// Subscribing on each enable keeps the RawImage on the current texture, since the
        /// controller may recreate it when it grows.
        /// </summary>
        void OnEnable()
        {
            AssignTargetTexture();

            // Configure PrefabLoader caching and loading behavior
            PrefabLoader.ObjectPoolingPrefix = kObjectPoolPrefix;
            PrefabLoader.ObjectPoolingLimit = kObjectPoolLimit;

            UI3DCameraController.OnInitializationComplete += AssignTargetTexture;
        }

        void Update()
        {
            // Non-static images recompute their cached world size and UV rect whenever their
            // transform moved. Clearing hasChanged afterwards means only later moves trigger this
            // again.
            if (!_isStatic && transform.hasChanged)
            {
                _imageWorldSize = null;

                if (_loadedModel != null)
                {
                    RefreshUV(_loadedModel);
                }

                transform.hasChanged = false;
            }

            // Serialized names are loaded, with a spinner, on the first Update after enabling.
            // Since OnDisable cleans up, re-enabling loads them again.
            if (!_hasLoaded)
            {
                if (!string.IsNullOrEmpty(_prefabName) || !string.IsNullOrEmpty(_fallbackSpriteName))
                {
                    Setup(_prefabName, _fallbackSpriteName);
                }
            }
        }

        void OnDisable()
        {
            UI3DCameraController.OnInitializationComplete -= AssignTargetTexture;
            Cleanup();
        }

        public void Setup(string prefabName, string fallbackSpriteName = null, bool shouldAddLoadingSpinner = true)
        {
            // Cleanup runs before the names are replaced, so the old model goes back to the pool
            // under its own prefab name.
            Cleanup();

            _prefabName = prefabName;
            _fallbackSpriteName = fallbackSpriteName;

            // When inactive, only the names are stored, and the next Update after enabling
            // performs the load.
            if (isActiveAndEnabled)
            {
                if (string.IsNullOrEmpty(_prefabName))
                {
                    SetupFallback();
                }
                else
                {
                    LoadPrefab(shouldAddLoadingSpinner);
                }
                _hasLoaded = true;
            }
        }

        public void Cleanup()
        {
            _hasLoaded = false;

            if (_prefabLoadRequest != null)
            {
                _prefabLoadRequest.Cancel();
                _prefabLoadRequest = null;
            }

            CleanupModel();
            RawImage.gameObject.SetActive(false);
            FallbackImage.gameObject.SetActive(false);
            RemoveLoadingSpinner();
        }

        private void AssignTargetTexture()
        {
            this.RawImage.texture = UI3DCameraController.TargetTexture;
        }

        private void LoadPrefab(bool shouldAddLoadingSpinner)
        {
            // Decoration nodes are generated only for instances not already in the pool, keyed by
            // prefix plus prefab name. Pooled instances go straight to SetupModel.
            bool shouldLoadDecorationNodes = false;
            // only add a loading spinner if the prefab is not already cached
            if (!ObjectPoolFactory.GetObjectPool().HasObject(kObjectPoolPrefix + _prefabName))
            {
                if (shouldAddLoadingSpinner)
                {
                    AddLoadingSpinner();
                }
                shouldLoadDecorationNodes = true;
            }

            _prefabLoadRequest = PrefabLoader.InstantiateObject(_prefabName, (loadedGO) => {
                loadedGO.transform.Reset();
                if (shouldLoadDecorationNodes) {
                    PrepareDecorationNodes(loadedGO);
                } else {
                    SetupModel(loadedGO);
                }
            });
        }

        private void PrepareDecorationNodes(GameObject loadedGO) {
            var uiDecorationNodesGenerator = UI3DDecorationNodesGeneratorFactory.GetUIDecorationNodesGenerator();
            uiDecorationNodesGenerator.GenerateNodes(loadedGO, PrefabLoader, () => {
                SetupModel(loadedGO);
            });
        }

        /// <summary>
        /// GetOrAddComponent lets a pooled instance reuse the UI3DModel it already carries. The
        /// spinner is removed and On3DModelFullyLoaded is raised only once the model is set up.
        /// </summary>
        private void SetupModel(GameObject loadedGO) {
            IUI3DBounder bounder = new UI3DMeshBounder(loadedGO);
            _loadedModel = loadedGO.GetOrAddComponent<UI3DModel>();
            _loadedModel.Setup(this, bounder);

            RemoveLoadingSpinner();

            On3DModelFullyLoaded();
        }

        /// <summary>
        /// Does nothing when no model is loaded. Otherwise the model is cleaned up and its object
        /// handed back to the loader under the current prefab name.
        /// </summary>
        private void CleanupModel()
        {
            if (_loadedModel == null)
            {
                return;
            }
            _loadedModel.Cleanup();
            PrefabLoader.DestroyObject(_loadedModel.gameObject, _prefabName);
            _loadedModel = null;
        }



        private void SetupFallback()
        {
            FallbackImage.gameObject.SetActive(true);

            // A fallback name that is a valid URL is downloaded; any other name is loaded as a
            // sprite by that name.
            if (_fallbackSpriteName.CheckValidURL())
            {
                FallbackImage.AsyncLoadSpriteFromURL(_fallbackSpriteName);
            }
            else
            {
                FallbackImage.AsyncLoadSprite(_fallbackSpriteName);
            }
        }

        /// <summary>
        /// Builds the RawImage's uvRect from the model's centre in camera-local space. Adding half
        /// the viewport and subtracting half the image size turns the centre into the lower-left
        /// corner, measured from the viewport's lower-left; dividing by the viewport size
        /// normalizes it. Example: a 10 by 6 viewport, centre (0, 0), a 2 by 2 image and no
        /// alignment give x = 4 and y = 2, so the uvRect is (0.4, 0.33, 0.2, 0.33).
        /// </summary>
        private void RefreshUV(UI3DModel model)
        {
            Vector2 textureSize = ((IUI3DModelDelegate)this).ImageWorldSize;
            Vector2 textureCenter = CameraController.transform.InverseTransformPoint(model.CachedWorldCenter);
            Vector2 viewportSize = CameraController.TargetCamera.GetViewportSize();
            Vector2 uvOffset = GetUVOffsetForAlignment(model.CachedWorldCenter, textureSize, model.CachedBoundingPoints);
            textureCenter.x += (viewportSize.x / 2.0f) - (textureSize.x / 2.0f) + uvOffset.x;
            textureCenter.y += (viewportSize.y / 2.0f) - (textureSize.y / 2.0f) + uvOffset.y;
            this.RawImage.gameObject.SetActive(true);
            this.RawImage.uvRect = new Rect(textureCenter.x / viewportSize.x, textureCenter.y / viewportSize.y, textureSize.x / viewportSize.x, textureSize.y / viewportSize.y);
        }


        /// <summary>
        /// boundingPoints must hold at least four points, in the order top-left, top-right,
        /// bottom-right, bottom-left. Each aligned edge shifts the window so that edge meets the
        /// model's point. With position.y 0, size.y 4 and a top point at y 1, top alignment gives
        /// -1, moving the window's top from 2 down to 1.
        /// </summary>
        private Vector2 GetUVOffsetForAlignment(Vector2 position, Vector2 size, Vector2[] boundingPoints) {
            Vector2 topLeftPoint = boundingPoints[0];
            Vector2 topRightPoint = boundingPoints[1];
            Vector2 bottomRightPoint = boundingPoints[2];
            Vector2 bottomLeftPoint = boundingPoints[3];

            Vector2 uvOffset = new Vector2();
            if (_spriteAlignment.IsTopAligned()) {
                uvOffset.y -= (position.y + size.y / 2.0f - topLeftPoint.y);
            }
            if (_spriteAlignment.IsRightAligned()) {
                uvOffset.x -= (position.x + size.x / 2.0f - topRightPoint.x);
            }
            if (_spriteAlignment.IsBottomAligned()) {
                uvOffset.y += (bottomRightPoint.y - (position.y - size.y / 2.0f));
            }
            if (_spriteAlignment.IsLeftAligned()) {
                uvOffset.x += (bottomLeftPoint.x - (position.x - size.x / 2.0f));
            }
            return uvOffset;
        }

        /// <summary>
        /// The spinner is placed on this object and pooled under the same prefix as models.
        /// </summary>
        private void AddLoadingSpinner() {
            _spinnerLoadRequest = PrefabLoader.InstantiateOnObject(gameObject, _spinnerName, (obj) => {
                _spinner = obj;
            }, kObjectPoolPrefix);
        }

        /// <summary>
        /// Cancels a spinner that is still loading and hands an existing one back to the pool with
        /// a limit of 10.
        /// </summary>
        private void RemoveLoadingSpinner() {
            StopAllCoroutines();
            if (_spinnerLoadRequest != null) {
                _spinnerLoadRequest.Cancel();
                _spinnerLoadRequest = null;
            }
            if (_spinner != null) {
                PrefabLoader.DestroyObject(_spinner, kObjectPoolPrefix + _spinnerName, kSpinnerPoolLimit);
                _spinner = null;
            }
        }
    }
}

/*
 * Renders registered 3D UI models through an off-screen camera into one static RenderTexture that
 * UI images sample. Initialize sizes the texture, camera and packing canvas, then starts a
 * refresh. At the end of the frame the refresh packs every model into the camera viewport, growing
 * the size by 200 and starting over when they do not fit. The performance tier and the models'
 * animation flags then choose between rendering every frame and rendering single frames on demand,
 * which mesh updates also request. OnInitializationComplete fires after each Initialize so
 * listeners can pick up a recreated texture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Belsavel.UI.RectanglePacking;
using Belsavel.Core;
using Belsavel.PerformanceTracking;

namespace Belsavel.UI
{
    public class UI3DCameraController : MonoBehaviour, IPerformanceListener
    {
        [SerializeField]
        private Camera _targetCamera;

        private RectanglePacker<PackingSprite> _packer;
        private PackingCanvas _canvas;

        /// <summary>
        /// Static, so every controller shares one texture. It is replaced only when a requested
        /// size differs from the current one.
        /// </summary>
        private static RenderTexture _targetTexture;
        public static RenderTexture TargetTexture { get { return _targetTexture; } }

        /// <summary>
        /// Also raised after each regrowth, when the texture may have been replaced.
        /// </summary>
        public static S8Event OnInitializationComplete = new S8Event();

        private List<IPackedRectangle> _activeObjects = new List<IPackedRectangle>();

        private IntVector2 _currentSize;
        private IntVector2 CurrentSize
        {
            get { return _currentSize; }
            set { _currentSize = value; }
        }

        private enum RenderMode {
            Constant,
            OnDemand
        }

        /// <summary>
        /// Setting the mode acts at once: Constant cancels any pending single-frame render and
        /// leaves the camera on, while OnDemand requests one frame. The field is assigned before
        /// the switch, so RenderOneFrame's guard already sees OnDemand.
        /// </summary>
        private RenderMode _renderMode;
        private RenderMode CameraRenderMode {
            get { return _renderMode; }
            set {
                _renderMode = value;
                switch (_renderMode) {
                    case RenderMode.Constant: {
                            StopAsyncRender();
                            TargetCamera.enabled = true;
                            break;
                        }
                    case RenderMode.OnDemand: {
                            RenderOneFrame();
                            break;
                        }
                }
            }
        }

        private Coroutine _refreshCoroutine;
        private Coroutine _renderCoroutine;

        PerformanceTier _currentPerformanceTier = PerformanceTier.HIGH;
        /// <summary>
        /// Tiers this listener reports through GetTiers. A tier change only updates
        /// _currentPerformanceTier, which takes effect at the next refresh.
        /// </summary>
        PerformanceTier[] _trackingTiers = new[] {
      PerformanceTier.LOW,
      PerformanceTier.HIGH
    };

        void IPerformanceListener.UpdateOnTierChange(PerformanceTier lastTier, PerformanceTier newTier) {
            _currentPerformanceTier = newTier;
        }
        int IPerformanceListener.TrackingPriority() {
            return 1;
        }
        IEnumerable<PerformanceTier> IPerformanceListener.GetTiers() {
            return _trackingTiers;
        }


        public Camera TargetCamera
        {
            get
            {
                if (_targetCamera == null) {
                    _targetCamera = GetComponent<Camera>();
                }
                return _targetCamera;
            }
        }

        void OnEnable() {
            PerformanceHandlerFactory.GetInstance().AddListener(this);
            MeshBakerManager.MeshUpdated += RenderOneFrame;
            RectTransform rectTransform = ViewManagerRegistry.MainViewManager.transform as RectTransform;
            Initialize((int)rectTransform.rect.width, (int)rectTransform.rect.height);
        }

        void OnDisable() {

            MeshBakerManager.MeshUpdated -= RenderOneFrame;
            PerformanceHandlerFactory.GetInstance().RemoveListener(this);
        }

        /// <summary>
        /// The model is parented under this controller. Adding or removing a model does not repack
        /// or render anything; Refresh does that.
        /// </summary>
        public void AddObject(UI3DModel model) {
            _activeObjects.Add(model);
            model.transform.SetParent(transform);
        }

        public bool RemoveObject(UI3DModel model) {
            return _activeObjects.Remove(model);
        }

        /// <summary>
        /// Restarting rather than queueing means several Refresh calls in one frame lead to a
        /// single pack at the end of that frame.
        /// </summary>
        public void Refresh() {
            StopAsyncRefresh();
            StartAsyncRefresh();
        }





        public void Initialize(int width, int height) {
            CurrentSize = IntVector2.Of(width, height);

            InitializeRenderTexture(CurrentSize.x, CurrentSize.y);

            RectTransform rectTransform = ViewManagerRegistry.MainViewManager.transform as RectTransform;

            // Scales the default orthographic size of 5 by the texture's height relative to the UI
            // rect. On a 1000-high rect the first call gives 5 and a regrown height of 1200 gives
            // 6, so world units per pixel stay the same.
            float orthographicSize = 5.0f * (height / rectTransform.rect.height);

            var aspect = CurrentSize.x / (float)CurrentSize.y;
            InitializeTargetCamera(aspect, orthographicSize);

            var viewportSize = TargetCamera.GetViewportSize();

            var viewportWidth = Mathf.FloorToInt(viewportSize.x);
            var viewportHeight = Mathf.FloorToInt(viewportSize.y);

            InitializeCanvas(viewportWidth, viewportHeight);
            InitializePacker(_canvas);

            Refresh();
            OnInitializationComplete.Invoke();
        }

        void InitializeRenderTexture(int width, int height) {
            // A texture of the wrong size is released before being replaced; one of the right size
            // is kept as is.
            var shouldREinitializeRenderTexture = (_targetTexture != null && (_targetTexture.width != width || _targetTexture.height != height));
            if (shouldREinitializeRenderTexture) {
                _targetTexture.Release();
            }

            if (_targetTexture == null || shouldREinitializeRenderTexture) {
                _targetTexture = new RenderTexture(width, height, 16);
                _targetTexture.Create();
            }
        }

        private void InitializeTargetCamera(float aspect, float orthographicSize) {
            TargetCamera.aspect = aspect;
            TargetCamera.orthographicSize = orthographicSize;

            TargetCamera.enabled = false;

            TargetCamera.targetTexture = TargetTexture;
        }

        private void InitializeCanvas(int viewportWidth, int viewportHeight) {
            _canvas = new PackingCanvas(viewportWidth, viewportHeight);
        }

        private void InitializePacker(PackingCanvas canvas) {
            _packer = new RectanglePacker<PackingSprite>(canvas);
        }

        private void StartAsyncRefresh() {
            _refreshCoroutine = StartCoroutine(AsyncRefresh());
        }

        private void StopAsyncRefresh() {
            if (_refreshCoroutine != null) {
                StopCoroutine(_refreshCoroutine);
            }
        }

        private IEnumerator AsyncRefresh() {
            yield return new WaitForEndOfFrame();

            if (_activeObjects.Count > 0) {
                var sprite = _packer.PackRectangles(_activeObjects);
                // A null result means the models did not fit. Initialize grows the size by 200 in
                // each direction and starts a fresh refresh, so this pass stops here. This repeats
                // until packing succeeds.
                if (sprite == null) {
                    Initialize(CurrentSize.x + 200, CurrentSize.y + 200);
                    yield break;
                }
            }

            bool hasAnimatedObjects = false;
            for (int i = 0; i < _activeObjects.Count; ++i) {
                UI3DModel model = _activeObjects[i] as UI3DModel;
                if (model != null && model.ShouldAnimate) {
                    hasAnimatedObjects = true;
                    break;
                }
            }

            // High tier with any animated model renders every frame. No models turns the camera
            // off without changing the mode. Anything else, including animated models on the low
            // tier, renders on demand.
            if (_currentPerformanceTier == PerformanceTier.HIGH && hasAnimatedObjects != false) {
                CameraRenderMode = RenderMode.Constant;
            } else if (_activeObjects.Count == 0) {
                TargetCamera.enabled = false;
            } else {
                CameraRenderMode = RenderMode.OnDemand;
            }
        }

        /// <summary>
        /// Called on mesh updates and when switching to OnDemand. In Constant mode the camera is
        /// already running, so no extra frame is needed.
        /// </summary>
        private void RenderOneFrame() {
            // do nothing if there are no models
            if (_activeObjects.Count == 0 || CameraRenderMode == RenderMode.Constant) return;
            StopAsyncRender();
            StartAsyncRender();
        }

        private void StartAsyncRender() {
            _renderCoroutine = StartCoroutine(AsyncRender());
        }

        private void StopAsyncRender() {
            if (_renderCoroutine != null) {
                StopCoroutine(_renderCoroutine);
            }
        }

        /// <summary>
        /// Turning the camera on for exactly one frame makes it render one image into the target
        /// texture and then stop.
        /// </summary>
        private IEnumerator AsyncRender() {
            TargetCamera.enabled = true;
            yield return new WaitForEndOfFrame();
            TargetCamera.enabled = false;
        }
    }
}

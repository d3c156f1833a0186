/*
 * Debug-build developer controls. Keys and inspector buttons trigger game actions, and keys or a
 * three-finger drag change Time.timeScale. Update polls the keys and then the scrub gesture every
 * frame. Every timescale change goes through OnValidate, which keeps speedUpTimescale and
 * slowDownTimescale equal and applies whichever one changed to Time.timeScale. To change the
 * timescale, set one of the two fields and then call OnValidate. Awake removes the component
 * outside debug builds.
 */
using UnityEngine;
using System;
using System.Reflection;
using System.Diagnostics;

using Belsavel.Core.API;
using Belsavel.Core.ChangeEvents;
using Belsavel.UI;
using Belsavel.Tutorials;
using Debug = UnityEngine.Debug;
using Belsavel.Currency;

namespace Belsavel.Core
{
    [CustomInspector]
    public class DebugSettings : Singleton<DebugSettings>
    {
        public static bool showCellInfo = false;

        [Header("Debug KeyBindings")]
        [InspectorComment("Selects the DebugSettings gameObject in the editor if possible", false, "")]
        [SerializeField]
        private KeyCode _selectSelfKey = KeyCode.D;

        [InspectorComment("Skips the tutorial if possible, clears the view presentation queue, sends the change events, etc.", false, "")]
        [SerializeField]
        private KeyCode _doAllTheThingsKey = KeyCode.C;

        [InspectorComment("Calls the API to update the SDV", false, "")]
        [SerializeField]
        private KeyCode _updateSDVKey = KeyCode.S;
        
        [InspectorComment("Forces a sync error to occur after an API call", false, "")]
        [SerializeField]
        private KeyCode _forceSyncError = KeyCode.F;

        [InspectorComment("Simulates a low memory warning", false, "")]
        [SerializeField]
        private KeyCode _simulateMemoryWarning = KeyCode.M;

        [Header("Timescale KeyBindings && Properties")]
        [InspectorComment("Fast forwards the timescale while this key is held", false, "")]
        [SerializeField]
        private KeyCode _speedUpKey = KeyCode.E;
        /// <summary>
        /// Timescale used while _speedUpKey is held, and the upper end of an upward scrub.
        /// </summary>
        [SerializeField]
        private float _speedUpKeySpeed = 30.0f;

        [Space]
        [InspectorComment("Slows down the timescale while this key is held", false, "")]
        [SerializeField]
        private KeyCode _slowDownKey = KeyCode.Q;
        /// <summary>
        /// Timescale used while _slowDownKey is held, and the lower end of a downward scrub.
        /// </summary>
        [SerializeField]
        private float _slowDownKeySpeed = 0.1f;

        [Space]
        [Range(1, 100)]
        public float speedUpTimescale = 1.0f;

        [Range(0, 1)]
        public float slowDownTimescale = 1.0f;

        [Header("Debug Properties")]
        public bool loggingEnabled = true;

        [SerializeField]
        private bool _timescaleScrubbingEnabled = false;
        /// <summary>
        /// Null while no scrub is in progress; otherwise the viewport position where the
        /// three-touch gesture began.
        /// </summary>
        private Vector2? _timescaleScrubStartPosition = null;

        /// <summary>
        /// The last applied values; comparing each field against its cache tells OnValidate which
        /// field changed.
        /// </summary>
        private float _cachedSpeedUpTimescale = 1.0f;
        private float _cachedSlowDownTimescale = 1.0f;

        private void Awake()
        {
            if(Debug.isDebugBuild == false)
            {
                // Destroy(this) removes only this component; the GameObject stays.
                Destroy(this);
                return;
            }
        }

        private void Update()
        {
            HandleKeyboardEvents();
            UpdateTimescaleScrubbing();
        }

        private void OnValidate()
        {
            // Update the cached amounts and also sync up the debug values if necessary
            if(_cachedSpeedUpTimescale != speedUpTimescale)
            {
                // speedUpTimescale is checked first, so if both fields changed at once, speedUp
                // wins. Example: pressing E sets it to 30 while both caches hold 1, so both fields
                // and Time.timeScale become 30.
                _cachedSpeedUpTimescale = speedUpTimescale;
                slowDownTimescale = speedUpTimescale;
                _cachedSlowDownTimescale = speedUpTimescale;
                Time.timeScale = speedUpTimescale;
            }
            else if(_cachedSlowDownTimescale != slowDownTimescale)
            {
                // Example: releasing the key sets slowDown to 1 while both caches hold 30. speedUp
                // still matches its cache, so this branch copies 1 into every field and into
                // Time.timeScale.
                _cachedSlowDownTimescale = slowDownTimescale;
                speedUpTimescale = slowDownTimescale;
                _cachedSpeedUpTimescale = slowDownTimescale;
                Time.timeScale = slowDownTimescale;
            }

            // Re-applied on every call, including the calls made by key and scrub handling.
            S8Debug.loggingEnabled = loggingEnabled;
        }

        #region Private Methods

        private void HandleKeyboardEvents()
        {
            // The else-if chain fires at most one action per frame, in this priority order.
            if(Input.GetKeyDown(_selectSelfKey))
            {
                SelectSelf();
            }
            else if(Input.GetKeyDown(_doAllTheThingsKey))
            {
                DoAllTheThings();
            }
            else if(Input.GetKeyDown(_updateSDVKey))
            {
                UpdateSDV();
            }
            else if(Input.GetKeyDown(_forceSyncError))
            {
                ForceSyncError();
            }
            else if(Input.GetKeyDown(_simulateMemoryWarning))
            {
                SimulateMemoryWarning();
            }

            // A separate chain, so a speed key and an action key can both take effect in the same
            // frame.
            if(Input.GetKeyDown(_speedUpKey))
            {
                speedUpTimescale = _speedUpKeySpeed;
                OnValidate();
            }
            else if(Input.GetKeyDown(_slowDownKey))
            {
                slowDownTimescale = _slowDownKeySpeed;
                OnValidate();
            }

            // Releasing either key returns everything to 1 through OnValidate's slowDown branch,
            // even if the other key is still held.
            if (Input.GetKeyUp(_speedUpKey) || Input.GetKeyUp(_slowDownKey))
            {
                slowDownTimescale = 1.0f;
                OnValidate();
            }
        }

        private void UpdateTimescaleScrubbing()
        {
            // Needs exactly three touches; a fourth touch ends the scrub the same way lifting the
            // fingers does.
            if(_timescaleScrubbingEnabled && (Input.touchCount == 3))
            {
                // Viewport coordinates run from 0 to 1, so delta.y is a fraction of screen height.
                // This needs Camera.main to exist.
                Vector2 currentPosition = Camera.main.ScreenToViewportPoint(Input.mousePosition);
                // The first frame of a gesture records the anchor, and later frames keep it.
                _timescaleScrubStartPosition = _timescaleScrubStartPosition ?? currentPosition;

                var delta = currentPosition - _timescaleScrubStartPosition.Value;

                if(delta.y > 0.0f)
                {
                    var newSpeed = _speedUpKeySpeed;
                    // Example: dragging up 0.1 gives t = 0.3 and a speed of 1 + 0.3 × 29 = 9.7;
                    // any drag of a third of the screen or more reaches the full 30.
                    var speedUpOrDown = Mathf.Clamp(Mathf.Abs(delta.y) * 3, 0, 1);
                    speedUpTimescale = Mathf.Lerp(1.0f, newSpeed, speedUpOrDown);
                }
                else
                {
                    // A zero delta lands here with t = 0 and a speed of 1. Dragging down 0.2 gives
                    // t = 0.6 and 1 − 0.6 × 0.9 = 0.46. Both branches write speedUpTimescale, so
                    // OnValidate's first branch applies the result.
                    var newSpeed = _slowDownKeySpeed;
                    var speedUpOrDown = Mathf.Clamp(Mathf.Abs(delta.y) * 3, 0, 1);
                    speedUpTimescale = Mathf.Lerp(1.0f, newSpeed, speedUpOrDown);
                }

                OnValidate();
            }
            else if(_timescaleScrubStartPosition != null)
            {
                // Runs once after the gesture ends: resets to 1 and clears the anchor so the next
                // scrub starts fresh.
                slowDownTimescale = 1.0f;
                OnValidate();
                _timescaleScrubStartPosition = null;
            }
        }

        #endregion

        private void SelectSelf()
        {
        }

        [MakeInspectorButton]
        private void DoAllTheThings()
        {
            // Runs in this order: tutorial skip, then view queue reset, then change event
            // submission.
            SkipTutorialIfPossible();
            ClearViewPresentationBackgroundQueue();
            SubmitChangeEvents();
        }

        private void SkipTutorialIfPossible()
        {
            // Returns without effect outside play mode.
            if(Application.isPlaying == false)
                return;

            var tutorialManager = TutorialManager.Instance;

            if(tutorialManager.IsUserInTutorial())
            {
                tutorialManager.SkipCurrentTutorial();
            }
        }

        private void ClearViewPresentationBackgroundQueue()
        {
            if (Application.isPlaying == false)
                return;
            
            var viewPresentationManager = ViewPresentationManager.Instance;
            // Reset is not public, so it is reached through reflection.
            InvokePrivateInstanceMethod(viewPresentationManager, "Reset");
        }

        [MakeInspectorButton]
        [OpenableMethod]
        private void SubmitChangeEvents()
        {
            if (Application.isPlaying == false)
                return;

            ChangeEventController.Instance.DebugSubmitChangeEvents();
        }

        [MakeInspectorButton("Update SDV")]
        private void UpdateSDV()
        {
            if (Application.isPlaying == false)
                return;

            ChangeEventController.Instance.DebugForceSDVUpdate();
        }

        [MakeInspectorButton]
        private void ForceSyncError()
        {
            if (Application.isPlaying == false)
                return;

            ChangeEventController.Instance.DebugForceSyncError();
        }

        [MakeInspectorButton]
        private void SimulateMemoryWarning()
        {
            if (Application.isPlaying == false)
                return;

            DeviceUtils.Instance.DebugSimulateMemoryWarning();
        }

        #region Reflection Helpers

        private object InvokePrivateInstanceMethod(object o, string methodName, object[] arguments = null)
        {
            var type = o.GetType();
            // If no non-public instance method has this name, methodInfo is null and the Invoke
            // call throws; several overloads with the name make GetMethod throw
            // AmbiguousMatchException.
            var methodInfo = type.GetMethod(methodName, BindingFlags.Instance | BindingFlags.NonPublic);
            // Null arguments become an empty array, so calls that omit arguments only work with
            // parameterless methods.
            return methodInfo.Invoke(o, arguments ?? new object[0]);
        }

        #endregion
    }
}

/*
 * Handles tap and hold on a board object in local board mode. A hold shows a lift arrow, and if it
 * lasts 650 ms with no drag or release, item edit mode is enabled with this object's edit mode
 * listeners. Dragging or releasing stops the timer coroutine and removes the arrow, so the
 * callback never runs. _arrowRequestId ties each asynchronous arrow load to the hold that asked
 * for it.
 */
using Belsavel.Core;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using System;
using System.Collections;
using System.Diagnostics;
using UnityEngine;

namespace Belsavel.Game
{
    public class LocalBoardModeHandler : MonoBehaviour, IGameModeHandler
    {
        const int kTapAndHoldLiftDelayMs = 650;

        const float kLiftProgressInterval = 0.01f;

        const string kLiftArrowPrefab = "ItemHoldEditModeView";
        GameObject _arrowUIObject;
        int _arrowRequestId;

        void OnObjectTapHoldStarted(TappableObject tappableObject)
        {
            // Holds are ignored outside local board mode or while this component is disabled.
            if (!GameMode.IsActive(typeof(LocalBoardMode)) || !enabled)
            {
                return;
            }

            // The current selection is cleared before the lift begins.
            SelectionManager.Instance.Deselect();
            ShowLiftArrow(() => {
                // Every component on this object that listens for item edit mode is handed to the
                // mode manager.
                var liftableData = GetComponents<IGameModeListener<EditableItemEditMode>>();
                GameModeManager.Instance.EnableGameMode<EditableItemEditMode>(liftableData);
            });
        }

        void OnObjectTapHoldDragStarted(TappableObject tappableObject)
        {
            StopAllCoroutines();
            RemoveLiftArrow();
        }

        void OnObjectTapEnded(TappableObject tappableObject)
        {
            if (!GameMode.IsActive(typeof(LocalBoardMode)))
            {
                return;
            }

            StopAllCoroutines();
            RemoveLiftArrow();
        }

        public void ShowLiftArrow(Action callback)
        {
            // The arrow loads asynchronously, so _arrowUIObject may still be null when
            // RemoveLiftArrow runs; an arrow that arrives after its removal is destroyed.
            int requestId = ++_arrowRequestId;
            PrefabLoader.InstantiateOnObject(gameObject, kLiftArrowPrefab, (GameObject newObj) => {
                if (requestId != _arrowRequestId)
                {
                    UnityEngine.Object.Destroy(newObj);
                    return;
                }
                _arrowUIObject = newObj;
            });
            StartCoroutine(CheckForSuccessfulLift(callback));
        }

        IEnumerator CheckForSuccessfulLift(Action callback)
        {
            Stopwatch _arrowWatch = new Stopwatch();

            _arrowWatch.Start();

            // The wait is measured in elapsed clock time and checked every 0.01 seconds. A hold
            // released after 400 ms stops the coroutine here, so the callback never runs.
            while (_arrowWatch.ElapsedMilliseconds < kTapAndHoldLiftDelayMs)
            {
                yield return new WaitForSeconds(kLiftProgressInterval);
            }

            callback();
            RemoveLiftArrow();
        }

        void RemoveLiftArrow()
        {
            // Bumping the id cancels any arrow load still in flight; that load destroys its object
            // when it arrives.
            _arrowRequestId++;
            if (_arrowUIObject != null)
            {
                UnityEngine.Object.Destroy(_arrowUIObject);
                _arrowUIObject = null;
            }
        }

        #region IGameModeEntity implementation

        public void AddHandler(GameObject obj)
        {
            obj.GetOrAddComponent(GetType());
        }
        #endregion
    }
}

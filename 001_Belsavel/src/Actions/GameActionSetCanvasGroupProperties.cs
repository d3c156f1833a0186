/*
 * Sets only the canvas group properties that have a value on each given object, after recording
 * each group's earlier values. Execute adds a CanvasGroup to any object that lacks one and records
 * that it did. Undo walks the records: it destroys the groups it added, restores the values of the
 * others, then clears the records. Null objects are skipped, and a property left null is never
 * touched.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Belsavel.Actions
{
    /// <summary>
    /// Sets the canvas group properties given (those left unset stay as they are) on every object,
    /// adding a canvas group where there is none. Undo gives each group its earlier values back
    /// and takes away the groups it added.
    /// </summary>
    public class GameActionSetCanvasGroupProperties : IGameAction
    {
        /// <summary>
        /// Null means the property keeps its current value. For example, with only alpha set to
        /// 0.5, interactable and the other two stay as they were.
        /// </summary>
        public float? alpha;
        public bool? interactable;
        public bool? blocksRaycasts;
        public bool? ignoreParentGroups;

        private GameObject[] _gameObjects;
        /// <summary>
        /// Execute adds one record per non-null object, and Undo clears the list, so a later
        /// Execute starts a fresh record.
        /// </summary>
        private List<CanvasGroupState> _previousStates = new List<CanvasGroupState>();

        private struct CanvasGroupState
        {
            public CanvasGroup canvasGroup;
            public bool added;
            public float alpha;
            public bool interactable;
            public bool blocksRaycasts;
            public bool ignoreParentGroups;
        }

        public GameActionSetCanvasGroupProperties(GameObject[] gameObjects)
        {
            _gameObjects = gameObjects;
        }

        public void Execute()
        {
            foreach (GameObject gameObject in _gameObjects)
            {
                if (gameObject == null)
                {
                    continue;
                }

                CanvasGroup canvasGroup = gameObject.GetComponent<CanvasGroup>();
                // Remembered so that Undo removes the group instead of leaving a default one
                // behind.
                bool added = canvasGroup == null;
                if (added)
                {
                    canvasGroup = gameObject.AddComponent<CanvasGroup>();
                }

                // The values are read before any change is applied, so the record holds what the
                // group had. For an added group these are just its defaults, which Undo never
                // uses.
                _previousStates.Add(new CanvasGroupState
                {
                    canvasGroup = canvasGroup,
                    added = added,
                    alpha = canvasGroup.alpha,
                    interactable = canvasGroup.interactable,
                    blocksRaycasts = canvasGroup.blocksRaycasts,
                    ignoreParentGroups = canvasGroup.ignoreParentGroups
                });

                if (alpha.HasValue)
                {
                    canvasGroup.alpha = alpha.Value;
                }
                if (interactable.HasValue)
                {
                    canvasGroup.interactable = interactable.Value;
                }
                if (blocksRaycasts.HasValue)
                {
                    canvasGroup.blocksRaycasts = blocksRaycasts.Value;
                }
                if (ignoreParentGroups.HasValue)
                {
                    canvasGroup.ignoreParentGroups = ignoreParentGroups.Value;
                }
            }
        }

        /// <summary>
        /// The properties change at once, so nothing is left running to stop.
        /// </summary>
        public void Stop()
        {
        }

        public void Undo()
        {
            foreach (CanvasGroupState state in _previousStates)
            {
                // A group destroyed elsewhere since Execute compares equal to null and is skipped.
                if (state.canvasGroup == null)
                {
                    continue;
                }
                if (state.added)
                {
                    // Once the added group is destroyed there is nothing to restore, so the
                    // property restore is skipped.
                    Object.Destroy(state.canvasGroup);
                    continue;
                }
                state.canvasGroup.alpha = state.alpha;
                state.canvasGroup.interactable = state.interactable;
                state.canvasGroup.blocksRaycasts = state.blocksRaycasts;
                state.canvasGroup.ignoreParentGroups = state.ignoreParentGroups;
            }
            _previousStates.Clear();
        }
    }
}

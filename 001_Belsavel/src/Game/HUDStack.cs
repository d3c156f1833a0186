/*
 * Keeps a global set of HUD state stacks, one ListenerStack per public nested StateBase subclass,
 * keyed by that subclass's Type. States are named singleton instances declared as public static
 * fields, and AllStates finds them by reflection. Callers push and remove state instances, and
 * listeners registered for a state type are attached to that type's stack's OnStackChanged event.
 * Reset clears every stack, which happens when a level is loaded.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.Game {
    public class HUDStack : Singleton<HUDStack> {
        /// <summary>
        /// State instances are compared by reference; the name only serves ToString.
        /// </summary>
        public abstract class StateBase {
            private readonly string _name;

            protected StateBase(string name) {
                _name = name;
            }

            /// <summary>
            /// Collects every public static field whose declared type is exactly TState, so fields
            /// of other types, including the List-typed AllStates, are skipped. The order follows
            /// GetFields, which does not guarantee declaration order.
            /// </summary>
            protected static List<TState> GetAllStates<TState>() where TState : StateBase {
                var list = new List<TState>();
                var fields = typeof(TState).GetFields(BindingFlags.Static | BindingFlags.Public);

                foreach (var field in fields) {
                    if (field.FieldType == typeof(TState)) {
                        var state = (TState) field.GetValue(null);
                        list.Add(state);
                    }
                }

                return list;
            }

            public override string ToString() {
                return _name;
            }
        }

        public class State : StateBase {
            /// <summary>
            /// The private constructor limits instances to the static fields below.
            /// </summary>
            private State(string name) : base(name) {}

            public static readonly State Idle                       = new State("Idle");
            public static readonly State Hidden                     = new State("Hidden");
            public static readonly State Currency                   = new State("Currency");
            public static readonly State Market                     = new State("Market");
            public static readonly State MarketEdit                 = new State("MarketEdit");
            public static readonly State MarketLandmark             = new State("MarketLandmark");
            public static readonly State Neighbor                   = new State("Neighbor");
            public static readonly State Social                     = new State("Social");
            public static readonly State RoadEditMode               = new State("RoadEditMode");
            public static readonly State ContainerMode              = new State("ContainerMode");
            public static readonly State Boardwalk                  = new State("Boardwalk");
            public static readonly State BoardwalkReward            = new State("BoardwalkReward");

            /// <summary>
            /// Cached lazily on first access. For State it holds 12 instances, from Idle through
            /// BoardwalkReward.
            /// </summary>
            static List<State> _allStates = null;
            public static List<State> AllStates {
                get {
                    if (_allStates == null) {
                        _allStates = GetAllStates<State>();
                    }
                    return _allStates;
                }
            }
        }

        /// <summary>
        /// A separate state type with its own stack, independent of the State stack.
        /// </summary>
        public class WorldEventState : StateBase {
			private WorldEventState(string name) : base(name) {}

			public static readonly WorldEventState Visible          = new WorldEventState("WorldEventVisible");
			public static readonly WorldEventState Hidden           = new WorldEventState("WorldEventHidden");

			static List<WorldEventState> _allStates = null;
			public static List<WorldEventState> AllStates {
				get {
					if (_allStates == null) {
						_allStates = GetAllStates<WorldEventState>();
					}
					return _allStates;
				}
			}
		}

        private Dictionary<Type, ListenerStack<StateBase>> _stateStacks;

        private HUDStack() {
            _stateStacks = new Dictionary<Type, ListenerStack<StateBase>>();

            // Finds the public nested types deriving from StateBase, which are State and
            // WorldEventState; StateBase is not a subclass of itself. Using any other type as a
            // key later throws KeyNotFoundException.
            var nestedTypes = GetType().GetNestedTypes(BindingFlags.Public);
            foreach (var nestedType in nestedTypes) {
                if (nestedType.IsSubclassOf(typeof(StateBase))) {
                    _stateStacks[nestedType] = new ListenerStack<StateBase>();
                }
            }
        }

        private void OnLevelWasLoaded(int level) {
            // Clears every stack; the level index is not used.
            Reset();
        }

        public void RegisterListener<TState>(Action<ListenerStackActionType, int> onStackChangedCallback) {
            // TState is unconstrained here but must still be one of the nested state types, or the
            // dictionary lookup throws.
            _stateStacks[typeof(TState)].OnStackChanged += onStackChangedCallback;
        }

        public void UnregsiterListener<TState>(Action<ListenerStackActionType, int> onStackChangedCallback) {
            _stateStacks[typeof(TState)].OnStackChanged -= onStackChangedCallback;
        }

        public List<StateBase> GetStateList(Type stateType) {
            return _stateStacks[stateType].ItemList;
        }
        
        public List<TState> GetStateList<TState>() where TState : StateBase {
            // The stack stores List<StateBase>, so each item is cast into a new List<TState>,
            // since the two are different list types.
            return _stateStacks[typeof(TState)].ItemList.ConvertAll(state => (TState) state);
        }

        public StateBase GetCurrentState(Type stackType) {
            return _stateStacks[stackType].Peek();
        }

        public TState GetCurrentState<TState>() where TState : StateBase {
            // The "as" cast returns null if the top item is not a TState.
            return _stateStacks[typeof(TState)].Peek() as TState;
        }

        public void Initialize<TState>(params TState[] items) where TState : StateBase {
            _stateStacks[typeof(TState)].Initialize(items);
        }

        public void Reset() {
            var itr = _stateStacks.GetEnumerator();
            while (itr.MoveNext()) {
                itr.Current.Value.Clear();
            }
        }

        public void Push<TState>(TState item) where TState : StateBase {
            // Each push and removal is followed by RefreshEditor, which has an empty body.
            _stateStacks[typeof(TState)].Push(item);
            RefreshEditor();
        }

        public TState Remove<TState>(TState item) where TState : StateBase {
            // The result is cast back to TState; it is null when the stack returns something that
            // is not a TState.
            var removedState = _stateStacks[typeof(TState)].Remove(item) as TState;
            RefreshEditor();
            return removedState;
        }

        private void RefreshEditor() {
        }
    }
}

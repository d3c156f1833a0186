/*
 * A numeric stepper driven by minus and plus buttons. Pointer down starts a hold coroutine that
 * waits half a second and then steps repeatedly, with growing size and speed. The click on release
 * stops the hold and applies one plain step. Every change goes through the Value setter, which
 * clamps, updates buttons and label, and fires OnValueChanged, holding events back during a hold
 * when Continuous is off.
 */
using System;
using System.Collections;
using System.Linq;
using Belsavel.Core;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Belsavel.UI
{
	public class ValueStepper : MonoBehaviour
	{
		#region Inspector

		[Header("Children UI")]
		[SerializeField] Button _minusButton = null;
		[SerializeField] Button _plusButton = null;
		[SerializeField, InspectorComment("Optional, if attached the label's text is set to current value; otherwise use OnValueChanged to refresh your UI.")] FontController _label = null;

		[Header("Settings")]
		[SerializeField, InspectorComment("If enabled, value change events are sent immediately when the value changes during user interaction; otherwise waits for user interaction to end.")] bool _continuous = true;
		[SerializeField, InspectorComment("If enabled, the user pressing and holding on the stepper repeatedly alters value.")] bool _autoRepeat = true;
		[SerializeField, InspectorComment("If enabled, incrementing beyond MaximumValue sets value to MinimumValue; likewise, decrementing below MinimumValue sets value to MaximumValue.")] bool _wraps = false;
		[SerializeField] float _minimumValue = 0f;
		[SerializeField] float _maximumValue = 100f;
		[SerializeField, InspectorComment("Amount that the value changes by when incremented/decremented.")] float _stepValue = 1f;

		#endregion

		[Serializable]
		public class OnValueChangedEvent : UnityEvent<float> { }

		public OnValueChangedEvent OnValueChanged;

		public float Value {
			get { return _value; }
			set {
				var oldValue = _value;
				// Clamping here makes every writer respect the range; wrapping is decided in
				// Increment and Decrement, which pass in the already wrapped value.
				_value = Mathf.Clamp (value, MinimumValue, MaximumValue);
				// With wrapping on, both buttons stay usable at the ends; otherwise minus is
				// disabled at the minimum and plus at the maximum.
				_minusButton.interactable = Wraps || _value > MinimumValue;
				_plusButton.interactable = Wraps || _value < MaximumValue;
				// n0 formats with group separators and no decimals in the current culture, e.g.
				// 1234.6 shows as 1,235 under en-US.
				if (_label != null) _label.text = _value.ToString ("n0");
				// A hold that changed the value with Continuous off sets _coroutineChangedValue.
				// The event then still fires on release, even if the final step changes nothing,
				// such as when clamped at a bound.
				var valueChanged = (_value != oldValue) || _coroutineChangedValue;
				if (valueChanged) {
					// While the hold coroutine runs and Continuous is off, the event is deferred
					// rather than lost.
					if (Continuous || _holdCoroutine == null) {
						OnValueChanged.Invoke (_value);
						_coroutineChangedValue = false;
					}
				}
			}
		}

		public bool Continuous {
			get { return _continuous; }
			set { _continuous = value; }
		}

		public bool AutoRepeat {
			get { return _autoRepeat; }
			set {
				_autoRepeat = value;
				if (!_autoRepeat) StopHoldCoroutine ();
			}
		}

		public bool Wraps {
			get { return _wraps; }
			set { _wraps = value; }
		}

		public float MinimumValue {
			get { return _minimumValue; }
			set {
				_minimumValue = value;
				// A minimum raised above the maximum drags the maximum up with it, and Value =
				// Value re-clamps the current value and refreshes buttons and label.
				if (_minimumValue > MaximumValue) MaximumValue = _minimumValue;
				Value = Value;
			}
		}

		public float MaximumValue {
			get { return _maximumValue; }
			set {
				_maximumValue = value;
				if (MinimumValue > _maximumValue) MinimumValue = _maximumValue;
				Value = Value;
			}
		}

		public float StepValue {
			get { return _stepValue; }
			set { _stepValue = value; }
		}

		float _value;
		bool _coroutineChangedValue;
		Coroutine _holdCoroutine;

		void Awake ()
		{
			// Subscribe to EventSystems click events that should trigger the stepper. This
			// must be here rather than e.g. OnEnable because we want to ensure this
			// subscription happens only once during a Destroy-Create lifecycle. (In the
			// case of pooled object reuse, multiple subscriptions would occur without the
			// Pointer Down flag and proper subscription handling.)

			// On Mouse Down
			var minusButtonDownEntry = new EventTrigger.Entry {
				eventID = EventTriggerType.PointerDown
			};
			minusButtonDownEntry.callback.AddListener ((baseEventData) => {
				OnMinusButtonPointerDown ();
			});

			// On Mouse Up
			var minusButtonEntry = new EventTrigger.Entry {
				eventID = EventTriggerType.PointerClick
			};
			minusButtonEntry.callback.AddListener ((baseEventData) => {
				OnMinusButtonPointerClick ();
			});

			// On Mouse Down
			var plusButtonDownEntry = new EventTrigger.Entry {
				eventID = EventTriggerType.PointerDown
			};
			plusButtonDownEntry.callback.AddListener ((BaseEventData) => {
				OnPlusButtonPointerDown ();
			});

			// On Mouse Up
			var plusButtonEntry = new EventTrigger.Entry {
				eventID = EventTriggerType.PointerClick
			};
			plusButtonEntry.callback.AddListener ((baseEventData) => {
				OnPlusButtonPointerClick ();
			});

			var minusButtonEventTrigger = _minusButton.GetOrAddComponent<EventTrigger> ();
			minusButtonEventTrigger.triggers.Add (minusButtonDownEntry);
			minusButtonEventTrigger.triggers.Add (minusButtonEntry);

			var plusButtonEventTrigger = _plusButton.GetOrAddComponent<EventTrigger> ();
			plusButtonEventTrigger.triggers.Add (plusButtonDownEntry);
			plusButtonEventTrigger.triggers.Add (plusButtonEntry);
		}

		void OnDisable ()
		{
			// Since we use StartCoroutine directly, we must manually clean up our stale
			// Coroutine reference when we disable.
			_holdCoroutine = null;
		}

		void OnMinusButtonPointerDown ()
		{
			if (AutoRepeat && _holdCoroutine == null) {
				_holdCoroutine = StartCoroutine (HoldingCoroutine (false));
			}
		}

		void OnMinusButtonPointerClick ()
		{
			StopHoldCoroutine ();
			Decrement ();
		}

		void OnPlusButtonPointerDown ()
		{
			if (AutoRepeat && _holdCoroutine == null) {
				_holdCoroutine = StartCoroutine (HoldingCoroutine (true));
			}
		}

		void OnPlusButtonPointerClick ()
		{
			StopHoldCoroutine ();
			Increment ();
		}

		IEnumerator HoldingCoroutine (bool incrementing)
		{
			// Worked ramp: ticks 1 to 3 step by 1, 2, 2 with waits of 0.3, 0.2 and 0.2 s. Each
			// even tick doubles the multiplier and cuts the delay by 0.1 s, down to 0.1 s. The
			// step reaches 512 at tick 18 and stays at 1000 from tick 20.
			yield return new WaitForSeconds (0.5f);
			var oldValue = Value;
			var multiplier = 1;
			var delay = 0.3f;
			var timesIncremented = 0;
			while (true) {
				if (++timesIncremented % 2 == 0) {
					// Decrease delay and increase multiplier after every second recurrence.
					if (delay > 0.1f) {
						delay = Mathf.Max (delay -= 0.1f, 0.1f);
					}
					multiplier = Mathf.Min (multiplier * 2, 1000);
				}
				if (incrementing) {
					Increment (multiplier);
				}
				else {
					Decrement (multiplier);
				}
				// oldValue is captured once after the initial wait, so this flags any net change
				// made by the hold so far for the deferred event.
				if (!Continuous && oldValue != Value) _coroutineChangedValue = true;
				yield return new WaitForSeconds (delay);
			}
		}

		void Increment (int multiplier = 1)
		{
			var value = Value + StepValue * multiplier;
			// Wrapping needs the value to sit on the bound already: with range 0 to 100 and step
			// 30, 90 first clamps to 100, and only the next increment wraps to 0.
			if (Wraps && value > MaximumValue && Value == MaximumValue) {
				value = MinimumValue;
			}
			Value = value;
		}

		void Decrement (int multiplier = 1)
		{
			var value = Value - StepValue * multiplier;
			// Same rule downward: only from exactly the minimum does an overshooting decrement
			// jump to the maximum.
			if (Wraps && value < MinimumValue && Value == MinimumValue) {
				value = MaximumValue;
			}
			Value = value;
		}

		void StopHoldCoroutine ()
		{
			if (_holdCoroutine != null) {
				StopCoroutine (_holdCoroutine);
				_holdCoroutine = null;
			}
		}
	}
}

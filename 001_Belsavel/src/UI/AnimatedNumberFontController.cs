using System;
using UnityEngine;
using System.Collections;
using Belsavel.UI;

namespace Belsavel.UI
{
/// <summary>
/// Label that steps its shown number toward a target, each frame.
/// </summary>
public class AnimatedNumberFontController : MonoBehaviour
{
	/// <summary>
	/// Clears the animating state.
	/// </summary>
	public void Reset()
	{
		_animating = false;
	}

	/// <summary>
	/// Sets the number value, animating based on config settings.
	/// </summary>
	public void SetTextValue(int value, bool animate = true)
	{
		// While an animation is running, only the target changes, and the running loop follows the
		// new target.
		_targetValue = value;

		if (!_animating) {
			if (animate) {
				StartCoroutine(AnimateText());
			} else {
				_currentValue = _targetValue;
				UpdateVisibleText();
			}
		}
	}

	/// <summary>
	/// Animates
	/// </summary>
	/// <returns></returns>
	private IEnumerator AnimateText()
	{
		_animating = true;
		do {
			// The per-frame step is floored, but never below 1. With deltaTime 0.016, speed 10 and
			// step 5, delta is 1, so the number still moves on that frame.
			int delta = Mathf.Max(1, (int) Math.Floor(Time.deltaTime * _animationSpeed * _step));

			if (_targetValue > _currentValue) {
				// The value is clamped so it never steps past the target.
				_currentValue = Mathf.Min(_currentValue + delta, _targetValue);
				UpdateVisibleText();
			} else if (_targetValue < _currentValue) {
				_currentValue = Mathf.Max(_currentValue - delta, _targetValue);
				UpdateVisibleText();
			} else {
				_animating = false;
			}

			yield return new WaitForEndOfFrame();

		} while (_animating);
	}

	/// <summary>
	/// Updates the visible text.
	/// </summary>
	private void UpdateVisibleText()
	{
		// "N0" formats the number with group separators and no decimals.
		_fontController.text = _currentValue.ToString("N0");
	}

	[SerializeField]
	private FontController _fontController;

	[SerializeField]
	private float _animationSpeed;

	[SerializeField]
	private int _step;

	private int _currentValue;
	private int _targetValue;
	private bool _animating;
}
}

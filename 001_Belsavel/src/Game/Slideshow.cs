/*
 * Shows one slide at a time from a list of prefab names inside a container, with optional previous
 * and next buttons, a pagination indicator and timed auto-advance. Every change of index goes
 * through SelectedIndex, which wraps or clamps it, raises OnIndexChanged and calls Refresh.
 * Refresh swaps the slide only when the index differs from the one last loaded, then updates the
 * indicator and the buttons. Manual Next and Previous stop playback first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

using System;
using System.Collections;

using Belsavel;
using Belsavel.Core;
using Belsavel.UI;

namespace Belsavel.Game
{
	public class Slideshow : MonoBehaviour 
	{
		[Serializable]
		public class OnIndexChangedEvent : UnityEvent<int> {}

		[Header("Outlets")]
		[SerializeField]	private Button _leftButton;
		[SerializeField]	private Button _rightButton;
		[SerializeField]	private PaginationIndicator _paginationIndicator;
		[SerializeField]	private GameObject _slideContainer;
		[Header("Data")]
		[SerializeField]	private string[] _slidePrefabs;
		[Header("Options")]
		[SerializeField]	private float _playbackDelay;
		[SerializeField]	private bool _loop;

		bool _running;						// Is the slide show running
		int _selectedIndex;					// The index of the slide thats currently being displayed

		bool _leftButtonEnabled = true;			// Do we want the left button to be displayed
		bool _rightButtonEnabled = true;			// Do we want the right button to be displayed

		Coroutine _playbackCoroutine;		// Stores a reference to the current running coroutine

		IPrefabLoadRequest _loadRequest;
		GameObject _currentSlide;
		/// <summary>
		/// Starts at -1 so the first Refresh always loads a slide, even for index 0.
		/// </summary>
		Int32 _currentSlideIndex = -1;

		#region Public Variables
		public int SelectedIndex
		{
			get { return _selectedIndex; }
			set 
			{
				// With four slides and looping on, 4 becomes 0 and -1 becomes 3; with looping off
				// they clamp to 3 and 0.
				int newValue = 0;
				if (_loop) 
				{
					newValue = (int)Mathf.Repeat(value, _slidePrefabs.Length);
				} 
				else 
				{
					newValue = Mathf.Clamp(value, 0, _slidePrefabs.Length-1);
				}

				// An unchanged index raises no event and skips Refresh, so stepping past the end
				// of a non-looping show does nothing.
				if (_selectedIndex != newValue)
				{
					_selectedIndex = newValue;
					OnIndexChanged.Invoke(_selectedIndex);
					Refresh();
				}
			}
		}

		// Last slide is currently on screen
		public bool IsAtEnd
		{
			get { return SelectedIndex >= _slidePrefabs.Length-1; }
		}
		#endregion

		public OnIndexChangedEvent OnIndexChanged;
		public bool LeftButtonEnabled
		{
			get { return _leftButtonEnabled; }
			set 
			{
				_leftButtonEnabled = value;
				Refresh();
			}
		}
		public bool RightButtonEnabled
		{
			get { return _rightButtonEnabled; }
			set 
			{
				_rightButtonEnabled = value;
				Refresh();
			}
		}

		public bool ShouldLoop
		{
			get { return _loop; }
			set 
			{
				_loop = value;
				Refresh();
			}
		}

		#region MonoBehaviour Methods
		void Start()
		{	
			if(_leftButton != null) _leftButton.onClick.AddListener(OnLeftButtonPressed);
			if(_rightButton != null) _rightButton.onClick.AddListener(OnRightButtonPressed);
			Refresh();
		}

		void OnDestroy()
		{
			if(_leftButton != null) _leftButton.onClick.RemoveListener(OnLeftButtonPressed);
			if(_rightButton != null) _rightButton.onClick.RemoveListener(OnRightButtonPressed);
			// Cancels a load still in flight when the component goes away.
			if(_loadRequest != null) _loadRequest.Cancel();
		}
		#endregion

		#region View/Model Functions
		void Refresh()
		{
			if (_currentSlideIndex != SelectedIndex)
			{
				if (_currentSlide != null)
				{
					// Destroyed under the name of the prefab it was loaded from, which is why the
					// old index is used before it is replaced. A slide whose load has not finished
					// is still null here, and its request is cancelled below instead.
					PrefabLoader.DestroyObject(_currentSlide, _slidePrefabs[_currentSlideIndex], 1);
					_currentSlide = null;
				}

				_currentSlideIndex = SelectedIndex;

				// Cancelling the previous request keeps at most one slide load in flight.
				if (_loadRequest != null) { _loadRequest.Cancel(); }

				_loadRequest = PrefabLoader.InstantiateOnObject(_slideContainer, _slidePrefabs[SelectedIndex], (obj) =>
				{
					_currentSlide = obj;
					_loadRequest = null;
				});
			}

			if(_paginationIndicator != null) _paginationIndicator.SelectedIndex = _selectedIndex;

			// Left shows when enabled and either looping or not on the first slide; right likewise
			// unless on the last.
			if(_leftButton != null) _leftButton.gameObject.SetActive(LeftButtonEnabled && (_loop || _selectedIndex > 0));
			if(_rightButton != null) _rightButton.gameObject.SetActive(RightButtonEnabled && (_loop || _selectedIndex < _slidePrefabs.Length-1));
		}
		#endregion

		#region Controller Functions
		public void Next()
		{	
			Stop();
			SelectedIndex++;
		}
		public void Previous() 
		{	
			Stop();
			SelectedIndex--;
		}

		public void Play()
		{
			// The guard keeps repeated Play calls from starting a second coroutine.
			if (_playbackCoroutine == null)
			{
				_playbackCoroutine = StartCoroutine(PlaybackCoroutine());
			}
		}

		public void Stop()
		{
			if (_playbackCoroutine != null)
			{
				StopCoroutine(_playbackCoroutine);
				// Cleared so that Play can start a fresh coroutine later.
				_playbackCoroutine = null;
			}
		}

		public void Reset()
		{
			Stop();
			SelectedIndex = 0;
		}
		#endregion

		IEnumerator PlaybackCoroutine() 
		{
			// Runs until Stop; without looping it keeps ticking at the last slide, where the
			// clamped index no longer changes.
			while (true)
			{
				yield return new WaitForSeconds(_playbackDelay);
				SelectedIndex++;
			}
		}

		#region Private Callback Functions
		private void OnLeftButtonPressed() { Previous(); }
		private void OnRightButtonPressed() { Next(); }
		#endregion
	}
}

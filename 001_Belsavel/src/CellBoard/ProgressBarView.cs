using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.CellBoard
{
	/// <summary>
	/// Progress bar view controls a view which contains a progress bar, which is often
	/// used in situations such as arks, buildings, and displays the progress bar on top of a game object.
	/// <para><seealso cref="Belsavel.CellBoard.ProgressBarViewController"/></para>
	/// </summary>
	public class ProgressBarView : MonoBehaviour, IConfigurable<ProgressBarViewController>
	{
		public const string kProgressBarViewLayer = "ProgressBars";

		/// <summary>
		/// Nesting counter: bars show again only after as many enables as disables; reset on scene
		/// change.
		/// </summary>
		private static SceneChangeResettableInt ProgressBarDisableCount = new SceneChangeResettableInt(0);

		// Callbacks
		private static event System.Action OnProgressBarsDisabled = () => {};
		private static event System.Action OnProgressBarsEnabled = () => {};

		private ProgressBarViewController _controller;

		[SerializeField]
		private Slider _progressBar;

		[SerializeField]
		private CountdownLabel _progressTimer;

		[SerializeField]
		private bool _drawUnderOtherUI = false;

		// True only while this bar is hidden by the global disable and was visible before it.
		private bool _hiddenByProgressBarsDisable = false;

		private void Awake()
		{
			ProgressBarView.OnProgressBarsDisabled += HandleOnProgressBarsDisabled;
			ProgressBarView.OnProgressBarsEnabled += HandleOnProgressBarsEnabled;
		}
		
		private void OnDestroy()
		{
			ProgressBarView.OnProgressBarsDisabled -= HandleOnProgressBarsDisabled;
			ProgressBarView.OnProgressBarsEnabled -= HandleOnProgressBarsEnabled;
		}
		
		private void HandleOnProgressBarsEnabled()
		{
			if(_hiddenByProgressBarsDisable)
				SetActive(true);
		}
		
		private void HandleOnProgressBarsDisabled()
		{
			bool wasActive = this.gameObject.activeSelf;
			SetActive(false);
			_hiddenByProgressBarsDisable = wasActive;
		}

		/// <inheritdoc />
		public void Configure(ProgressBarViewController controller)
		{
			_controller = controller;

			// Each tick writes the remaining time back to the controller before reading progress.
			_progressTimer.SetupCountdown(_controller.TimeLeft, null, UpdateProgressBar, () => {
				_controller.Complete();
			});

			if(controller.Pivot != null)
				this.GetComponent<RectTransform>().pivot = (Vector2)controller.Pivot;

			if (controller.Scale != null) {
				this.transform.localScale = (Vector3)controller.Scale;
			}

			if(_drawUnderOtherUI)
			{
				// Moving to the first sibling makes it draw behind sibling UI.
				transform.SetAsFirstSibling();
			}
		}

		public void SetActive(bool active)
		{
			// A bar hidden as it is shown while bars are disabled comes back with them.
			_hiddenByProgressBarsDisable = !active && this.gameObject.activeSelf && ProgressBarDisabled();
			this.gameObject.SetActive(active);

			if(!gameObject.HasComponent<CanvasGroup>())
				return;

			this.gameObject.GetComponent<CanvasGroup>().interactable = (active);
		}

		public void UpdateProgressBar(long timeRemaining)
		{
			_controller.TimeLeft = timeRemaining;
			_progressBar.value = _controller.GetProgress();
		}
		#region Progress Bar Visibility

		public static void DisableProgressBars()
		{
			// Only the first disable broadcasts; nested calls just increase the count.
			if(ProgressBarDisableCount.Value == 0)
				OnProgressBarsDisabled();

			ProgressBarDisableCount.Value += 1;
		}
		
		public static void EnableProgressBars()
		{
			// Clamped at 0 so extra enables cannot push the count negative.
			ProgressBarDisableCount.Value = MathUtils.Clamp(ProgressBarDisableCount.Value - 1, 0, int.MaxValue);
			
			if(ProgressBarDisableCount.Value == 0)
				OnProgressBarsEnabled();
		}
		
		public static bool ProgressBarDisabled()
		{
			return ProgressBarDisableCount.Value > 0;
		}
		#endregion Progress Bar Visibility
	}
}

/*
 * Draws a chain of bubbles for step-by-step progress. For a goal of n steps, it clones one of
 * three template images per step: filled for finished steps, "current" for the step at progress,
 * and empty for later steps. The clones are spaced evenly from the first template's x to the last
 * template's x. Configure first destroys the clones from the previous call, so reconfiguring
 * replaces the bubbles instead of adding to them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;

namespace Belsavel.UI
{
	public class ChainProgressBarViewConfig
	{
		public int progress;
		public int progressGoal;
    }

	public class ChainProgressBarView : MonoBehaviour, Belsavel.Core.IConfigurable<ChainProgressBarViewConfig>
	{
		[SerializeField] private Slider _chainQuestProgressBar;
		[SerializeField] private Image _chainQuestProgressBubbleFillFirstImage;
		[SerializeField] private Image _chainQuestProgressBubbleEmptyLastImage;
		[SerializeField] private Image _chainQuestProgressBubbleCurrentImage;
		[SerializeField] private GameObject _chainQuestProgressBarView;

		private List<GameObject> _bubbleImages = new List<GameObject>();

		public void Configure(ChainProgressBarViewConfig config)
		{
			ResetBubbleImageList();
			SetupChainProgressBar(config.progress, config.progressGoal);
		}

		public void SetupChainProgressBar(int progress, int progressGoal)
		{
			// The slider's top value is the last bubble index. With goal 5 and progress 2, the
			// value is 2 of 4, which ends at the third (current) bubble.
			_chainQuestProgressBar.maxValue = progressGoal - 1;
			_chainQuestProgressBar.value = progress;

			// width of progress bar = distance between the first and the last bubble
			float xPositionOffset = _chainQuestProgressBubbleEmptyLastImage.transform.localPosition.x - _chainQuestProgressBubbleFillFirstImage.transform.localPosition.x;
			// calculate width for each bubble
			float widthPerBubble = xPositionOffset / (progressGoal - 1);
			GameObject bubble;
			// With the first template at x 0, the last at x 300 and a goal of 4, the spacing is
			// 100, so bubbles sit at 0, 100, 200 and 300.
			for(int i = 0; i < progressGoal; i++)
			{
				// display as bubble fill
				if(i < progress)
				{
					bubble = GameObject.Instantiate(_chainQuestProgressBubbleFillFirstImage.gameObject);
				}
				else if(i == progress)
				{
					// display as current progress
					bubble = GameObject.Instantiate(_chainQuestProgressBubbleCurrentImage.gameObject);
				}
				else
				{
					// display as bubble empty
					bubble = GameObject.Instantiate(_chainQuestProgressBubbleEmptyLastImage.gameObject);
				}

				// Passing false keeps local values, so the localPosition set next is measured in
				// the container's space, like the templates.
				bubble.transform.SetParent(_chainQuestProgressBarView.transform, false);
				// set position according to iteration
				bubble.transform.localPosition = _chainQuestProgressBubbleFillFirstImage.transform.localPosition + new Vector3(widthPerBubble * i, 0, 0);
				// Each clone is activated on its own because the templates are deactivated below
				// and stay inactive on later calls.
				bubble.SetActive(true);
				_bubbleImages.Add(bubble);
			}

			_chainQuestProgressBubbleFillFirstImage.gameObject.SetActive(false);
			_chainQuestProgressBubbleEmptyLastImage.gameObject.SetActive(false);
			_chainQuestProgressBubbleCurrentImage.gameObject.SetActive(false);
		}

		// method to reset status
		private void ResetBubbleImageList()
		{
			// Only clones are tracked here, so the hidden templates survive a reset.
			for(int i = 0; i < _bubbleImages.Count; i++)
			{
				Destroy(_bubbleImages[i]);
			}
			_bubbleImages.Clear();
		}
	}
}

/*
 * Displays one quest task row from a config. The row shows a title, a hint, a progress/target
 * label, an optional action button, a skip button priced in currency when the cost is positive, a
 * task image, and either a completed or an active container. The two buttons call back to the
 * task's controller to skip the task or run its action.
 */
using Belsavel.Core;
using Belsavel.Currency;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.UI;

namespace Belsavel.Game
{
public class QuestTaskItemViewConfig
{
	public QuestTaskItemViewController controller;
	public double taskProgress;
	public double taskTarget;
	public int skipCost;
	public bool isComplete;
	public string prefabName;
	public string imageUrl;
	public string actionButtonText; 
	public string title;
	public string hint;
    public bool hasAction;
}

public class QuestTaskItemView : MonoBehaviour, IConfigurable<QuestTaskItemViewConfig>
{
	[SerializeField]
	private FontController _titleLabel;

	[SerializeField]
	private FontController _hintLabel;

	[SerializeField]
	private FontController _progressLabel;

	[SerializeField]
	private Button _actionButton;

	[SerializeField]
	private FontController _actionButtonLabel;

	[SerializeField]
	private Button _skipButton;

	[SerializeField]
	private FontController _skipPriceLabel;

	[SerializeField]
	private GameObject _taskCompleteContainer;

	[SerializeField]
	private GameObject _taskActiveContainer;

	[SerializeField]
	private UI3DImage _taskImage;

	[SerializeField]
	private RectTransform _invalidTaskContainer;

	private QuestTaskItemViewController _controller;
		
	public void Configure(QuestTaskItemViewConfig config)
	{
		_controller = config.controller;

		_titleLabel.text = config.title;		
		_hintLabel.text = config.hint;
		
		// The doubles use default formatting, so progress 3 of target 10 reads 3/10, and
		// fractional values keep their decimals, as in 2.5/10.
		_progressLabel.text = string.Format("{0}/{1}", config.taskProgress, config.taskTarget);
		
		if(config.hasAction)
		{
			_actionButton.gameObject.SetActive(true);
			_actionButtonLabel.text = config.actionButtonText;
		}
		else
		{
			_actionButton.gameObject.SetActive(false);
		}
		
		// A skip cost of zero or less hides the skip button entirely.
		if(config.skipCost > 0)
		{
			_skipPriceLabel.text = LegacyCurrencyManagerFactory.GetCurrencyManager().FormatCurrencyString(config.skipCost);
			_skipButton.gameObject.SetActive(true);
		}
		else
		{
			_skipButton.gameObject.SetActive(false);
		}
		
		_taskImage.Setup(config.prefabName, config.imageUrl, true);
		
		// Exactly one of the complete and active containers is visible.
		_taskCompleteContainer.SetActive(config.isComplete);
		_taskActiveContainer.SetActive(!config.isComplete);
	}
	
	public void Cleanup()
	{
		_taskImage.Cleanup();
	}

	public void OnSkipButtonPressed()
	{
		_controller.Skip();
	}
	
	public void OnActionButtonPressed()
	{
		_controller.PerformAction();
	}
}
}

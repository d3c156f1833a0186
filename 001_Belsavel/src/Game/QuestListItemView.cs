/*
 * Renders one quest cell in the list. Configure loads the thumbnail from a URL or a local path and
 * shows badges for new, time-limited, featured and recurring quests. It also starts a countdown
 * for time-limited quests. When the countdown ends or the cell's toggle is touched, the cell
 * reports to its list controller, which relays to the quest view controller.
 */
using Belsavel.Core;
using Belsavel.Quests;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
public struct QuestListItemViewConfig
{
	public QuestListCollectionViewController controller;
	public IQuest quest;
	public string imageUrl;
    public bool newBadgeVisible;
}

public class QuestListItemView : MonoBehaviour, 
	IConfigurable<QuestListItemViewConfig>, 
	ICollectionViewElement, 
	ISelectableElement
{
	[SerializeField]
	private Toggle _toggle;

	[SerializeField]
	private Image _questImage;

	[SerializeField]
	private CountdownLabel _limitedTimer;

	[SerializeField]
	private RectTransform _newContainer;

	[SerializeField]
	private RectTransform _limitedTimeContainer;

	[SerializeField]
	private RectTransform _featuredContainer;

	[SerializeField]
	private RectTransform _dailyContainer;
	
	private QuestListCollectionViewController _controller;
	private bool _selected;
	
	public void Configure(QuestListItemViewConfig config)
	{
		_controller = config.controller;
		var quest = config.quest;
		
		// A string that passes CheckValidURL is fetched remotely; anything else goes to
		// AsyncLoadSprite as a sprite path.
		if (config.imageUrl.CheckValidURL())
		{
			_questImage.AsyncLoadSpriteFromURL(config.imageUrl, null, true, true);
		}
		else
		{
			_questImage.AsyncLoadSprite(config.imageUrl);
		}
		
		_newContainer.gameObject.SetActive(config.newBadgeVisible);
		_limitedTimeContainer.gameObject.SetActive(quest.IsTimeDependent);
		_featuredContainer.gameObject.SetActive(quest.IsFeatured);
		_dailyContainer.gameObject.SetActive(quest.IsRecurring);

		if (quest.IsTimeDependent) 
		{	
			_limitedTimer.SetupCountdown(
				quest.GetTimeRemaining(), 
				TimeUtils.FormatTwoDigitDHMSString, 
				UpdateTimeDependentUI,
				CountdownCompleteCallback);
		}
	}
	
	public void Cleanup()
	{	
	}

	public void UpdateTimeDependentUI(long timeLeft = 0)
	{
	}

	public void CountdownCompleteCallback()
	{
		_controller.OnQuestCountdownComplete();
	}

	public void OnToggleValueChanged(bool enabled)
	{
		// Only touch-driven changes count, so setting Selected in code, which also flips the
		// toggle, neither re-enters selection handling nor reports a tap.
		if(_toggle.WasTouched()){
			if (OnElementSelected != null)
			{
				OnElementSelected(this, enabled);
			}
			_controller.OnCellTapped(Index);	
		}
	} 

	#region ICollectionViewElement
	public int Index {get;set;}
	#endregion

	#region ISelectableElement
	public bool Selected {
		get
		{
			return _selected;
		}
		set
		{
			_selected = value;
			// Mirrors the selection onto the toggle.
			_toggle.SetIsOn(_selected);
		}
	}
	public ElementSelectionCallback OnElementSelected { get; set; }
	#endregion
}
}

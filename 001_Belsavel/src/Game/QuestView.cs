/*
 * Hosts the quest dialog's content. Configure fills the quest giver image, name, flavor text and
 * rewards label. When the dialog begins to show, the view asks the controller to build the quest
 * list, task rows and reward views in its serialized containers. The close button delegates
 * dismissal to the controller.
 */
using Belsavel.Core;
using Belsavel.UI;
using UnityEngine;
using UnityEngine.UI;

namespace Belsavel.Game
{
public class QuestViewConfig
{
	public string questGiverImagePath;
	public string questName;
	public string flavorText;
	public bool hasRewards;
    public QuestViewController controller;
}

public class QuestView : MonoBehaviour,
	IConfigurable<QuestViewConfig>,
	IViewEventSubscriber,
	IViewShowBeginSubscriber
{
	[SerializeField]
	private QuestListCollectionView _listCollectionView;

	[SerializeField]
	private GameObject _taskContainer;

	[SerializeField]
	private GameObject _questRewardsContainer;

	[SerializeField]
	private Image _questGiverImage;

	[SerializeField]
	private FontController _questNameLabel;

	[SerializeField]
	private FontController _questFlavorLabel;

	[SerializeField]
	private GameObject _questRewardsLabel;

	private QuestViewController _controller;

	private void Awake()
	{
		// Registering through ViewShowHideHelper is what delivers OnViewShowBegin; OnDestroy
		// removes the same subscription.
		this.GetOrAddComponent<ViewShowHideHelper>().Subscribe(this);
	}

	private void OnDestroy()
	{
		GetComponent<ViewShowHideHelper>().Unsubscribe(this);
	}

	public void Configure(QuestViewConfig config)
	{
		_controller = config.controller;
		_questGiverImage.AsyncLoadSprite(config.questGiverImagePath);
		_questNameLabel.text = config.questName;
		_questFlavorLabel.text = config.flavorText;

		_questRewardsLabel.SetActive(config.hasRewards);
	}

	#region IViewEventSubscriber

	public void OnViewShowBegin(UnityEngine.GameObject view)
	{
		// Configure must have run before the dialog shows, since these calls go through the
		// controller it stored.
		_controller.PresentListCollectionViewController(_listCollectionView);
		_controller.PresentTaskViewControllers(_taskContainer);
		_controller.PresentRewardViewControllers(_questRewardsContainer);
	}

	#endregion

	public void OnCloseButtonTapped()
	{
		_controller.Dismiss();
	}
}
}

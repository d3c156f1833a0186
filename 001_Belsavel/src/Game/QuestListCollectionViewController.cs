/*
 * Adapts the quest view controller's active quest list to the collection view. Each cell index
 * maps to ActiveQuests[index], and every cell uses the same 170 by 170 size. Cell taps and
 * countdown completions are forwarded to the quest view controller. ReloadData reconfigures the
 * collection view with the current selected index and with whether a cell has been tapped, which
 * suppresses auto-scrolling after layout.
 */
using Belsavel.UI;
using Belsavel.Quests;
using Belsavel.Core;
using Belsavel.Game;

namespace Belsavel.Game
{
public class QuestListCollectionViewController : ICollectionElementDataProvider<IQuest>, ICollectionElementCallbackSubscriber, ICollectionViewDataProvider
{
	private QuestViewController _questViewController;
	private QuestListCollectionView _collectionView;
	private bool _questListTapped;

	public QuestListCollectionViewController(QuestListCollectionView inView, QuestViewController inController)
	{
		_collectionView = inView;
		_questViewController = inController;
	}

	public void ReloadData()
	{
		_collectionView.Configure(new QuestListCollectionViewConfig
		{
			controller = this,
			initialSelectionIndex = _questViewController.SelectedActiveQuestIndex,
			questListTapped = _questListTapped
		});
	}

	public void ReloadIndex(int index)
	{
		_collectionView.ReloadIndex(index);
	}

	public void Cleanup()
	{
		_collectionView.Cleanup();
	}

	public void OnCellTapped(int index)
	{
		// Set before forwarding and never reset, so every later ReloadData passes it and the list
		// stops scrolling to the selection.
		_questListTapped = true;
		_questViewController.OnActiveQuestSelected(index);
	}

	public void OnQuestCountdownComplete()
	{
		_questViewController.OnQuestCountdownComplete();
	}

	#region ICollectionElementCallbackSubscriber

	public void OnSetupElement(ICollectionViewElement element)
	{
		// Cell data comes from ActiveQuests at the element's index. Cross-promo icons go through
		// CrossPromoQuestThumbnailImageUrlWithFileName, and other icons reach the cell unchanged.
		var quest = GetElementData(element.Index);
		(element as QuestListItemView).Configure(new QuestListItemViewConfig
		{
			controller = this,
			quest = quest,
			imageUrl = quest.IsCrossPromoQuest ? LegacyImageUtils.CrossPromoQuestThumbnailImageUrlWithFileName(quest.GetData().icon) : quest.GetData().icon,
			newBadgeVisible = quest.IsNew
		});
	}

	public void OnCleanupElement(ICollectionViewElement element)
	{
		(element as QuestListItemView).Cleanup();
	}

	#endregion

	#region ICollectionViewDataProvider

	public int GetElementsCount()
	{
		// The count is read live from the shared visible quest list, so it reflects any update
		// made between reloads.
		return _questViewController.ActiveQuests.Count;
	}

	public string GetElementName(int index)
	{
		return "QuestItemCell";
	}

	public string GetStandinName(int index)
	{
		return "----------";
	}

	public Size GetElementSize(int index)
	{
		return new Size(170f, 170f);
	}

	public Size GetElementMinSize(int index)
	{
		return new Size(170f, 170f);
	}

	public int GetElementFlexibleWidth(int index)
	{
		return 0;
	}

	public int GetElementFlexibleHeight(int index)
	{
		return 0;
	}

	#endregion

	#region ICollectionElementDataProvider<IQuest> Methods

	public IQuest GetElementData(int index)
	{
		return _questViewController.ActiveQuests[index];
	}

	#endregion
}
}

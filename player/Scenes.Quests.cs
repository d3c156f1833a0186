using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Game;
using Belsavel.UI;

namespace Belsavel.Player
{
    /// <summary>
    /// The quests' part of the game scene: the HUD's quest button, the quest log with its list, task and reward cells,
    /// the dialog of a completed quest, the progression hints' slider and the arrow the tutorials and quest actions point
    /// with (no art).
    /// </summary>
    public static partial class Scenes
    {
        static partial void PoolQuests(Transform pooled)
        {
            // The HUD's quest button opens the quest log.
            HUDView hud = pooled.GetComponentInChildren<HUDView>(true);
            var questButton = new GameObject("QuestButton", typeof(RectTransform));
            questButton.transform.SetParent(hud.transform, false);
            questButton.AddComponent<Button>().onClick.AddPersistentListener(hud.OnQuestButtonPressed);

            // The quest log, with a cell for each quest of the content in its list, a cell for each task and reward of
            // the quest it shows; the dialog of a completed quest (destroyed once hidden: one for each quest) with a
            // cell for each of its rewards.
            QuestMessage[] quests = GameContextModel<QuestDictionaryMessage, Quests.Quests>.Instance.HasData() ?
                GameContextModel<QuestDictionaryMessage, Quests.Quests>.Instance.Data.data.Values.ToArray() : new QuestMessage[0];
            int tasks = quests.Select(quest => quest.tasks == null ? 0 : quest.tasks.Length).DefaultIfEmpty(0).Max();
            int rewards = quests.Select(RewardCount).DefaultIfEmpty(0).Max();
            QuestDialog().transform.SetParent(pooled, false);
            for (int i = 0; i < tasks; i++)
            {
                QuestTaskCell().transform.SetParent(pooled, false);
            }
            for (int i = 0; i < quests.Length; i++)
            {
                QuestItemCell().transform.SetParent(pooled, false);
                QuestCompleteDialog().transform.SetParent(pooled, false);
            }
            for (int i = 0; i < rewards; i++)
            {
                RewardView("QuestRewardView").transform.SetParent(pooled, false);
                RewardView("QuestCompleteRewardView").transform.SetParent(pooled, false);
            }
            GuideSlider().transform.SetParent(pooled, false);
            new GameObject("HighlightArrow").transform.SetParent(pooled, false);
        }

        /// <summary>
        /// The rewards a quest gives: its currencies, experience and item.
        /// </summary>
        static int RewardCount(QuestMessage quest)
        {
            return new[] { quest.rewardCash, quest.rewardSecondary, quest.rewardExperience, quest.rewardFavorPoints, quest.rewardFood,
                           quest.rewardStars, quest.rewardEnergy, quest.rewardItemId }.Count(reward => reward > 0);
        }

        /// <summary>
        /// The quest log: the list of active quests, the selected quest's name, story, tasks and rewards (no art), and
        /// its close button.
        /// </summary>
        static GameObject QuestDialog()
        {
            var root = new GameObject("QuestDialog", typeof(RectTransform));
            root.AddComponent<ReusableDialog>();
            var view = root.AddComponent<QuestView>();
            SetChildFields(view, "_taskContainer", "_questRewardsContainer", "_questGiverImage", "_questNameLabel",
                "_questFlavorLabel", "_questRewardsLabel");
            // The list keeps one quest selected.
            var list = new GameObject("_listCollectionView", typeof(RectTransform), typeof(ElementSelector), typeof(CollectionView));
            list.transform.SetParent(root.transform, false);
            SetField(view, "_listCollectionView", list.AddComponent<QuestListCollectionView>());
            Button(root, "CloseButton", view.OnCloseButtonTapped);
            return root;
        }

        /// <summary>
        /// A quest of the log's list: its toggle, image, badges and countdown (no art).
        /// </summary>
        static GameObject QuestItemCell()
        {
            var cell = new GameObject("QuestItemCell", typeof(RectTransform));
            var view = cell.AddComponent<QuestListItemView>();
            SetChildFields(view, "_toggle", "_questImage", "_limitedTimer", "_newContainer", "_limitedTimeContainer",
                "_featuredContainer", "_dailyContainer");
            cell.GetComponentInChildren<Toggle>(true).onValueChanged.AddPersistentListener(view.OnToggleValueChanged);
            return cell;
        }

        /// <summary>
        /// A task of the quest shown: its text, progress and picture (no art), the go button that does its action and
        /// the button that skips it.
        /// </summary>
        static GameObject QuestTaskCell()
        {
            var cell = new GameObject("QuestTaskCell", typeof(RectTransform));
            var view = cell.AddComponent<QuestTaskItemView>();
            SetChildFields(view, "_titleLabel", "_hintLabel", "_progressLabel", "_actionButton", "_actionButtonLabel", "_skipButton",
                "_skipPriceLabel", "_taskCompleteContainer", "_taskActiveContainer", "_taskImage", "_invalidTaskContainer");
            cell.transform.Find("_actionButton").GetComponent<Button>().onClick.AddPersistentListener(view.OnActionButtonPressed);
            cell.transform.Find("_skipButton").GetComponent<Button>().onClick.AddPersistentListener(view.OnSkipButtonPressed);
            Picture(cell);
            return cell;
        }

        /// <summary>
        /// A reward of a quest: its amount and picture (no art).
        /// </summary>
        static GameObject RewardView(string name)
        {
            var cell = new GameObject(name, typeof(RectTransform));
            SetChildFields(cell.AddComponent<RewardView>(), "_amountLabel", "_itemImage");
            Picture(cell);
            return cell;
        }

        /// <summary>
        /// The dialog of a completed quest: its title, reward text and picture (no art), its rewards, and the button
        /// that collects them.
        /// </summary>
        static GameObject QuestCompleteDialog()
        {
            var root = new GameObject("QuestCompleteDialog", typeof(RectTransform));
            root.AddComponent<Dialog>();
            var view = root.AddComponent<QuestCompleteView>();
            SetChildFields(view, "_rewardImage", "_questTitleLabel", "_rewardTextLabel", "_rewardContainer");
            Button(root, "CollectButton", view.OnCollectPressed);
            return root;
        }

        /// <summary>
        /// The slider of a progression hint: its text, the button that does its action and the one that closes it.
        /// </summary>
        static GameObject GuideSlider()
        {
            var root = new GameObject("GuideSlider", typeof(RectTransform));
            root.AddComponent<ReusableView>();
            root.AddComponent<ViewShowHideHelper>();
            var view = root.AddComponent<GuideSliderView>();
            SetChildFields(view, "_messageText", "_actionButton");
            root.transform.Find("_actionButton").gameObject.AddComponent<Button>().onClick.AddPersistentListener(view.OnActionButtonTapped);
            Button(root, "CloseButton", view.OnCloseSlider);
            return root;
        }

        static void Button(GameObject view, string name, UnityEngine.Events.UnityAction handler)
        {
            var button = new GameObject(name, typeof(RectTransform));
            button.transform.SetParent(view.transform, false);
            button.AddComponent<Button>().onClick.AddPersistentListener(handler);
        }

        /// <summary>
        /// The parts of each picture of a view, on its serialized fields: the loader of its model, the image the model
        /// is drawn to, and the image shown instead.
        /// </summary>
        static void Picture(GameObject view)
        {
            foreach (UI3DImage picture in view.GetComponentsInChildren<UI3DImage>(true))
            {
                SetChildFields(picture, "_prefabLoader", "_rawImage", "_fallbackImage");
            }
        }
    }
}

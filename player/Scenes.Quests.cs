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
            Button(hud, "QuestButton", hud.OnQuestButtonPressed);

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
            Button(view, "CloseButton", view.OnCloseButtonTapped);
            return root;
        }

        /// <summary>
        /// A quest of the log's list: its toggle, image, badges and countdown (no art).
        /// </summary>
        static GameObject QuestItemCell()
        {
            var view = View<QuestListItemView>("QuestItemCell");
            view.GetComponentInChildren<Toggle>(true).onValueChanged.AddPersistentListener(view.OnToggleValueChanged);
            return view.gameObject;
        }

        /// <summary>
        /// A task of the quest shown: its text, progress and picture (no art), the go button that does its action and
        /// the button that skips it.
        /// </summary>
        static GameObject QuestTaskCell()
        {
            var view = View<QuestTaskItemView>("QuestTaskCell");
            Button(view, "_actionButton", view.OnActionButtonPressed);
            Button(view, "_skipButton", view.OnSkipButtonPressed);
            Picture(view.GetComponentInChildren<UI3DImage>(true));
            return view.gameObject;
        }

        /// <summary>
        /// A reward of a quest: its amount and picture (no art).
        /// </summary>
        static GameObject RewardView(string name)
        {
            var view = View<RewardView>(name);
            Picture(view.GetComponentInChildren<UI3DImage>(true));
            return view.gameObject;
        }

        /// <summary>
        /// The dialog of a completed quest: its title, reward text and picture (no art), its rewards, and the button
        /// that collects them.
        /// </summary>
        static GameObject QuestCompleteDialog()
        {
            var view = View<QuestCompleteView>("QuestCompleteDialog", typeof(Dialog));
            Button(view, "CollectButton", view.OnCollectPressed);
            return view.gameObject;
        }

        /// <summary>
        /// The slider of a progression hint: its text, the button that does its action and the one that closes it.
        /// </summary>
        static GameObject GuideSlider()
        {
            var view = View<GuideSliderView>("GuideSlider", typeof(ReusableView), typeof(ViewShowHideHelper));
            Button(view, "_actionButton", view.OnActionButtonTapped);
            Button(view, "CloseButton", view.OnCloseSlider);
            return view.gameObject;
        }
    }
}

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
        static partial void AddQuestsHUD(HUDView hud)
        {
            // The HUD's quest button opens the quest log.
            Button(hud, "QuestButton", hud.OnQuestButtonPressed);
        }

        static partial void RegisterQuests()
        {
            // The quest log, with its list's cells, its task and reward cells; the dialog of a completed quest with its
            // reward cells; the hints' slider and the arrow.
            Prefab("QuestDialog", QuestDialog);
            Prefab("QuestItemCell", QuestItemCell);
            Prefab("QuestTaskCell", QuestTaskCell);
            Prefab("QuestRewardView", () => RewardView("QuestRewardView"));
            Prefab("QuestCompleteDialog", QuestCompleteDialog);
            Prefab("QuestCompleteRewardView", () => RewardView("QuestCompleteRewardView"));
            Prefab("GuideSlider", GuideSlider);
            Prefab("HighlightArrow", () => new GameObject("HighlightArrow"));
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
        /// A quest of the log's list: its toggle, image, badges and countdown (in the limited time badge, no art).
        /// </summary>
        static GameObject QuestItemCell()
        {
            var view = View<QuestListItemView>("QuestItemCell");
            Under(view, "_limitedTimeContainer", "_limitedTimer");
            view.GetComponentInChildren<Toggle>(true).onValueChanged.AddPersistentListener(view.OnToggleValueChanged);
            return view.gameObject;
        }

        /// <summary>
        /// A task of the quest shown: its text, progress and picture (no art), the go button that does its action and
        /// the button that skips it, each with its label, in the panel of a task not yet complete.
        /// </summary>
        static GameObject QuestTaskCell()
        {
            var view = View<QuestTaskItemView>("QuestTaskCell");
            Button(view, "_actionButton", view.OnActionButtonPressed);
            Button(view, "_skipButton", view.OnSkipButtonPressed);
            Under(view, "_actionButton", "_actionButtonLabel");
            Under(view, "_skipButton", "_skipPriceLabel");
            Under(view, "_taskActiveContainer", "_actionButton", "_skipButton");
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

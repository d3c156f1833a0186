/*
 * Bundles a quest list controller, the quest, an image URL and a new-badge flag.
 */
using Belsavel.Quests;

namespace Belsavel.Game
{
    public struct QuestListItemViewConfig
    {
        public QuestListCollectionViewController controller;
        public IQuest quest;
        public string imageUrl;
        public bool newBadgeVisible;
    }
}

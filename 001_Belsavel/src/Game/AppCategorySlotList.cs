/*
 * Keeps a lazily built list of the top-level category slots and converts between a
 * category/subcategory id pair and its display position in those slots. TopLevelCategorySlots
 * filters the inherited CategorySlots on first read. The list is dropped when a game-context
 * update names the BakeryCategorySlotList key, and the static OnCategorySlotListChanged event then
 * fires. GetCategorySlotDisplayIndex searches the slots for an id, while GetCategoryId reads the
 * first pair of the slot at a given position, so the two roughly undo each other.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Market;
using System.Collections.Generic;

namespace Belsavel.Game
{
    public class AppCategorySlotList : BaseCategorySlotList<AppCategorySlotMessage, AppCategorySlotList>
    {
        /// <summary>
        /// Static, so subscribers hear changes from any instance; the empty delegate initializer
        /// lets ClearCache invoke it without a null check.
        /// </summary>
        public static event System.Action OnCategorySlotListChanged = delegate { };

        /// <summary>
        /// Null means not yet built or invalidated; the TopLevelCategorySlots getter rebuilds it on
        /// the next read.
        /// </summary>
        List<AppCategorySlotMessage> _topLevelCategorySlots;
        public List<AppCategorySlotMessage> TopLevelCategorySlots
        {
            get
            {
                if (_topLevelCategorySlots == null)
                {
                    _topLevelCategorySlots = GetTopLevelCategorySlots();
                }
                return _topLevelCategorySlots;
            }
        }

        /// <summary>
        /// The subscription is removed in OnDestroy so the static event does not keep calling into
        /// a destroyed instance.
        /// </summary>
        void Awake()
        {
            GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        }

        protected override void OnDestroy()
        {
            GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
            base.OnDestroy();
        }

        /// <summary>
        /// Updates to any other key leave the cached list untouched.
        /// </summary>
        void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
        {
            if (updatedKeys.ContainsKey("BakeryCategorySlotList"))
            {
                ClearCache();
            }
        }

        /// <summary>
        /// Fires the event only when a built list is actually discarded, so repeated updates before
        /// anyone reads the list raise it at most once.
        /// </summary>
        void ClearCache()
        {
            if (_topLevelCategorySlots != null)
            {
                _topLevelCategorySlots = null;
                OnCategorySlotListChanged();
            }
        }

        /// <summary>
        /// Keeps the order of CategorySlots, and that order defines the top-level indices used for
        /// display.
        /// </summary>
        List<AppCategorySlotMessage> GetTopLevelCategorySlots()
        {
            List<AppCategorySlotMessage> topLevelCategorySlots = new List<AppCategorySlotMessage>();

            foreach (AppCategorySlotMessage msg in CategorySlots)
            {
                if (msg.isToplevel)
                {
                    topLevelCategorySlots.Add(msg);
                }
            }
            return topLevelCategorySlots;
        }

        /// <summary>
        /// Takes the first top-level slot with any pair whose category equals the id's category,
        /// then the first of its subcategories with a pair holding the subcategory id. Example: id
        /// (3, 12), where slot 1 holds category 3 and its second subcategory lists 12, gives (1,
        /// 1). Once a top-level slot matches, the search stops: with no subcategory match it
        /// returns (i, -1), and later top-level slots are not checked. No category match gives
        /// None.
        /// </summary>
        public AppCategorySlotDisplayIndex GetCategorySlotDisplayIndex(AppCategoryId appCategoryId)
        {
            int categoryId = appCategoryId.category;
            int subCategoryId = appCategoryId.subCategory;

            for (int i = 0; i < TopLevelCategorySlots.Count; i++)
            {
                var topLevelCategorySlot = TopLevelCategorySlots[i];
                bool topLevelMatches = false;
                foreach (var categoryPair in topLevelCategorySlot.CategorySubcategoryPairs)
                {
                    if (categoryId == categoryPair.category)
                    {
                        topLevelMatches = true;
                        break;
                    }
                }
                if (!topLevelMatches)
                {
                    continue;
                }

                var subCategories = topLevelCategorySlot.GetSubCategories();
                for (int subCategoryIdx = 0; subCategoryIdx < subCategories.Count; subCategoryIdx++)
                {
                    var subCategorySlot = subCategories[subCategoryIdx];
                    foreach (var categoryPair in subCategorySlot.CategorySubcategoryPairs)
                    {
                        // Only the subcategory field is compared here, because the category was
                        // already matched at top level.
                        if (subCategoryId == categoryPair.subcategory)
                        {
                            return new AppCategorySlotDisplayIndex(i, subCategoryIdx);
                        }
                    }
                }

                return new AppCategorySlotDisplayIndex(i, -1);
            }

            return AppCategorySlotDisplayIndex.None;
        }

        /// <summary>
        /// An out-of-range top-level index gives None. A valid top-level index with an out-of-range
        /// subcategory index, such as -1, falls back to the top-level slot's first pair, so (i, -1)
        /// maps back to the slot's own id.
        /// </summary>
        public AppCategoryId GetCategoryId(AppCategorySlotDisplayIndex displayIndex)
        {
            int topLevelIndex = displayIndex.categoryIndex;
            int subcategoryIndex = displayIndex.subCategoryIndex;

            if (TopLevelCategorySlots.ContainsIndex(topLevelIndex))
            {
                AppCategorySlotMessage topLevelSlot = TopLevelCategorySlots[topLevelIndex];
                var subcategories = topLevelSlot.GetSubCategories();

                if (subcategories.ContainsIndex(subcategoryIndex))
                {
                    var pair = subcategories[subcategoryIndex].CategorySubcategoryPairs.GetFirst();
                    return new AppCategoryId(pair.category, pair.subcategory);
                }
                else
                {
                    var pair = topLevelSlot.CategorySubcategoryPairs.GetFirst();
                    return new AppCategoryId(pair.category, pair.subcategory);
                }
            }

            return AppCategoryId.None;
        }
    }
}

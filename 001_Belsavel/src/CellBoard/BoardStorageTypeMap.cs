/*
 * Maps a board item to a storage type id using string-keyed config data from the game context
 * model. Lookup falls from "Category-SubCategory" to "Category-0" to "Default", then to 0; invalid
 * items also get 0.
 */
using Belsavel.Core;
using Belsavel.Core.GameContext;
using Belsavel.Core.Protobuf;
using Belsavel.Items;

namespace Belsavel.CellBoard
{

public class BoardStorageTypeMap : GameContextModel<StringToIntDictionaryMessage, BoardStorageTypeMap>
{
    const string kDefaultStorageTypeKey = "Default";

    public int StorageTypeForItem(ICellBoardItem item) {
        if (!item.IsValid()) {
            return 0;
        }

        // For category 3, subcategory 7 the keys tried are "3-7", then "3-0".
        string subCategoryKey = string.Format("{0}-{1}", item.Category, item.SubCategory);
        if (Data.data.ContainsKey(subCategoryKey)) {
            return Data.data[subCategoryKey];
        }

        string categoryKey = string.Format("{0}-0", item.Category);
        if (Data.data.ContainsKey(categoryKey)) {
            return Data.data[categoryKey];
        }

        if (Data.data.ContainsKey(kDefaultStorageTypeKey)) {
            return Data.data[kDefaultStorageTypeKey];
        }

        return 0;
    }
}

}

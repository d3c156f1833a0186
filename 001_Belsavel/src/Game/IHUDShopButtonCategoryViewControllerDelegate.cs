
/*
 * Serves slot data per index and receives item presses by the same index.
 */
namespace Belsavel.Game
{
    public interface IHUDShopButtonCategoryViewControllerDelegate
    {
        AppCategorySlotMessage GetElementData(int index);
        void OnItemPressed(int index);
    }
}

/*
 * Adds a tapped board cell to a slot of the main registered container building, according to which
 * container edit mode's tap handler fires. Each handler looks up the main container and returns
 * when none is registered. It then loads the item for this object's AppCell and adds the cell only
 * if the item is the right kind. The combined handler accepts houses or businesses, the others
 * accept only their own kind.
 */
namespace Belsavel.Game
{
  using Belsavel.CellBoard;
  using Belsavel.Core;
  using Belsavel.Game;
  using Belsavel.Game.Items;
  using Belsavel.Items;
  using Belsavel.InputHandling;
  using UnityEngine;

  public class ContainerEditModeHandler : MonoBehaviour
  {
    IContainerCellBehaviour MainContainerBuilding()
    {
      return ContainerEditMode.MainContainer;
    }

    void CombinedContainerEditModeOnObjectTapEnded(TappableObject tappableObject)
    {
      var container = MainContainerBuilding();
      // With no container registered through ContainerEditMode.RegisterContainer, taps are
      // ignored.
      if (container == null) return;

      var appCell = GetComponent<AppCell>();

      var itemType = ItemFactory.LoadById<IAppItem>(appCell.ItemId);
      if (itemType.IsHouse || itemType.IsBusiness) {
        container.AddCellItemToSlot(appCell);
      }
    }

    void HouseContainerEditModeOnObjectTapEnded(TappableObject tappableObject)
    {
      var container = MainContainerBuilding();
      if (container == null) return;

      var appCell = GetComponent<AppCell>();

      var itemType = ItemFactory.LoadById<IAppItem>(appCell.ItemId);

      if (itemType.IsHouse) {
        container.AddCellItemToSlot(appCell);
      }
    }

    void BusinessContainerEditModeOnObjectTapEnded(TappableObject tappableObject)
    {
      var container = MainContainerBuilding();
      if (container == null) return;

      var appCell = GetComponent<AppCell>();

      var itemType = ItemFactory.LoadById<IAppItem>(appCell.ItemId);

      if (itemType.IsBusiness) {
        container.AddCellItemToSlot(appCell);
      }
    }
  }
}

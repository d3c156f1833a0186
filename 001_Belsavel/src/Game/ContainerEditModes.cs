/*
 * Defines game modes for filling a container building with houses and businesses. On entry, the
 * base mode sets LocalBoardMode as the previous mode, pushes the container HUD state, detaches any
 * selected cell and disables selection until the mode is left. Subclasses choose house, business
 * or combined, which decides the camera layer culling and the ContainerModeChanged notification.
 * The main container is one registry entry shared through the static register and unregister
 * methods.
 */
namespace Belsavel.Game
{
  using System;
  using Belsavel.CellBoard;
  using Belsavel.Core;
  using Belsavel.GameModes;
  using Belsavel.InputHandling;
  using UnityEngine;
  
  public class ContainerEditMode : GameMode, ISelectionMode
  {
    public enum ContainerMode
    {
      None,
      House,
      Business,
      Combined
    };

    /// <summary>
    /// Starts as an empty delegate, so it can be invoked without a null check. Subscribers receive
    /// the mode each time a mode other than None is entered.
    /// </summary>
    public static System.Action<ContainerMode> ContainerModeChanged = delegate(ContainerEditMode.ContainerMode obj) {};

    const string kMainContainerBuilding = "MainContainerBuilding";

    public static IContainerCellBehaviour MainContainer
    {
      get
      {
        var container = Registry<IContainerCellBehaviour>.Instance.NamedObject(kMainContainerBuilding);
        return container;
      }
    }

    public static void RegisterContainer(IContainerCellBehaviour container)
    {
      // Every container registers under the same fixed name, which is what MainContainer reads
      // back.
      Registry<IContainerCellBehaviour>.Instance.Register(kMainContainerBuilding, container);
    }

    public static void UnregisterContainer(IContainerCellBehaviour container)
    {
      Registry<IContainerCellBehaviour>.Instance.Unregister(kMainContainerBuilding, container);
    }

    /// <summary>
    /// The base class returns None, so entering the base mode itself skips culling and the change
    /// notification.
    /// </summary>
    protected virtual ContainerMode CurrentContainerMode { get { return ContainerMode.None; } }

    protected SelectionDisabler _selectionDisabler;

    public virtual string SelectionMode
    {
      get { return "ContainerEditMode"; }
    }

    public override void WillEnterGameMode()
    {
    }

    public override void DidEnterGameMode()
    {
      base.DidEnterGameMode();

      Singleton<GameModeManager>.Instance.SetPreviousGameMode<LocalBoardMode>();
      Singleton<HUDStack>.Instance.Push(HUDStack.State.ContainerMode);

      // If you have a cell selected, detach it
      Singleton<ContextualCellManager>.Instance.DetachSelectedCell();

      // Created here and disposed in WillLeaveGameMode, so entry must come before leave.
      _selectionDisabler = new SelectionDisabler(this);
      if (CurrentContainerMode != ContainerMode.None) {
        SetCameraCulling();

        ContainerModeChanged(CurrentContainerMode);
      }
    }
    
    public override void WillLeaveGameMode()
    {
      base.WillLeaveGameMode();

      Singleton<HUDStack>.Instance.Remove(HUDStack.State.ContainerMode);

      _selectionDisabler.Dispose();
      _selectionDisabler = null;
    }

    public override void DidLeaveGameMode()
    {
      base.DidLeaveGameMode();

      // Runs whatever the current mode is. It shows cells, traffic and both containable layers
      // again and hides the grid, undoing SetCameraCulling.
      RestoreCameraCulling();
    }

    void RestoreCameraCulling()
    {
      Camera.main.LayerCullingShow(Cell.kCellLayerName);
      Camera.main.LayerCullingShow(Vehicle.kTrafficLayerName);
      Camera.main.LayerCullingShow(AppCell.kContainableHouseLayerName);
      Camera.main.LayerCullingShow(AppCell.kContainableBusinessLayerName);

      Camera.main.LayerCullingHide(BoardGrid.kGridLayerName);
    }

    /// <summary>
    /// Shows both containable layers. The house and business modes call this first and then hide
    /// the other kind; the combined mode keeps both.
    /// </summary>
    protected virtual void SetCameraCulling()
    {
      Camera.main.LayerCullingHide(Cell.kCellLayerName);
      Camera.main.LayerCullingHide(Vehicle.kTrafficLayerName);

      Camera.main.LayerCullingShow(BoardGrid.kGridLayerName);
      Camera.main.LayerCullingShow(AppCell.kContainableHouseLayerName);
      Camera.main.LayerCullingShow(AppCell.kContainableBusinessLayerName);
    }
  }

  public class HouseContainerEditMode : ContainerEditMode
  {
    protected override ContainerMode CurrentContainerMode
    {
      get { return ContainerMode.House; }
    }

    public override string SelectionMode
    {
      get { return "HouseContainerEditMode"; }
    }

    protected override void SetCameraCulling()
    {
      base.SetCameraCulling();
      Camera.main.LayerCullingHide(AppCell.kContainableBusinessLayerName);
    }
  }

  public class BusinessContainerEditMode : ContainerEditMode
  {
    protected override ContainerMode CurrentContainerMode
    {
      get { return ContainerMode.Business; }
    }

    public override string SelectionMode
    {
      get { return "BusinessContainerEditMode"; }
    }

    protected override void SetCameraCulling()
    {
      base.SetCameraCulling();
      Camera.main.LayerCullingHide(AppCell.kContainableHouseLayerName);
    }
  }

  public class CombinedContainerEditMode : ContainerEditMode
  {
    public override string SelectionMode
    {
      get { return "CombinedContainerEditMode"; }
    }

    protected override ContainerMode CurrentContainerMode
    {
      get { return ContainerMode.Combined; }
    }
  }
}

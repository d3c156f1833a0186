/*
 * Drives one editable board item through EditableItemEditMode. On entry it adds lift, pulse,
 * rotate and plane-drag components, enables child draggables, selects the item and plays a pickup
 * sound. On leave it removes or disables them and, unless the item was removed, commits its
 * position and raises OnCellDropped. It also acts as a selection subscriber, so a selection
 * manager can select and deselect it and report drags and rotations, which switch camera state and
 * refresh materials. A static flag shared by all instances blocks tap-driven re-entry while an
 * item entered edit mode unplaced.
 */
using Belsavel.CellBoard;
using Belsavel.CameraTools;
using Belsavel.Core;
using Belsavel.GameModes;
using Belsavel.InputHandling;
using Belsavel.Audio;
using System;
using System.Diagnostics;
using UnityEngine;
using UnityEngine.EventSystems;
using Debug = UnityEngine.Debug;

namespace Belsavel.Game {

  public class EditableItemEditModeHandler : MonoBehaviour,
  IGameModeHandler, IGameModeListener, IGameModeListener<EditableItemEditMode>, ISelectionSubscriber {

    /// <summary>
    /// Shared by every instance. On entry it is set from whether the item is placed in the world,
    /// and on leave it is reset to true.
    /// </summary>
    static bool _canLeaveEditMode;
    bool _isSelected = false;

    public static event Action OnCellDropped = delegate {};

    public bool IsInEditMode { get; set; }
    public bool IsSelected { get { return _isSelected; } }

    AppCellMaterialState _materialState;

    IEditableItem _item;
    
    void Awake ()
    {
      _item = gameObject.GetComponent<IEditableItem>();
      _materialState = GetComponent<AppCellMaterialState>();
    }

    #region IGameModeListener implementation

    public void WillEnterGameMode ()
    {
      // Disable mesh merge prior to entering edit mode.
      if (_item.MeshMergeController != null) {
        _item.MeshMergeController.DisableMerge();
      }
    }

    public void DidEnterGameMode ()
    {
      // Mesh merge stays off from WillEnterGameMode until DidLeaveGameMode re-enables it;
      // OnManagedSelection and OnManagedDeselection pair the same way.
      var cell = gameObject.GetOrAddComponent<CellLiftEffect>();

      var pulsEffect = gameObject.GetOrAddComponent<CellPulseEffect>();
      pulsEffect.enabled = true;

      var rotatableObject = gameObject.GetOrAddComponent<RotatableCell>();
      var draggableObjectAlongPlane = gameObject.GetOrAddComponent<DraggableObjectAlongPlane>();
      // Dragging follows only the "Pathfinder" layer.
      draggableObjectAlongPlane.dragAlongLayerMask = LayerMaskExtensions.NamesToMask(DragAlongLayerMaskNames);

      foreach (var item in gameObject.GetComponentsInChildren<DraggableObject>()) {
        item.enabled = true;
      }

      // An item picked up before being placed gets false here, so tap-holds and tap-ends on any
      // instance are ignored until this mode is left.
      _canLeaveEditMode = _item.IsPlacedInWorld();

      gameObject.SendMessage("DidEnterCellEditMode", SendMessageOptions.DontRequireReceiver);

      IsInEditMode = true;
      
      Select(true);

      // Play SFX
      Singleton<AudioController>.Instance.PlaySFXForAction("editModePickupCell");
    }

    public void WillLeaveGameMode()
    {
      gameObject.RemoveComponent<CellLiftEffect>();

      var pulsEffect = gameObject.GetComponent<CellPulseEffect>();
      // The pulse effect is disabled rather than removed, so it stays on the object and is
      // re-enabled on the next entry.
      pulsEffect.enabled = false;

      gameObject.RemoveComponent<RotatableCell>();
      gameObject.RemoveComponent<DraggableObjectAlongPlane>();

      _canLeaveEditMode = true;
      IsInEditMode = false;

      gameObject.SendMessage("WillLeaveCellEditMode", SendMessageOptions.DontRequireReceiver);
    }

    public void DidLeaveGameMode()
    {
      // A removed item skips the commit, the DidLeaveCellEditMode message and OnCellDropped. It
      // still gets draggables turned off, the camera reset, deselection and mesh merge re-enabled.
      if (!_item.IsItemRemoved())
      {
        _item.CommitPosition();

        gameObject.SendMessage("DidLeaveCellEditMode", SendMessageOptions.DontRequireReceiver);

        OnCellDropped();
      }

      // Turn off draggable objects.
      foreach (var item in gameObject.GetComponentsInChildren<DraggableObject>()) {
        item.enabled = false;
      }

      // Re-center and switch back to default camera state.
      var cameraController = Camera.main.GetComponent<CameraController>();
      // Returns the camera to its starting state.
      cameraController.ChangeState(cameraController.GetStartingState().StateID);

      Select(false);
      
      // Re-enable mesh merge after exiting edit mode.
      if (_item.MeshMergeController != null) {
        _item.MeshMergeController.ReenableMerge();
      }

      // Play SFX
      Singleton<AudioController>.Instance.PlaySFXForAction("editModePlaceCell");
    }

    public void WillReenterGameMode()
    {
    }

    public void DidReenterGameMode()
    {
    }
    
    #endregion

    #region IGameModeHandler implementation
    
    public void AddHandler(GameObject obj)
    {
      obj.GetOrAddComponent(GetType());
    }

    #endregion

    #region ISubscriber implementation
    
    public bool IsSubscribed { get; set; }

    void EditableItemEditModeOnObjectTapHoldStarted(TappableObject tappableObject)
    {
      // If we're subscribed, our input is being managed by an ISelectionManager.
      // Don't do anything in response to our own input.
      if (IsSubscribed || !_canLeaveEditMode) return;
      
      ReenterEditMode();
    }

    void EditableItemEditModeOnObjectTapEnded(TappableObject tappableObject)
    {
      // If we're subscribed, our input is being managed by an ISelectionManager.
      // Don't do anything in response to our own input.
      if (IsSubscribed || !_canLeaveEditMode) return;
      
      ReenterEditMode();
    }

    #endregion

    #region ISelectionSubscriber implementation
    
    public void OnDragStarted (DraggableObject draggableObject)
    {
      if (!IsInEditMode) return;

      var cameraController = Camera.main.GetComponent<CameraController>();
      // The camera stays in DragScroll for the whole drag; OnDragEnded puts it back to its
      // starting state.
      cameraController.ChangeState(CameraStateBehaviour.CameraState.DragScroll);
    }

    public void OnDragUpdated (DraggableObject draggableObject)
    {
      if (!IsInEditMode) return;

      UpdateMaterials();
    }

    public void OnDragEnded (DraggableObject draggableObject)
    {
      if (!IsInEditMode) return;

      var cameraController = Camera.main.GetComponent<CameraController>();
      cameraController.ChangeState(cameraController.GetStartingState().StateID);
    }

    public void OnManagedSelection ()
    {
      if (_item.MeshMergeController != null) {
        _item.MeshMergeController.DisableMerge();
      }
      
      Select(true);
    }

    public void OnManagedDeselection ()
    {
      Select(false);
      
      if (_item.MeshMergeController != null) {
        _item.MeshMergeController.ReenableMerge();
      }
    }

    /// <summary>
    /// Reports the component's enabled flag.
    /// </summary>
    public bool IsActive()
    {
      return enabled;
    }

    public void OnObjectRotated ()
    {
      UpdateMaterials();
    }

    #endregion

    void ReenterEditMode()
    {
      Messenger.Broadcast(Messenger.MessageType.CellReenterEditMode);
      
      // The broadcast goes out first, then the current mode is disabled before
      // EditableItemEditMode is enabled with this object's listeners, which moves edit mode to
      // this item.
      Singleton<GameModeManager>.Instance.DisableCurrentGameMode();

      var gameModeListeners = GetComponents<IGameModeListener<EditableItemEditMode>>();
      Singleton<GameModeManager>.Instance.EnableGameMode<EditableItemEditMode>(gameModeListeners);
      IsInEditMode = true;
    }

    void UpdateLayer(Cell cell)
    {
      // In edit mode or while selected, the whole hierarchy moves to the "Selection" layer except
      // the excluded objects. Otherwise it goes back to the cell's own item layer.
      if (IsInEditMode || _isSelected) {
        cell.gameObject.SetLayerRecursively("Selection", Cell.gameObjectLayerChangeExcludeSet);
      } else {
        cell.gameObject.SetLayerRecursively(cell.CellItemLayer(), Cell.gameObjectLayerChangeExcludeSet);
      }
    }

    string[] DragAlongLayerMaskNames { get { return new[] { "Pathfinder" }; } }

    public void Select(bool selected) {
      // The flag is stored even when the item is not an AppCell, but the layer and materials are
      // updated only for AppCells.
      _isSelected = selected;

      var appCell = _item as AppCell;

      if (appCell == null) return;

      UpdateLayer(appCell);

      UpdateMaterials(selected);
    }

    public void UpdateMaterials(bool ignoreEditMode = false) {
      // Does nothing when the object has no AppCellMaterialState.
      if (_materialState != null)
      {
        _materialState.UpdateMaterials(ignoreEditMode);
      }
    }

  }
}

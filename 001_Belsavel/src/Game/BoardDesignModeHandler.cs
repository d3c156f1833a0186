/*
 * Turns a tap on a board object during board design mode into editable-item edit mode for that
 * object. A tap sets a flag. A later tap-hold start or tap end, while BoardDesignMode is still
 * active, enables EditableItemEditMode with this object's listeners and clears the flag.
 */
using UnityEngine;

using Belsavel.GameModes;
using Belsavel.InputHandling;
using Belsavel.Core;

namespace Belsavel.Game {

  public class BoardDesignModeHandler : MonoBehaviour, IGameModeHandler {

    bool _tapStartedInBoardDesignMode;

    void BoardDesignModeOnObjectTapped(TappableObject tappableObject)
    {
      _tapStartedInBoardDesignMode = true;
    }

    void BoardDesignModeOnObjectTapHoldStarted(TappableObject tappableObject)
    {
      if (_tapStartedInBoardDesignMode && GameMode.IsActive<BoardDesignMode>()) {
        EnableEditMode();
      }
    }

    void BoardDesignModeOnObjectTapEnded(TappableObject tappableObject)
    {
      if (_tapStartedInBoardDesignMode && GameMode.IsActive<BoardDesignMode>()) {
        EnableEditMode();
      }
    }

    void EnableEditMode()
    {
      // While the shop is showing and not editing an item, the method returns before the flag is
      // cleared, so the flag stays set.
      if (IsInShopMode()) return;

      var gameModeListeners = GetComponents<IGameModeListener<EditableItemEditMode>>();
      Singleton<GameModeManager>.Instance.EnableGameMode<EditableItemEditMode>(gameModeListeners);
      _tapStartedInBoardDesignMode = false;
    }
    
    public void AddHandler(GameObject obj)
    {
      // Attaches this handler's own type to the given object, reusing an existing instance if
      // present.
      obj.GetOrAddComponent(GetType());
    }

    bool IsInShopMode()
    {
      return ShopViewController.Instance.IsShowing
        && !ShopViewController.Instance.IsEditingItem;
    }
  }
}

/*
 * Pauses background view presentation while the game is in any game mode from an
 * inspector-configured list, and resumes it when that mode is left. After deserialization the
 * serialized type references become a HashSet. Handlers subscribed in Awake check each will-enter
 * and will-leave event against that set. A static helper reports which mode types count as edit
 * modes.
 */
using Belsavel.GameModes;
using Belsavel.Game;
using UnityEngine;
using Belsavel.Core;
using Belsavel.UI;
using System;
using System.Collections.Generic;
using TypeReferences;

namespace Belsavel.Game {

  public class AppGameModeChangeListener :MonoBehaviour, ISerializationCallbackReceiver {

    [ClassExtendsAttribute(typeof(GameMode))]
    [SerializeField] ClassTypeReference[] blockBackgroundDialogsInGameModes;
    HashSet<Type> _setOfGameModeTypesThatBlockBackgroundDialogs;

    void Awake()
    {
      // The events are static, so OnDestroy removes these handlers to keep a destroyed instance
      // from being called.
      GameMode.WillEnterGameModeEvent += HandleWillEnterGameMode;
      GameMode.WillLeaveGameModeEvent += HandleWillLeaveGameMode;
    }

    void OnDestroy() {
      GameMode.WillEnterGameModeEvent -= HandleWillEnterGameMode;
      GameMode.WillLeaveGameModeEvent -= HandleWillLeaveGameMode;
    }

    void HandleWillEnterGameMode(Type gameMode)
    {
      if (_setOfGameModeTypesThatBlockBackgroundDialogs.Contains(gameMode)) {
        Singleton<ViewPresentationManager>.Instance.PauseBackgroundViewPresentation();
      }
    }

    void HandleWillLeaveGameMode(Type gameMode)
    {
      if (_setOfGameModeTypesThatBlockBackgroundDialogs.Contains(gameMode)) {
        Singleton<ViewPresentationManager>.Instance.ResumeBackgroundViewPresentation();
      }
    }

    #region ISerializationCallbackReceiver implementation
    public void OnBeforeSerialize ()
    {

    }

    public void OnAfterDeserialize ()
    {
      _setOfGameModeTypesThatBlockBackgroundDialogs = new HashSet<Type>();
      // Null entries and NullGameMode are skipped, so only real mode types can trigger a pause or
      // resume.
      foreach (var blockBackgroundDialogsInGameMode in blockBackgroundDialogsInGameModes) {
        if (blockBackgroundDialogsInGameMode == null || blockBackgroundDialogsInGameMode.Type == typeof(NullGameMode)) {
          continue;
        }

        _setOfGameModeTypesThatBlockBackgroundDialogs.Add(blockBackgroundDialogsInGameMode.Type);
      }
    }
    #endregion

    public static bool IsEditMode(Type gameMode)
    {
      return gameMode == typeof(RoadEditMode)
        || gameMode == typeof(BoardDesignMode)
        || gameMode == typeof(EditableItemEditMode);
    }
  }
}

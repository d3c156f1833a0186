/*
 * Pauses or resumes NPC navigation globally when the game enters a game mode, using a type set
 * built from the serialized list after deserialization. The pause flag and both events are static,
 * so every subscriber shares them, including the navigation listener behaviours that set the
 * animator's pause parameter.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Belsavel.CellBoard.NPCs;
using Belsavel.GameModes;
using Belsavel.Core;
using TypeReferences;

namespace Belsavel.CellBoard.NPCs
{
  public class NPCEventManager : MonoBehaviour, ISerializationCallbackReceiver
  {
      public static event Action NPCNavigationPaused = delegate(){};
      public static event Action NPCNavigationResumed = delegate(){};

      public static bool IsNavigationPaused
      {
          get;
          private set;
      }

      [ClassExtends( typeof( GameMode ) ) ]
      [SerializeField]
      private ClassTypeReference[] pauseNavigationOnEnteringGameModes;

      private HashSet<Type> _setOfGameModeTypesThatPauseNavigation;

      public static void PauseNavigation()
      {
          // The event fires before the flag changes, so handlers that read IsNavigationPaused
          // still see the old value.
          NPCNavigationPaused();

          IsNavigationPaused = true;
      }

      public static void ResumeNavigation()
      {
          NPCNavigationResumed();

          IsNavigationPaused = false;
      }

      void Awake()
      {
          GameMode.WillEnterGameModeEvent += HandleWillEnterGameMode;
      }

      void OnDestroy()
      {
          GameMode.WillEnterGameModeEvent -= HandleWillEnterGameMode;
      }

      private void HandleWillEnterGameMode( Type gameMode )
      {
          // Entering a listed mode while running pauses navigation; the second check then fails
          // because the mode is listed, so no resume follows. Entering an unlisted mode while
          // paused resumes navigation.
          if ( IsNavigationPaused == false && _setOfGameModeTypesThatPauseNavigation.Contains( gameMode ) )
          {
              PauseNavigation();
          }

          if ( IsNavigationPaused && !_setOfGameModeTypesThatPauseNavigation.Contains( gameMode ) )
          {
              ResumeNavigation();
          }
      }

      public void OnBeforeSerialize()
      {
      }

      public void OnAfterDeserialize()
      {
          // The set is rebuilt on each deserialization, and null entries and NullGameMode are
          // skipped.
          _setOfGameModeTypesThatPauseNavigation = new HashSet<Type>();
          foreach ( ClassTypeReference referenceType in pauseNavigationOnEnteringGameModes )
          {
              if ( referenceType != null && referenceType.Type !=  typeof( NullGameMode ) )
              {
                  _setOfGameModeTypesThatPauseNavigation.Add( referenceType.Type );
              }
          }
      }
  }
}

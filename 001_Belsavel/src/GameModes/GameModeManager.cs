/*
 * Builds one instance of each configured GameMode type when the component wakes, keyed by type,
 * and keeps a current and a previous mode. Enabling a different mode follows a fixed sequence:
 * subscribe the new mode's listeners, send the Will events, swap the fields, send the Did events,
 * then unsubscribe the old mode. Enabling the current mode again runs the re-enter sequence
 * instead. Disabling returns to the previous mode, or to the initial one when there was none.
 */
using System;
using System.Collections.Generic;
using TypeReferences;
using UnityEngine;

namespace Belsavel.GameModes {
public class GameModeManager : Singleton<GameModeManager>
{
    [SerializeField, ClassExtends(typeof(GameMode))]
    private ClassTypeReference _initialGameMode;

    [SerializeField, ClassExtends(typeof(GameMode))]
    private ClassTypeReference[] _gameModes;

    private GameMode _previousGameMode = new NullGameMode();
    /// <summary>
    /// Both fields start as NullGameMode instances that are not in _loadedGameModes. Because of
    /// that, the first EnableGameMode call always takes the switch path.
    /// </summary>
    private GameMode _currentGameMode = new NullGameMode();
    private Dictionary<Type, GameMode> _loadedGameModes = new Dictionary<Type, GameMode>();

    public GameModeManager()
    {}

    public Type CurrentGameModeType
    {
        get
        {
            return _currentGameMode.GetType();
        }
    }

    public Type PreviousGameModeType
    {
        get
        {
            return _previousGameMode.GetType();
        }
    }

    void Awake()
    {
        // Every mode in _gameModes must be created before the initial mode is enabled, because
        // EnableGameMode looks up the type in _loadedGameModes.
        if (_initialGameMode == null)
            return;

        for (int i = 0; i < _gameModes.Length; i++)
            InitializeGameMode(_gameModes[i].Type);
        EnableGameMode(_initialGameMode.Type);
    }

    protected override void OnDestroy()
    {
        if (_currentGameMode != null)
        {
            // Unsubscribing first means the leave notifications reach only the static events, not
            // the mode's own listeners.
            _currentGameMode.Unsubscribe();
            _currentGameMode.WillLeaveGameMode();
            _currentGameMode.DidLeaveGameMode();
        }

        base.OnDestroy();
    }

    public void EnableGameMode<T>(IGameModeListener[] listeners = null) where T : GameMode
    {
        Type gameModeType = typeof(T);
        GameMode newGameMode = _loadedGameModes[gameModeType];
        // This generic overload returns early on the current mode, so only the Type overload ever
        // runs the re-enter path.
        if (_currentGameMode == newGameMode)
            return;
        EnableGameMode(gameModeType, listeners);
    }

    public void EnableGameMode(Type gameModeType, IGameModeListener[] listeners = null)
    {
        GameMode newGameMode = _loadedGameModes[gameModeType];

        // WillReenter goes to the old listeners; Subscribe then swaps in the new array (null
        // clears it), and DidReenter goes to the new listeners.
        if (_currentGameMode == newGameMode)
        {
            _currentGameMode.WillReenterGameMode();
            _currentGameMode.Subscribe(listeners);
            _currentGameMode.DidReenterGameMode();
            return;
        }

        // Subscribe new game mode listeners before trigger exit/enter game mode
        newGameMode.Subscribe(listeners);
        _currentGameMode.WillLeaveGameMode();
        newGameMode.WillEnterGameMode();
        // After the swap, the mode being left becomes the previous mode; DisableGameMode returns
        // to it later.
        _previousGameMode = _currentGameMode;
        _currentGameMode = newGameMode;
        _previousGameMode.DidLeaveGameMode();
        _currentGameMode.DidEnterGameMode();
        // The old mode's listeners are detached only after its DidLeave, so they still receive
        // both leave events.
        _previousGameMode.Unsubscribe();
    }

    public void SetPreviousGameMode<T>() where T : GameMode
    {
        _previousGameMode = _loadedGameModes[typeof(T)];
    }

    public void DisableCurrentGameMode()
    {
        DisableGameMode(CurrentGameModeType);
    }

    public void DisableGameMode<T>() where T : GameMode
    {
        DisableGameMode(typeof(T));
    }

    public void DisableGameMode(Type gameModeType)
    {
        // Calls for a mode that is not current are ignored.
        if (CurrentGameModeType != gameModeType)
            return;

        Type previousGameModeType = _previousGameMode.GetType();
        // Previous is still NullGameMode when no switch has happened. Disabling is itself a
        // switch, so after A to B, disabling B enables A and makes B the previous mode.
        if (previousGameModeType == typeof(NullGameMode))
            previousGameModeType = _initialGameMode.Type;
        EnableGameMode(previousGameModeType);
    }

    public void EnableInitialGameMode()
    {
        if (_initialGameMode != null)
            EnableGameMode(_initialGameMode.Type);
    }

    private GameMode InitializeGameMode(Type gameModeType)
    {
        _loadedGameModes[gameModeType] = CreateGameModeInstance(gameModeType);
        return _loadedGameModes[gameModeType];
    }

    private GameMode CreateGameModeInstance(Type gameModeType)
    {
        GameMode gameModeInstance = Activator.CreateInstance(gameModeType) as GameMode;
        // Activator.CreateInstance needs a public parameterless constructor. The as cast yields
        // null for a type that is not a GameMode, and NullGameMode stands in for it.
        return gameModeInstance ?? new NullGameMode();
    }
}
}

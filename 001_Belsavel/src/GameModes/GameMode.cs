/*
 * Runs a game mode's enter, re-enter and leave notifications. Each transition method first raises
 * the matching static event with the concrete mode type, then broadcasts to the listeners this
 * instance holds through the nested handler. The static events reach code that watches every mode.
 * The instance listeners reach only code registered for this mode through Subscribe. The
 * transition methods do not check order themselves; the manager calls Will before Did and, on a
 * switch, calls Subscribe before the transitions.
 */
using System;

namespace Belsavel.GameModes {
public abstract class GameMode
{
    #region Static Meta Fields
    /// <summary>
    /// Each static event starts with an empty lambda, so it can be invoked without a null check.
    /// The argument is GetType() of the mode that is changing.
    /// </summary>
    public static event Action<Type> WillEnterGameModeEvent = a => {};
    public static event Action<Type> DidEnterGameModeEvent = a => {};
    public static event Action<Type> WillReenterGameModeEvent = a => {};
    public static event Action<Type> DidReenterGameModeEvent = a => {};
    public static event Action<Type> WillLeaveGameModeEvent = a => {};
    public static event Action<Type> DidLeaveGameModeEvent = a => {};
    #endregion

    /// <summary>
    /// Each mode gets its own handler, so listeners registered on one mode never hear another
    /// mode's transitions.
    /// </summary>
    private EventHandler _eventHandler = new EventHandler();

    protected GameMode()
    {}

    public static bool IsActive<T>()
    {
        return IsActive(typeof(T));
    }

    /// <summary>
    /// Compares exact types, so a subclass of gameModeType does not count as active. Before the
    /// manager's Awake, the current type is NullGameMode.
    /// </summary>
    public static bool IsActive(Type gameModeType)
    {
        return GameModeManager.Instance.CurrentGameModeType == gameModeType;
    }

    public IGameModeHandler Handler
    {
        get;
        set;
    }

    public void Subscribe(IGameModeListener[] listeners = null)
    {
        _eventHandler.Subscribe(listeners);
    }

    public void Unsubscribe()
    {
        _eventHandler.Unsubscribe();
    }

    /// <summary>
    /// The static event is raised before the instance listeners hear the broadcast.
    /// </summary>
    public virtual void WillEnterGameMode()
    {
        WillEnterGameModeEvent(GetType());
        _eventHandler.BroadcastWillEnterGameMode();
    }

    public virtual void DidEnterGameMode()
    {
        DidEnterGameModeEvent(GetType());
        _eventHandler.BroadcastDidEnterGameMode();
    }

    public virtual void WillReenterGameMode()
    {
        WillReenterGameModeEvent(GetType());
        _eventHandler.BroadcastWillReenterGameMode();
    }

    public virtual void DidReenterGameMode()
    {
        DidReenterGameModeEvent(GetType());
        _eventHandler.BroadcastDidReenterGameMode();
    }

    public virtual void WillLeaveGameMode()
    {
        WillLeaveGameModeEvent(GetType());
        _eventHandler.BroadcastWillLeaveGameMode();
    }

    public virtual void DidLeaveGameMode()
    {
        DidLeaveGameModeEvent(GetType());
        _eventHandler.BroadcastDidLeaveGameMode();
    }

    /// <summary>
    /// Keeps the current listener array so that Unsubscribe can detach the same delegates it
    /// attached.
    /// </summary>
    private class EventHandler
    {
        private IGameModeListener[] _listeners;
        private event Action WillEnterGameMode    = delegate{};
        private event Action DidEnterGameMode     = delegate{};
        private event Action WillReenterGameMode  = delegate{};
        private event Action DidReenterGameMode   = delegate{};
        private event Action WillLeaveGameMode    = delegate{};
        private event Action DidLeaveGameMode     = delegate{};

        public EventHandler()
        {}

        public void Subscribe(IGameModeListener[] listeners)
        {
            // Detaching the previous array first means repeated calls replace the listener set
            // instead of adding duplicates. For example, subscribing [a] and then [b] leaves only
            // b attached.
            Unsubscribe();
            // A null array leaves the mode with no listeners attached.
            if (listeners == null)
                return;

            _listeners = listeners;
            for (int i = 0; i < listeners.Length; i++)
            {
                WillEnterGameMode     += _listeners[i].WillEnterGameMode;
                DidEnterGameMode      += _listeners[i].DidEnterGameMode;
                WillReenterGameMode   += _listeners[i].WillReenterGameMode;
                DidReenterGameMode    += _listeners[i].DidReenterGameMode;
                WillLeaveGameMode     += _listeners[i].WillLeaveGameMode;
                DidLeaveGameMode      += _listeners[i].DidLeaveGameMode;
                // The flag lets a listener tell whether it is attached; Unsubscribe resets it to
                // false.
                _listeners[i].IsSubscribed = true;
            }
        }

        public void Unsubscribe()
        {
            if (_listeners == null)
                return;

            for (int i = 0; i < _listeners.Length; i++)
            {
                WillEnterGameMode   -= _listeners[i].WillEnterGameMode;
                DidEnterGameMode    -= _listeners[i].DidEnterGameMode;
                WillReenterGameMode -= _listeners[i].WillReenterGameMode;
                DidReenterGameMode  -= _listeners[i].DidReenterGameMode;
                WillLeaveGameMode   -= _listeners[i].WillLeaveGameMode;
                DidLeaveGameMode    -= _listeners[i].DidLeaveGameMode;
                _listeners[i].IsSubscribed = false;
            }
        }

        public void BroadcastWillEnterGameMode()
        {
            WillEnterGameMode();
        }

        public void BroadcastDidEnterGameMode()
        {
            DidEnterGameMode();
        }

        public void BroadcastWillReenterGameMode()
        {
            WillReenterGameMode();
        }

        public void BroadcastDidReenterGameMode()
        {
            DidReenterGameMode();
        }

        public void BroadcastWillLeaveGameMode()
        {
            WillLeaveGameMode();
        }

        public void BroadcastDidLeaveGameMode()
        {
            DidLeaveGameMode();
        }
    }
}}

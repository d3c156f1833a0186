using System;
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.ChangeEvents;
using Belsavel.Core.GameContext;
using Belsavel.Currency;

namespace Belsavel.Gate
{
/// <summary>
/// Coordinates gate checks, reaching and passing. The game-specific rules come from the
/// GateDelegate given to SetupWithDelegate.
/// </summary>
public class GateManager
{
    public delegate void GateProgressUpdateCallback();
    public delegate void GatePassedCallback(IGate gate, int favorCost);
    /// <summary>
    /// Empty default handlers let these events be raised without null checks.
    /// </summary>
    public static event GateProgressUpdateCallback OnGateProgressUpdate = delegate {};
    public static event GatePassedCallback OnGatePassed = delegate {};

    private static GateManager _instance;
    private GateDelegate _gateDelegate;
    /// <summary>
    /// 0 means both "not computed" and "no locked gate", so when every gate is passed the list is
    /// rescanned on each call.
    /// </summary>
    private int _cachedGateSourceId;

    public GateManager()
    {}

    /// Singleton getter for class
    public static GateManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new GateManager();
            }

            return _instance;
        }
    }

    /// Destructor
    ~GateManager ()
    {
        GameContextController.OnGameContextUpdated -= HandleOnGameContextUpdated;
        if (_gateDelegate != null)
        {
            _gateDelegate.DestroyGateChecker();
        }
    }
    public void SetupGateTimerIfNecessary()
    {
        if (_gateDelegate != null)
        {
            _gateDelegate.SetupGateChecker();
        }
    }

    public void SetupWithDelegate(GateDelegate gateDelegate)
    {
        // The previous delegate's checker is torn down before the delegate is replaced.
        if (_gateDelegate != null)
        {
            _gateDelegate.DestroyGateChecker();
        }
        _gateDelegate = gateDelegate;
        GameContextController.OnGameContextUpdated += HandleOnGameContextUpdated;
        // Clears the cached gate id, since the new delegate may judge gates passed differently.
        RefreshGates();
    }

    // MARK: Adding friends

    public void AddFriend(string thirdPartyId, int sourceId)
    {
        if (string.IsNullOrEmpty(thirdPartyId))
            return;

        IGate gate = NextLockedGate();
        // Friends count only toward the next locked gate; for any other source id nothing is
        // recorded.
        if (gate == null || sourceId != gate.SourceId)
            return;

        // The first reachability check also records the reach time and reports it.
        if (!CanReachCurrentGate())
            return;

        IGateProgress gateProgress = GateProgressDictionaryFactory.GetGateProgressDictionary().LoadBySourceId(gate.SourceId);
        if (gateProgress.thirdPartyIds == null)
            gateProgress.thirdPartyIds = new List<string>();

        // Each third-party id counts once. Listeners are notified only when the list actually
        // grows.
        if (!gateProgress.thirdPartyIds.Contains(thirdPartyId)) {
            gateProgress.thirdPartyIds.Add(thirdPartyId);
            GateProgressUpdated();
        }
    }

    // MARK: Gating

    /// @fn int CachedGateSourceId()
    /// @brief Grabs the next locked gate's source id, or the next gate in the news feed we're going to look for
    /// @details Caches the source id so that the news feed won't have to be searched every time.
    /// @return Returns the source id of the next locked gate (a number > 0), or 0 if there is no locked gate
    ///
    protected int CachedGateSourceId()
    {
        // Rescans only when the cache is empty; see DirtyCachedGateSourceId.
        if (_cachedGateSourceId == 0)
            UpdateCachedGateSourceId();

        return _cachedGateSourceId;
    }

    /// @fn void UpdateCachedGateSourceId()
    /// @brief Updates the cached gate source id. The update will dirty the cache if we weren't able to find a gate id or we're showing the gate id that we've reached.
    public void UpdateCachedGateSourceId()
    {
        IGateDictionary gateList = GateDictionaryFactory.GetGateDictionary();

        IGate lockedGate = null;		// Saving the gate instead of source id, which will be used by NextLockedGate func after caching is done

        // Picks the unpassed gate with the lowest source id, whatever the enumeration order. If 3
        // is passed and 5 and 8 are not, the result is 5.
        foreach (IGate gate in gateList)
        {
            if (!HasPassedGate(gate))
            {
                if (lockedGate == null || lockedGate.SourceId > gate.SourceId)
                {
                    lockedGate = gate;
                }
            }
        }

        // 0 when the list is empty or every gate is passed.
        _cachedGateSourceId = (lockedGate == null ? 0 : lockedGate.SourceId);
    }

    /// @fn Gate NextLockedGate()
    /// @brief Grab the next locked gate.
    /// @return Returns the next locked Gate object, or nil if there is no gate.
    public IGate NextLockedGate()
    {
        return GateForSourceId(CachedGateSourceId());
    }

    /// @fn Gate GateForSourceId(int sourceId)
    /// @brief Looks for a gate with the given source ID
    /// @param sourceId The source id of the gate, a number > 0
    /// @return Returns a Gate object or nil if source id is invalid or there is no gate or source id is invalid
    /// Store and game server must be in sync. sourceId 0 means there is no gate or simply invalid (no such gate)
    public IGate GateForSourceId(int sourceId)
    {
        return GateDictionaryFactory.GetGateDictionary().LoadBySourceId(sourceId);
    }

    /// @fn bool CanReachCurrentGate()
    /// @brief Can reach current gate
    /// @return Returns true if the current gate can be reached
    public bool CanReachCurrentGate()
    {
        IGate gate = NextLockedGate();
        return CanReachGate(gate);
    }

    /// @fn bool CanReachGate(Gate gate)
    /// @brief Can reach a gate
    /// @param gate The gate
    /// @return Returns true if the gate can be reached
    public bool CanReachGate(IGate gate)
    {
        // This is not a pure query. On the first check of a reachable gate it records the reach
        // time and queues a change event. A delegate must be set.
        bool canReachGate = _gateDelegate.CanReachGate(gate);
        if (canReachGate)
            ReachGateIfNecessary(gate);

        return canReachGate;
    }

    private void ReachGateIfNecessary(IGate gate)
    {
        IGateProgress gateProgress = GateProgressDictionaryFactory.GetGateProgressDictionary().LoadBySourceId(gate.SourceId);
        if (gateProgress == null)
            gateProgress = GateProgressDictionaryFactory.GetGateProgressDictionary().CreateNewGateProgressForSourceId(gate.SourceId);

        // The reach is recorded only once; a nonzero time means it was already reported.
        if (gateProgress.timeReached > 0)
            return;

        // Stored as TimeUtils.Now cast to int.
        gateProgress.timeReached = ((int)TimeUtils.Now);
        ReachGateChangeEventMessage changeEvent = new ReachGateChangeEventMessage(gate.SourceId);
        ChangeEventController.Instance.AddChangeEvent(changeEvent);
    }

    /// @fn bool IsLockedByGate(int sourceId)
    /// @brief Checks if a view matching a given source id cannot be interacted with because a gate is preventing
    ///        the interaction. Note that a delegate should be set up.
    /// @param sourceId The source there that determines whether a view can be interacted with
    /// @return Returns true if the gate is locked by a gate -- this effectively could be consider used to prevent
    ///         any game context updates related to `sourceId`. Defaults to returning false if unable to call the
    ///         gate delegate
    public bool IsLockedByGate(int sourceId)
    {
        return _gateDelegate != null ? _gateDelegate.IsLockedByGate(sourceId) : false;
    }

    /// @fn bool HasPassedGate(Gate gate)
    /// @brief Determines if the gate is passed by the user. Note that a delegate should be set up. Returns false if unable to call the gate delegate.
    /// @param gate The gate to check
    /// @return Returns true if the gate is passed by the user
    public bool HasPassedGate(IGate gate)
    {
        return _gateDelegate != null ? _gateDelegate.HasPassedGate(gate) : false;
    }

    // MARK: - Passing a gate
    /// @fn bool CanPassCurrentGate(GatePassOptions options)
    /// @brief Check if the user can pass the current gate
    /// @param options The options of how to pass past the gate
    /// @return Returns true if the user can pass the gate
    public bool CanPassCurrentGate(GatePassOptions options)
    {
        IGate gate = NextLockedGate();

        return CanPassGate(gate, options);
    }

    /// @fn bool CanPassGate(Gate gate, GatePassOptions options)
    /// @brief Check if the user can pass the gate
    /// @param gate The gate to pass
    /// @param options The options of how to pass past the gate
    /// @return Returns if the user can pass the gate with the given options
    public bool CanPassGate(IGate gate, GatePassOptions options)
    {
        // Asks the delegate directly, so unlike CanReachGate this does not record the reach time.
        if (!_gateDelegate.CanReachGate(gate))
            return false;
        // A gate with no requirements passes even with EmptyOptions. Otherwise the enabled options
        // are tried in order and the first that succeeds wins.
        if (GateUtils.HasNoRequirements(gate))
            return true;
        if (options.canPassWithGems && CanAffordFavorCost(gate))
            return true;
        if (options.canPassWithFriends && GateUtils.CanPassGateWithFriends(gate))
            return true;
        if (options.canPassWithTime && GateUtils.IsGateMature(gate))
            return true;
        if (options.canPassWithCurrencyCost && GateUtils.CanAffordCurrencyCost(gate))
            return true;
        return false;
    }

    /// @fn bool passCurrentGate(GatePassOptions options)
    /// @brief Pass the current gate with option
    /// @param options The options of how to pass past the gate
    /// @return Returns true if the user successfully pass the gate, false if the gate cannot be passed with the given options.
    public bool PassCurrentGate(GatePassOptions options)
    {
        IGate gate = NextLockedGate();

        return PassGate(gate, options);
    }

    /// @fn bool passGate(Gate gate, GatePassOptions options)
    /// @brief Pass the gate with option
    /// @param gate The gate to pass
    /// @param options The options of how to pass past the gate
    /// @return Returns true if the user successfully pass the gate, false if the gate cannot be passed with the given options.
    public bool PassGate(IGate gate, GatePassOptions options)
    {

        if (CanPassGate(gate, options)) {
            int favorCost = 0;
            if (options.canPassWithGems) {
                favorCost = FavorCostToPassGate(gate);
                LegacyCurrencyManagerFactory.GetCurrencyManager().SpendCurrency(favorCost, CurrencyType.CURRENCY_TYPE_FAVOR);
            }

            // Spend the new currency if passing with the currency cost
            if (options.canPassWithCurrencyCost)
            {
                // Runs whenever this option is set, even if another option is what let the gate
                // pass.
                CurrencyManagerFactory.GetCurrencyManager().SpendAllCurrency(gate.CurrencyCost);
            }

            // The server receives the options as given, not the one that actually satisfied the
            // gate.
            SendPassGateChangeEvent(gate, favorCost, options);

            return true;
        }
        else {
            return false;
        }

    }


    /// @fn void sendPassGateChangeEvent(Gate gate, int favorCost, GatePassOptions options)
    /// @brief Send DC the pass gate change event.
    /// @param gate The gate passed
    /// @param favorCode The favor cost that was spent to pass the gate
    /// @param options The option that was used to pass the gate
    private void SendPassGateChangeEvent(IGate gate, int favorCost, GatePassOptions options)
    {
        // The change is queued for the server before local listeners are notified.
        PassGateChangeEventMessage changeEvent = new PassGateChangeEventMessage(gate.SourceId, favorCost, GatePassOptionsMessageUtil.MakeMessage(options));
        ChangeEventController.Instance.AddChangeEvent(changeEvent);

        OnGatePassed(gate, favorCost);
    }


    /// @fn bool CanAffordFavorCost(Gate gate)
    /// @brief Determine if the user can afford the favor cost for a gate
    /// @param gate The gate
    /// @return Returns true if the user can afford it.
    public bool CanAffordFavorCost(IGate gate)
    {
        int favorCost = FavorCostToPassGate(gate);
        // A balance exactly equal to the cost counts as affordable.
        return favorCost <= LegacyCurrencyManagerFactory.GetCurrencyManager().CurrencyAmount(CurrencyType.CURRENCY_TYPE_FAVOR);
    }

    /// @fn int FavorCostToPassGate(Gate gate)
    /// @brief How much favor will it cost to pass that gate.
    /// @param gate The gate
    /// @return Returns the favor cost
    public int FavorCostToPassGate(IGate gate)
    {
        return _gateDelegate.ProratedCostForGate(gate);
    }

    // MARK: Cache updates

    public void DirtyCachedGateSourceId()
    {
        // The next CachedGateSourceId call will rescan the gate list.
        _cachedGateSourceId = 0;
    }

    /// @fn void RefreshGates()
    /// @brief Refreshes the gates or cancels it if there are no gates
    public void RefreshGates()
    {
        // Without a delegate the cache is left as it is.
        if (_gateDelegate == null) {
            return;
        }

        DirtyCachedGateSourceId();

    }

    private void HandleOnGameContextUpdated(Dictionary<string, object> updatedKeys)
    {
        // Only these two context keys are handled; other keys are ignored.
        if (updatedKeys.ContainsKey("News"))
            _gateDelegate.NewsUpdated();

        if (updatedKeys.ContainsKey("GateProgressDictionary"))
            GateProgressUpdated();
    }

    // Triggered when a gate's progress has been received -- meant to be used to update UI
    public void GateProgressUpdated()
    {
        OnGateProgressUpdate();
    }
}
}

namespace Belsavel.Gate
{
/// @class GateProgressDictionaryFactory
/// @brief Provides callers with the user's gate progress dictionary in a consistent way, as
/// GateDictionaryFactory does for the gates.
public class GateProgressDictionaryFactory
{
    private static IGateProgressDictionary _gateProgressList;
    private static IGateProgressDictionary _defaultGateProgressList;

    /// @brief Returns the current gate progress dictionary.
    /// @return Returns the current gate progress dictionary.
    public static IGateProgressDictionary GetGateProgressDictionary()
    {
        // Until one is set, callers share an empty dictionary that keeps the progress made on
        // this device.
        if (_gateProgressList == null)
            return GetDefaultGateProgressDictionary();
        return _gateProgressList;
    }

    private static IGateProgressDictionary GetDefaultGateProgressDictionary()
    {
        if (_defaultGateProgressList == null)
            _defaultGateProgressList = new GateProgressDictionary();
        return _defaultGateProgressList;
    }

    /// @brief Sets the current gate progress dictionary.
    /// @param gateProgressList The gate progress dictionary to set.
    public static void SetGateProgressDictionary(IGateProgressDictionary gateProgressList)
    {
        // Passing null makes later calls fall back to the default dictionary.
        _gateProgressList = gateProgressList;
    }
}
}

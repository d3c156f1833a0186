using Belsavel.Core;

namespace Belsavel.Gate
{
/// @class GateDictionaryFactory
/// @brief Provides callers with access to the gate dictionary in a consistent way.
/// Callers should prefer the using the gate dictionary over directly passing a reference to the
/// dictionary so the instance of this dictionary can be synced up with what may be updated from the server.
/// It doesn't internally have anything to do with the game context though -- it just exists to make it easier
/// to set and access a static dictionary instance which is updated by the server.
public class GateDictionaryFactory
{
    private static IGateDictionary _gateList;
    private static IGateDictionary _defaultGateList;

    /// @brief Returns the current gate dictionary.
    /// @return Returns the current gate dictionary.

    public static IGateDictionary GetGateDictionary()
    {
        // Until a GateDictionary has been constructed, callers get a shared NullGateDictionary
        // instead of null.
        if (_gateList == null)
            return GetDefaultGateDictionary();
        return _gateList;
    }

    private static IGateDictionary GetDefaultGateDictionary()
    {
        // It is created once and then reused on later calls.
        if (_defaultGateList == null)
            _defaultGateList = new NullGateDictionary();
        return _defaultGateList;
    }


    /// @brief Sets the current gate dictionary.
    /// @param gateList The gate dictionary to set.
    public static void SetGateDictionary(IGateDictionary gateList)
    {
        // Passing null makes later calls fall back to the default dictionary.
        _gateList = gateList;
    }

}
}

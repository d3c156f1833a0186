/*
 * Defines the four flags that say which ways of passing a gate are allowed, and copies them into
 * the outgoing change-event message.
 */
namespace Belsavel.Gate
{
public struct GatePassOptions
{
    public bool canPassWithGems;
    public bool canPassWithTime;
    public bool canPassWithFriends;
    public bool canPassWithCurrencyCost;

    public static GatePassOptions EmptyOptions() {
        // Has the same values as default(GatePassOptions), since all four flags are false.
        return new GatePassOptions() {
            canPassWithGems = false, canPassWithTime = false, canPassWithFriends = false, canPassWithCurrencyCost = false
        };
    }
}

public static class GatePassOptionsMessageUtil
{
    /// <summary>
    /// Copies the flags one to one into the message sent with the pass-gate change event.
    /// </summary>
    public static GatePassOptionsMessage MakeMessage(GatePassOptions options) {
        GatePassOptionsMessage message = new GatePassOptionsMessage();
        message.passWithGems = options.canPassWithGems;
        message.passWithTime = options.canPassWithTime;
        message.passWithFriends = options.canPassWithFriends;
        message.passWithCurrencyCost = options.canPassWithCurrencyCost;
        return message;
    }

}
}

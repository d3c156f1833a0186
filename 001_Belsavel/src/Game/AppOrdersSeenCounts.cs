using Belsavel.Core;
using Belsavel.Core.Protobuf;
using ProtoBuf;
using System.Xml.Serialization;

namespace Belsavel.Game {
    // Represents a GameContextModel that wraps an AppOrdersSeenCountsMessage - keeps track of how many orders a player has seen for a given business type
public class AppOrdersSeenCounts : GameContextModel<AppOrdersSeenCountsMessage, AppOrdersSeenCounts> 
{
    public AppOrdersSeenCounts() {}

    // Fetches the number of orders the user has seen for the given business type
    public int GetNumberOfOrdersSeenForBusinessType(int itemId)
    {
        int number_of_orders = 0;
        Data.data.TryGetValue(itemId, out number_of_orders);
        return number_of_orders;
    }

    // Increments the number of orders seen for the given business type
    public void UpdateNumberOfOrdersSeenForBusinessType(int itemId, int delta = 1)
    {
        // Set the new value
        int current = 0;
        Data.data.TryGetValue(itemId, out current);
        int new_value = current + delta;
        Data.data[itemId] = new_value;
    }
}

}

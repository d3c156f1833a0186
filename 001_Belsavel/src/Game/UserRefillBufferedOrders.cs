/*
 * Reads the user's buffered orders from the loaded model and returns a new empty list when the
 * data or its list is missing. WasReset reads false when there is no data.
 */
using System.Collections.Generic;
using Belsavel.Core;
using Belsavel.Core.Protobuf;

namespace Belsavel.Game {
    public class UserRefillBufferedOrders : GameContextModel<Belsavel.OrderBoard.UserBufferedOrdersMessage, UserRefillBufferedOrders>
    {
        public UserRefillBufferedOrders() {}

        public List<object> BufferedOrders {
            get { return Data != null && Data.BufferedOrders != null ? ((List<object>)Data.BufferedOrders) : new List<object>(); }
        }

        public bool WasReset {
            get { return Data != null && Data.wasReset; }
        }
    }
}

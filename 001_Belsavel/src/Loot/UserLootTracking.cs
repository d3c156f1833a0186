/*
 * Wraps one user's roll counter for a loot drop, counting rolls since that drop was last selected
 * and writing changes straight into the message.
 */
using Belsavel.Core;

namespace Belsavel.Loot
{
    public class UserLootTracking
    {
        private UserLootTrackingMessage _userLootTrackingMessage;

        public UserLootTracking(UserLootTrackingMessage message)
        {
            _userLootTrackingMessage = message;
        }

        public int DropId
        {
             get
             {
                 return _userLootTrackingMessage.dropId;
             }
        }

        public int NumRolled
        {
            get
            {
                return  _userLootTrackingMessage.numRolled;
            }
        }

        public void TrackLootRolled(int lootDropId)
        {
            // E.g. a count of 2 becomes 3 when another drop is rolled and 0 when this drop is.
            if(DropId == lootDropId)
            {
                _userLootTrackingMessage.numRolled = 0;
            }
            else
            {
                _userLootTrackingMessage.numRolled++;
            }
        }

    }
}

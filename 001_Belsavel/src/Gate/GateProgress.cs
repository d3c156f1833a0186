/*
 * Tracks one gate's progress: the time it was reached and lists of friend invites and third-party
 * ids. It can be built empty for a source id or filled from a server message.
 */
using System.Collections.Generic;
using Belsavel.Core;

namespace Belsavel.Gate
{
/// @class GateProgress
/// @brief The details about when a gate was reached and how it was passed.
public class GateProgress : IGateProgress
{
    private int _sourceId;
    private GateProgressMessage _gateProgressMessage;

    public GateProgress(int sourceId)
    {
        _sourceId = sourceId;
        // A timeReached of 0 means not yet reached; GateManager sets it only while it is still 0.
        timeReached = 0;
        friendInvites = new List<string>();
        thirdPartyIds = new List<string>();
    }

    public GateProgress(GateProgressMessage message)
    {
        // The message's lists are assigned by reference, so adding to them here also changes the
        // message's lists. A null list becomes an empty one, so callers can call Add without a
        // null check.
        _gateProgressMessage = message;

        _sourceId = _gateProgressMessage.sourceId;
        timeReached = _gateProgressMessage.timeReached;
        if (_gateProgressMessage.friendInvites == null)
            friendInvites = new List<string>();
        else
            friendInvites = _gateProgressMessage.friendInvites;
        if (_gateProgressMessage.thirdPartyIds == null)
            thirdPartyIds = new List<string>();
        else
            thirdPartyIds = _gateProgressMessage.thirdPartyIds;
    }
    #region IGateProgress implementation

    public int timeReached {
        get;
        set;
    }

    public List<string> friendInvites {
        get;
        set;
    }

    public List<string> thirdPartyIds {
        get;
        set;
    }

    /// <summary>
    /// Fixed at construction, because it is the key under which the dictionary stores this object.
    /// </summary>
    public int sourceId
    {
        get
        {
            return _sourceId;
        }
    }

    #endregion
}
}

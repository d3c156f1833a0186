/*
 * Progress on one gate: the time it was reached, plus replaceable lists of friend invites and
 * third-party ids.
 */
using System.Collections.Generic;

namespace Belsavel.Gate
{
    public interface IGateProgress
    {
        int sourceId { get; }
        int timeReached { get; set; }
        List<string> friendInvites { get; set; }
        List<string> thirdPartyIds { get; set; }
    }
}

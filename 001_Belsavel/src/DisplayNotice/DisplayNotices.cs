/*
 * Exposes the notice list from the game context, returning a fresh empty list when the model is
 * not instantiated or holds no data.
 */
using System.Collections.Generic;
using Belsavel.Core;
using UnityEngine;

namespace Belsavel.DisplayNotice
{
	public class DisplayNotices : GameContextModel<DisplayNoticesMessage, DisplayNotices>
	{
        public List<object> Notices
        {
            get
            {
                if (!IsAvailable())
                {
                    return new List<object>();
                }

                return Data.displayNotices;
            }
        }
        public static bool IsAvailable()
        {
            return IsInstantiated() &&
                    Instance.HasData();
        }
	}
}

/*
 * ReplayKit recording helpers with no effect: the availability and recording checks always return
 * false, and the start, stop, discard and preview calls have empty bodies.
 */
using UnityEngine;

namespace Belsavel.ReplayKit
{
	public class ReplayKitUtils
	{
        public ReplayKitUtils ()
		{
        }

        public static bool IsReplayKitAvailable(int levelId)
        {
            return false;
        }

        public static bool IsCurrentlyRecording()
        {
            return false;
        }

        public static void StartRecording(bool enableMic)
        {
        }

        public static void StopRecording()
        {
        }

        public static void DiscardRecording()
        {
        }

        public static void StopAndDiscardRecording()
        {
        }

        public static void ShowReplayPreview()
        {
        }
    }
}

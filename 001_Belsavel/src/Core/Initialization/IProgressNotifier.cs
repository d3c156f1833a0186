/*
 * Contract for anything that reports load progress as a float, with extensions for a completion
 * test and a whole-number percent string.
 */
using System;


namespace Belsavel.Core.Initialization
{
   public interface IProgressNotifier {
      event Action<IProgressNotifier> ProgressUpdatedEvent;
      event Action<IProgressNotifier> ProgressCompleteEvent;
      float Progress {get;}
   }
   
   public static class IProgressNotifierExtensions
   {
      public static bool IsProgressComplete(this IProgressNotifier progressNotifier) {
         // Mathf.Epsilon is far below float precision at 1, so this threshold behaves as Progress
         // >= 1.
         return progressNotifier.Progress >= 1 - UnityEngine.Mathf.Epsilon;
      }

      public static string GetProgressPercentString(this IProgressNotifier progressNotifier, float forceStartingPercent = 0) {
         return (forceStartingPercent + ( progressNotifier.Progress * ( 100 - forceStartingPercent ) )).ToString("n0");
      }
   }
}

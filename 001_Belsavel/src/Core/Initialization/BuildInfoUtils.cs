/*
 * Supplies the current build metadata as an IBuildInfo. It loads the BuildInfo asset from the
 * EditorGenerated folder under Resources and falls back to a NullBuildInfo that reports zero and
 * empty strings.
 */
using UnityEngine;


namespace Belsavel.Core.Initialization
{
   public static class BuildInfoUtils {
      private static string kResourcesFolderPath = "Assets/Resources";
      private static string kGeneratedFolder = "EditorGenerated";
      
      private static string kBuildInfo = "BuildInfo";
      private static string kAssetExtension = ".asset";
      
      private static IBuildInfo _currentBuildInfo;
      public static IBuildInfo CurrentBuildInfo {
         get
         {
            if (_currentBuildInfo == null)
            {
               // The "as" cast yields null both when the asset is missing and when it is not a
               // BuildInfo, and either case drops to the fallback below.
               _currentBuildInfo = Resources.Load(kGeneratedFolder + "/" + kBuildInfo) as BuildInfo;
            }
            
            if (_currentBuildInfo == null)
            {
               // The fallback is cached as well, so once it is chosen, later reads in this run
               // never retry the load.
               _currentBuildInfo = new NullBuildInfo();
            }
            
            return _currentBuildInfo;
         }
      }

      public static void GenerateBuildInfo()
      {
      }
   }
   
   public class NullBuildInfo : IBuildInfo {

      public int BuildNumber {
         get
         {
            return 0;
         }
      }

      public string BuildTime {
         get
         {
            // Formats default(DateTime), the minimum DateTime, in the same pattern that
            // BuildInfo.RecordBuild uses.
            return default(System.DateTime).ToString("MM/dd,HH:mm");
         }
      }

      public string GitPath {
         get
         {
            return string.Empty;
         }
      }

      public string SharedBranchName {
         get
         {
           return string.Empty; 
         }
      }

      public string GameBranchName {
         get
         {
            return string.Empty;
         }
      }

      public string SharedCommitHash {
         get
         {
            return string.Empty;
         }
      }

      public string GameCommitHash {
         get
         {
            return string.Empty;
         }
      }
   }
}

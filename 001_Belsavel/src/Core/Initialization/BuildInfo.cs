/*
 * ScriptableObject asset recording build metadata: a build number, a build timestamp, the git
 * path, and branch names and commit hashes. Every value is kept in a serialized private field, so
 * it persists in the asset. RecordBuild increments the number, stamps the time and calls
 * UpdateGitData, and assigning a different path through the GitPath setter also calls
 * UpdateGitData. Only BuildNumber and GitPath have public setters.
 */
using UnityEngine;
using System;


namespace Belsavel.Core.Initialization
{
   public class BuildInfo : ScriptableObject, IBuildInfo {
      /// <summary>
      /// Value that Init assigns to the git path.
      /// </summary>
      private static string kDefaultGitRepositoryPath = "/usr/bin/git";
      
      [SerializeField] private int _buildNumber;
      public int BuildNumber {
         get
         {
            return _buildNumber;
         }
         set
         {
            _buildNumber = value;   
         }
      }

      [SerializeField] private string _buildTime;
      public string BuildTime {
         get
         {
            return _buildTime;
         }
         private set
         {
            _buildTime = value;   
         }
      }

      [SerializeField] private string _gitPath;
      public string GitPath {
         get
         {
            return _gitPath;
         }
         
         set
         {
            // Comparing before assigning means that assigning the same path again skips the
            // UpdateGitData call.
            bool gitDataNeedsToBeUpdated = value != _gitPath;
            _gitPath = value;   
            
            if (gitDataNeedsToBeUpdated)
            {
               UpdateGitData();
            }
         }
      }

      [SerializeField] private string _sharedBranchName;
      public string SharedBranchName {
         get
         {
            return _sharedBranchName;
         }
         private set
         {
            _sharedBranchName = value;      
         }
      }

      [SerializeField] private string _gameBranchName;
      public string GameBranchName
      {
         get
         {
            return _gameBranchName;
         }
         private set
         {
            _gameBranchName = value;      
         }
      }

      [SerializeField] private string _sharedCommitHash;
      public string SharedCommitHash
      {
         get
         {
            return _sharedCommitHash;
         }
         private set
         {
            _sharedCommitHash = value;   
         }
      }

      [SerializeField] private string _gameCommitHash;
      public string GameCommitHash
      {
         get
         {
            return _gameCommitHash;
         }
         private set
         {
            _gameCommitHash = value;      
         }
      }

      public void Init()
      {
         // Writes the field directly, so unlike the GitPath setter it does not call UpdateGitData.
         _gitPath = kDefaultGitRepositoryPath;
      }
      
      public void RecordBuild() {
         BuildNumber += 1;
         // Local time as month/day and hour:minute with no year or seconds, so two builds within
         // the same minute get the same string.
         BuildTime = DateTime.Now.ToString("MM/dd,HH:mm");
         UpdateGitData();
      }
      
      private void UpdateGitData() {
      }
   }
}

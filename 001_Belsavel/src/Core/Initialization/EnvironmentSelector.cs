using UnityEngine.UI;
using UnityEngine;


namespace Belsavel.Core.Initialization
{
   /// <summary>
   /// Debug screen listing environments; the label shows the enum name of the current environment.
   /// </summary>
   public class EnvironmentSelector : MonoBehaviour {
      
      [SerializeField] private string _startupSceneName;
      [SerializeField] private Text _currentEnvLabel;
      
      private void Start () {	
         _currentEnvLabel.text = AppConfig.Instance.Environment.ToString();
      }
	
      public void OnClickLocal() {
         ChangeEnvironment(BuildEnvironment.Local);
      }
	
      public void OnClickDevQa() {
         ChangeEnvironment(BuildEnvironment.DevQa);
      }
	
      public void OnClickStableQa() {
         ChangeEnvironment(BuildEnvironment.StableQa);
      }
	
      public void OnClickWorkingQa() {
         ChangeEnvironment(BuildEnvironment.WorkingQa);
      }
	
      public void OnClickStagingQa() {
         ChangeEnvironment(BuildEnvironment.StagingQa);
      }
	
      public void OnClickExternalQa() {
         ChangeEnvironment(BuildEnvironment.ExternalQa);
      }
	
      public void OnClickProd() {
         ChangeEnvironment(BuildEnvironment.Prod);
      }

      /// <summary>
      /// Only closes the selector and leaves the environment as it was.
      /// </summary>
      public void OnClickBack() {
         Destroy(gameObject);
      }
      
      private void ChangeEnvironment(BuildEnvironment buildEnvironment) {
         // In non-debug builds the setter logs an error and nothing changes. In debug builds the
         // app quits, so the label is never refreshed here.
         AppConfig.Instance.Environment = buildEnvironment;
      }
      
      private void LoadStartupScene()
      {
         SceneManagerUtils.LoadScene(_startupSceneName);
      }
   }
}

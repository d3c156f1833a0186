/*
 * UI panel for switching the build environment. Start shows the current environment's enum name in
 * a label, and each button handler passes one BuildEnvironment to AppConfig's Environment setter.
 * The back button destroys the panel.
 */
using UnityEngine.UI;
using UnityEngine;


namespace Belsavel.Core.Initialization
{
   public class EnvironmentSelector : MonoBehaviour {
      
      [SerializeField] private string _startupSceneName;
      [SerializeField] private Text _currentEnvLabel;
      
      private void Start () {	
         _currentEnvLabel.text = AppConfig.Instance.Environment.ToString();
      }
	
      public void OnClickLocal() {
         ChangeEnvironment(BuildEnvironment.Localhost);
      }
	
      public void OnClickDevQa() {
         ChangeEnvironment(BuildEnvironment.Development);
      }
	
      public void OnClickStableQa() {
         // The stable QA button selects AwsDevelopment, the same pairing BuildEnvironmentUtils
         // labels STABLE_QA; likewise working QA maps to AutomatedTest and external QA to
         // QualityAssurance.
         ChangeEnvironment(BuildEnvironment.AwsDevelopment);
      }
	
      public void OnClickWorkingQa() {
         ChangeEnvironment(BuildEnvironment.AutomatedTest);
      }
	
      public void OnClickStagingQa() {
         ChangeEnvironment(BuildEnvironment.Staging);
      }
	
      public void OnClickExternalQa() {
         ChangeEnvironment(BuildEnvironment.QualityAssurance);
      }
	
      public void OnClickProd() {
         ChangeEnvironment(BuildEnvironment.Production);
      }

      public void OnClickBack() {
         Destroy(gameObject);
      }
      
      private void ChangeEnvironment(BuildEnvironment buildEnvironment) {
         // On debug builds this setter saves the config, clears caches and quits the app; on other
         // builds it only logs an error.
         AppConfig.Instance.Environment = buildEnvironment;
      }
      
      private void LoadStartupScene()
      {
         SceneManagerUtils.LoadScene(_startupSceneName);
      }
   }
}

/*
 * Maps the current AppConfig environment to an upper-case label. Reading Environment may trigger
 * AppConfig's lazy load of its settings, and any value without a case gets "Unknown".
 */
using Belsavel.Core.Initialization;


namespace Belsavel.Core.Initialization
{
  public static class BuildEnvironmentUtils {
    public static string GetCurrentEnvironmentString() {
      switch (AppConfig.Instance.Environment) {
        case BuildEnvironment.Localhost:
          return "LOCAL";
        case BuildEnvironment.Development:
          return "DEV_QA";
        case BuildEnvironment.AwsDevelopment:
          return "STABLE_QA";
        case BuildEnvironment.AutomatedTest:
          return "WORKING_QA";
        case BuildEnvironment.Staging:
          return "STAGING_QA";
        case BuildEnvironment.QualityAssurance:
          return "EXTERNAL_QA";
        case BuildEnvironment.Production:
          return "PROD";
      }
      
      return "Unknown";
    }
  }
}

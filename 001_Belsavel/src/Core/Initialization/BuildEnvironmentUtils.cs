using Belsavel.Core.Initialization;


namespace Belsavel.Core.Initialization
{
  public static class BuildEnvironmentUtils {
    public static string GetCurrentEnvironmentString() {
      // Gives the upper-case label for the active environment. Values not listed give "Unknown",
      // whereas Domain maps them to production.
      switch (AppConfig.Instance.Environment) {
        case BuildEnvironment.Local:
          return "LOCAL";
        case BuildEnvironment.DevQa:
          return "DEV_QA";
        case BuildEnvironment.StableQa:
          return "STABLE_QA";
        case BuildEnvironment.WorkingQa:
          return "WORKING_QA";
        case BuildEnvironment.StagingQa:
          return "STAGING_QA";
        case BuildEnvironment.ExternalQa:
          return "EXTERNAL_QA";
        case BuildEnvironment.Prod:
          return "PROD";
      }
      
      return "Unknown";
    }
  }
}

namespace Belsavel
{
  namespace Core.Initialization
  {
    /// <summary>
    /// Numbered as AppConfigFieldsMessage.environment goes on the wire (Localhost 0 to Production
    /// 6). The upper-case names are the ones GarnoLor writes the enum alone under.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"BuildEnvironment")]
    public enum BuildEnvironment
    {
      Localhost = 0,
      AwsDevelopment = 1,
      Development = 2,
      Staging = 3,
      QualityAssurance = 4,
      AutomatedTest = 5,
      Production = 6,

      INVALID = -1,
      LOCALHOST = Localhost,
      DEV_SANDBOX = AwsDevelopment,
      DEV_FULL = Development,
      STAGING = Staging,
      PROD_PARTIAL = AutomatedTest,
      PROD_FULL = Production
    }

  }
}

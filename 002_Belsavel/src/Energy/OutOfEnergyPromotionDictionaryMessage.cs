using Belsavel.Core.Protobuf;

namespace Belsavel.Energy
{
    public partial class OutOfEnergyPromotionDictionaryMessage : ProtobufDictionary<string, Belsavel.Energy.OutOfEnergyPromotionMessage>
    {
    }
}

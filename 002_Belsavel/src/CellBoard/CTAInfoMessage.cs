using Belsavel.Core.Protobuf;

namespace Belsavel.CellBoard
{
    public partial class CTAInfoMessage : ProtobufDictionary<string, string>
    {
    }
}

using Belsavel.Core.Protobuf;

namespace Belsavel.BundlePacks
{
    public partial class BundlePacksDictionaryMessage : ProtobufDictionary<int, Belsavel.BundlePacks.BundlePackMessage>
    {
    }
}

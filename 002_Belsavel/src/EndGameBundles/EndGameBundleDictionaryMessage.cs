using Belsavel.Core.Protobuf;

namespace Belsavel.EndGameBundles
{
    public partial class EndGameBundleDictionaryMessage : ProtobufDictionary<int, Belsavel.EndGameBundles.EndGameBundleInfoMessage>
    {
    }
}

using Belsavel.Core.Protobuf;

namespace Belsavel.Tutorials
{
    public partial class TutorialListMessage : ProtobufList<Belsavel.Tutorials.TutorialMessage>
    {
    }
}

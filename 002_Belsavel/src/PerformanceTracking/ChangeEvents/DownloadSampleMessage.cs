/*
 * Records one download sample: a byte total, plus the names of files that succeeded and failed as
 * repeated string fields.
 */
namespace Belsavel
{
  namespace PerformanceTracking.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DownloadSampleMessage")]
    public partial class DownloadSampleMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Held in an int, so the field cannot hold more than 2,147,483,647 bytes.
      /// </summary>
      private int _bytesDownloaded = default(int);
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"bytesDownloaded", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int bytesDownloaded
      {
        get { return _bytesDownloaded; }
        set { _bytesDownloaded = value; }
      }

      /// <summary>
      /// Starts as an empty list rather than null, so callers can Add without a check. Each name is
      /// written with its own tag, and an empty list writes nothing.
      /// </summary>
      private global::System.Collections.Generic.List<string> _filesDownloaded = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(2, Name=@"filesDownloaded", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> filesDownloaded
      {
        get { return _filesDownloaded; }
        set { _filesDownloaded = value; }
      }

      /// <summary>
      /// Same layout as filesDownloaded, at tag 3; nothing here stops a name from appearing in both
      /// lists.
      /// </summary>
      private global::System.Collections.Generic.List<string> _failedDownloads = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(3, Name=@"failedDownloads", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> failedDownloads
      {
        get { return _failedDownloads; }
        set { _failedDownloads = value; }
      }

    }

  }
}

/*
 * Describes one timed load as required protobuf-net fields: an identifier, a load time, whether it
 * timed out, whether it ran on first launch, and a subcategory.
 */
namespace Belsavel
{
  namespace PerformanceTracking.ChangeEvents
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"LoadTimeEventMessage")]
    public partial class LoadTimeEventMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Empty constructor for the serializer, which creates the instance and then sets each
      /// property from the stream.
      /// </summary>
      public LoadTimeEventMessage()
      {
      }

      /// <summary>
      /// Fills all five fields at once; passing null for a string replaces the empty-string default
      /// with null.
      /// </summary>
      public LoadTimeEventMessage(string identifier, long loadTimeMS, bool timedOut, bool isFirstLaunch, string subcategory)
      {
        this.identifier = identifier;
        this.loadTimeMS = loadTimeMS;
        this.timedOut = timedOut;
        this.isFirstLaunch = isFirstLaunch;
        this.subcategory = subcategory;
      }

      /// <summary>
      /// Starts as an empty string, so a message built with the parameterless constructor still has
      /// a value to write for this required field.
      /// </summary>
      private string _identifier = "";
      [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"identifier", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string identifier
      {
        get { return _identifier; }
        set { _identifier = value; }
      }

      private long _loadTimeMS = default(long);
      [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"loadTimeMS", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long loadTimeMS
      {
        get { return _loadTimeMS; }
        set { _loadTimeMS = value; }
      }

      /// <summary>
      /// Booleans go on the wire as a one-byte varint, 0 or 1, and because they are required they
      /// are written even when false.
      /// </summary>
      private bool _timedOut = default(bool);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"timedOut", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool timedOut
      {
        get { return _timedOut; }
        set { _timedOut = value; }
      }

      private bool _isFirstLaunch = default(bool);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"isFirstLaunch", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isFirstLaunch
      {
        get { return _isFirstLaunch; }
        set { _isFirstLaunch = value; }
      }

      private string _subcategory = "";
      [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"subcategory", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string subcategory
      {
        get { return _subcategory; }
        set { _subcategory = value; }
      }

    }

  }
}

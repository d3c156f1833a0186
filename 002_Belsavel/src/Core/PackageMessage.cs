/*
 * Describes a named package as protobuf fields 1 to 4: a list of bundle names, a priority and a
 * minimum level.
 */
namespace Belsavel
{
  namespace Core
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"PackageMessage")]
    public partial class PackageMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// The list is created up front, so a new instance holds an empty, non-null list, and
      /// repeated field 1 values are added to it as they are read. Assigning null through the
      /// setter removes that guarantee.
      /// </summary>
      private global::System.Collections.Generic.List<string> _bundles = new global::System.Collections.Generic.List<string>();
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"bundles", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public global::System.Collections.Generic.List<string> bundles
      {
        get { return _bundles; }
        set { _bundles = value; }
      }

      private string _name = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public string name
      {
        get { return _name; }
        set { _name = value; }
      }

      /// <summary>
      /// Priority and minLevel are required ints, so both are written even when 0.
      /// </summary>
      private int _priority = default(int);
      [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"priority", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int priority
      {
        get { return _priority; }
        set { _priority = value; }
      }

      private int _minLevel = default(int);
      [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"minLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int minLevel
      {
        get { return _minLevel; }
        set { _minLevel = value; }
      }

    }

  }
}

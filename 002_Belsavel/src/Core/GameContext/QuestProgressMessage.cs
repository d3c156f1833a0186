/*
 * Stores one quest's progress for a player as a protobuf-net message and answers per-task lookups
 * over it. Tasks are kept as parallel arrays: taskIds lists the task indexes in play, and position
 * i of taskProgress (or of the older taskProgressDeprecated) holds the progress of taskIds[i].
 * customTargetTaskIds and customTargetTaskValues are paired the same way. GetProgressForTaskIndex
 * and GetCustomTargetForTaskIndex search the id array, read the matching slot and return 0 when
 * nothing matches. SetProgressForTaskIndex appends a missing id and grows taskProgress so the two
 * arrays stay aligned.
 */
namespace Belsavel
{
  namespace Core.GameContext
  {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"QuestProgressMessage")]
    public partial class QuestProgressMessage : global::Belsavel.Core.Protobuf.ProtobufMessage
    {
      /// <summary>
      /// Null until a task is first recorded; the lookups below treat null as an empty list.
      /// </summary>
      private int[] _taskIds = null;
      [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"taskIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] taskIds
      {
        get { return _taskIds; }
        set { _taskIds = value; }
      }

      /// <summary>
      /// Floats at tag 2, written as fixed four-byte items. They are only read as a fallback and
      /// never written by SetProgressForTaskIndex.
      /// </summary>
      private float[] _taskProgressDeprecated = null;
      [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"taskProgressDeprecated", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public float[] taskProgressDeprecated
      {
        get { return _taskProgressDeprecated; }
        set { _taskProgressDeprecated = value; }
      }

      /// <summary>
      /// Starts as an empty list rather than null, unlike the arrays here, so callers can add to it
      /// without a null check.
      /// </summary>
      private global::System.Collections.Generic.List<int> _skippedTaskIds = new global::System.Collections.Generic.List<int>();
      [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"skippedTaskIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public global::System.Collections.Generic.List<int> skippedTaskIds
      {
        get { return _skippedTaskIds; }
        set { _skippedTaskIds = value; }
      }

      private int[] _customTargetTaskIds = null;
      [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"customTargetTaskIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] customTargetTaskIds
      {
        get { return _customTargetTaskIds; }
        set { _customTargetTaskIds = value; }
      }

      private int[] _customTargetTaskValues = null;
      [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"customTargetTaskValues", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public int[] customTargetTaskValues
      {
        get { return _customTargetTaskValues; }
        set { _customTargetTaskValues = value; }
      }

      /// <summary>
      /// Required members (tags 6, 7 and 8) are written on every serialization, even when 0 or
      /// false.
      /// </summary>
      private long _startTime = default(long);
      [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name=@"startTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
      public long startTime
      {
        get { return _startTime; }
        set { _startTime = value; }
      }

      private bool _isComplete = default(bool);
      [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name=@"isComplete", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isComplete
      {
        get { return _isComplete; }
        set { _isComplete = value; }
      }

      private bool _isExpired = default(bool);
      [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name=@"isExpired", DataFormat = global::ProtoBuf.DataFormat.Default)]
      public bool isExpired
      {
        get { return _isExpired; }
        set { _isExpired = value; }
      }

      /// <summary>
      /// Doubles at tag 9, written as fixed eight-byte items; keeping tag 2 for the float array
      /// leaves older bytes readable.
      /// </summary>
      private double[] _taskProgress = null;
      [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"taskProgress", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
      public double[] taskProgress
      {
        get { return _taskProgress; }
        set { _taskProgress = value; }
      }

      /// <summary>
      /// The progress of the task at that index: taskProgress, or the float it replaced when an older
      /// record has only that; 0 for a task not started.
      /// </summary>
      public double GetProgressForTaskIndex(int taskIndex)
      {
        // IndexOf compares against the stored ids, so taskIndex is a value in taskIds, not a
        // position. With taskIds {3, 5} and taskProgress {0.5, 1.0}, task 5 gives 1.0 and task 4
        // gives 0.
        int i = _taskIds == null ? -1 : global::System.Array.IndexOf(_taskIds, taskIndex);
        if (i < 0)
        {
          return 0;
        }
        // The length checks cover records whose progress array is shorter than taskIds; such a
        // record falls back or returns 0 instead of throwing.
        if (_taskProgress != null && i < _taskProgress.Length)
        {
          return _taskProgress[i];
        }
        if (_taskProgressDeprecated != null && i < _taskProgressDeprecated.Length)
        {
          return _taskProgressDeprecated[i];
        }
        return 0;
      }

      public void SetProgressForTaskIndex(int taskIndex, double progress)
      {
        int i = _taskIds == null ? -1 : global::System.Array.IndexOf(_taskIds, taskIndex);
        if (i < 0)
        {
          // New ids are appended at the end. From null this gives {taskIndex}; from {3, 5} it
          // gives {3, 5, taskIndex}, with i = 2.
          i = _taskIds == null ? 0 : _taskIds.Length;
          global::System.Array.Resize(ref _taskIds, i + 1);
          _taskIds[i] = taskIndex;
        }
        // Array.Resize keeps existing values, fills new slots with 0 and creates the array when it
        // is null, so every id has a slot before the write below.
        if (_taskProgress == null || _taskProgress.Length < _taskIds.Length)
        {
          global::System.Array.Resize(ref _taskProgress, _taskIds.Length);
        }
        _taskProgress[i] = progress;
      }

      /// <summary>
      /// The target set for this player on the task at that index; 0 when none is.
      /// </summary>
      public double GetCustomTargetForTaskIndex(int taskIndex)
      {
        int i = _customTargetTaskIds == null ? -1 : global::System.Array.IndexOf(_customTargetTaskIds, taskIndex);
        // A missing id, or a position past the end of customTargetTaskValues, reads as 0; a found
        // int is widened to double.
        if (i < 0 || _customTargetTaskValues == null || i >= _customTargetTaskValues.Length)
        {
          return 0;
        }
        return _customTargetTaskValues[i];
      }

    }

  }
}

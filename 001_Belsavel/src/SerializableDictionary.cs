using System;
using System.Collections.Generic;

/// <summary>
/// A dictionary that concrete non-generic subclasses let the serializer store.
/// </summary>
[Serializable]
public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>
{
}

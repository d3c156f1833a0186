/*
 * String-keyed manager dictionary, closed and marked Serializable so the registry can hold it as a
 * field.
 */
using System;
using UnityEngine;

namespace Belsavel.Core
{
    [Serializable]
    public class MeshBakerManagerDict : SerializableDictionary<string, MeshBakerManager> {}

}

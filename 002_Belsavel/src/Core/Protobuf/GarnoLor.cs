/*
 * Declares a protobuf-net TypeModel subclass holding a static map from types to integers.
 */
using System;
using System.Collections.Generic;
using ProtoBuf.Meta;

namespace Belsavel.Core.Protobuf
{
    public sealed partial class GarnoLor : TypeModel
    {
        /// <summary>
        /// Static, so every instance shares one map.
        /// </summary>
        private static readonly Dictionary<Type, int> knownTypes;

        public GarnoLor()
        {
        }
    }
}

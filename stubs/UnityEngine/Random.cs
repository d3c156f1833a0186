// Stands in for the Unity engine: random numbers and layers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Random
    {
        static int _seed = Environment.TickCount;
        static System.Random _random = new System.Random(_seed);

        public static int seed
        {
            get { return _seed; }
            set { _seed = value; _random = new System.Random(value); }
        }

        public static float value { get { return (float)_random.NextDouble(); } }

        // max excluded.
        public static int Range(int min, int max) { return max <= min ? min : _random.Next(min, max); }

        // max included.
        public static float Range(float min, float max) { return min + (float)_random.NextDouble() * (max - min); }
    }

    // A set of layers (bit i for layer i). The names come from the layer table (EngineLayers).
    public struct LayerMask
    {
        public int value { get; set; }

        public static implicit operator int(LayerMask mask) { return mask.value; }
        public static implicit operator LayerMask(int intVal) { return new LayerMask { value = intVal }; }

        public static int NameToLayer(string layerName)
        {
            return Array.IndexOf(EngineLayers.Names, layerName);
        }

        public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? EngineLayers.Names[layer] ?? "" : ""; }

        public static int GetMask(params string[] layerNames)
        {
            return layerNames.Select(NameToLayer).Where(l => l >= 0).Aggregate(0, (mask, l) => mask | 1 << l);
        }
    }

    // The project's layer table, for the host to fill: EngineLayers.Define(int layer, string name).
    // Layers 0-7 hold the engine's own.
    public static class EngineLayers
    {
        internal static readonly string[] Names = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null,
            null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null, null };

        public static void Define(int layer, string name) { Names[layer] = name; }
    }
}

using System;
using System.Text;
using UnityEngine;
using Belsavel.Core.Protobuf;

/// <summary>
/// PlayerPrefs for the types it lacks. Bools are stored as ints 1 and 0, longs as their decimal
/// text, number arrays as Base64 of their little-endian bytes, string arrays as Base64 of each
/// string's UTF-8 bytes joined by '|', and protobuf messages as Base64 of their serialized bytes.
/// </summary>
public static class PlayerPrefsX
{
    private const char kStringArraySeparator = '|';

    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static int GetInt(string key)
    {
        return PlayerPrefs.GetInt(key, 0);
    }

    public static void SetInt(string key, int value)
    {
        PlayerPrefs.SetInt(key, value);
    }

    /// <summary>
    /// The default is returned for a missing key and for text that is not a number.
    /// </summary>
    public static long GetLong(string key, long defaultValue = 0L)
    {
        long value;
        if (long.TryParse(PlayerPrefs.GetString(key, string.Empty), out value))
        {
            return value;
        }
        return defaultValue;
    }

    public static void SetLong(string key, long value)
    {
        PlayerPrefs.SetString(key, value.ToString());
    }

    /// <summary>
    /// A missing key gives an empty array.
    /// </summary>
    public static int[] GetIntArray(string key)
    {
        byte[] bytes = GetBytes(key);
        int[] values = new int[bytes.Length / sizeof(int)];
        Buffer.BlockCopy(bytes, 0, values, 0, values.Length * sizeof(int));
        return values;
    }

    public static void SetIntArray(string key, int[] values)
    {
        byte[] bytes = new byte[values.Length * sizeof(int)];
        Buffer.BlockCopy(values, 0, bytes, 0, bytes.Length);
        PlayerPrefs.SetString(key, Convert.ToBase64String(bytes));
    }

    /// <summary>
    /// A missing key gives an empty array.
    /// </summary>
    public static long[] GetLongArray(string key)
    {
        byte[] bytes = GetBytes(key);
        long[] values = new long[bytes.Length / sizeof(long)];
        Buffer.BlockCopy(bytes, 0, values, 0, values.Length * sizeof(long));
        return values;
    }

    public static void SetLongArray(string key, long[] values)
    {
        byte[] bytes = new byte[values.Length * sizeof(long)];
        Buffer.BlockCopy(values, 0, bytes, 0, bytes.Length);
        PlayerPrefs.SetString(key, Convert.ToBase64String(bytes));
    }

    /// <summary>
    /// A missing key gives an empty array; a null entry comes back as an empty string.
    /// </summary>
    public static string[] GetStringArray(string key)
    {
        string stored = PlayerPrefs.GetString(key, string.Empty);
        if (string.IsNullOrEmpty(stored))
        {
            return new string[0];
        }
        string[] encoded = stored.Substring(1).Split(kStringArraySeparator);
        string[] values = new string[encoded.Length];
        for (int i = 0; i < encoded.Length; i++)
        {
            values[i] = Encoding.UTF8.GetString(Convert.FromBase64String(encoded[i]));
        }
        return values;
    }

    /// <summary>
    /// Every entry, the first included, is written after a separator, so an array holding one
    /// empty string stays apart from an empty array.
    /// </summary>
    public static void SetStringArray(string key, string[] values)
    {
        var stored = new StringBuilder();
        foreach (string value in values)
        {
            stored.Append(kStringArraySeparator);
            stored.Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(value ?? string.Empty)));
        }
        PlayerPrefs.SetString(key, stored.ToString());
    }

    /// <summary>
    /// Null when the key is missing or its bytes do not read as a T.
    /// </summary>
    public static T GetProtobufMessage<T>(string key) where T : ProtobufMessage
    {
        string stored = PlayerPrefs.GetString(key, string.Empty);
        if (string.IsNullOrEmpty(stored))
        {
            return null;
        }
        return ProtobufMessage.Deserialize<T>(Convert.FromBase64String(stored));
    }

    /// <summary>
    /// Written at once, so the message is there on the next launch even if the app is killed.
    /// </summary>
    public static void SetProtobufMessage(string key, ProtobufMessage message)
    {
        PlayerPrefs.SetString(key, Convert.ToBase64String(message.Serialize()));
        PlayerPrefs.Save();
    }

    private static byte[] GetBytes(string key)
    {
        string stored = PlayerPrefs.GetString(key, string.Empty);
        return string.IsNullOrEmpty(stored) ? new byte[0] : Convert.FromBase64String(stored);
    }
}

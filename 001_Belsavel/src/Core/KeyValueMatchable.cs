namespace Belsavel.Core
{
    /// <summary>
    /// One named value that a key-value matcher compares against its criterion.
    /// </summary>
    public class KeyValueMatchable
    {
        public KeyValueMatchable(string key, object value)
        {
            Key = key;
            Value = value;
        }

        public string Key { get; private set; }
        public object Value { get; private set; }
    }
}

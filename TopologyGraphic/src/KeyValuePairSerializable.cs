namespace TopologyGraphic
{
    /// <summary>
    /// A key and its value as XmlSerializer writes and reads them (KeyValuePair has no setters).
    /// </summary>
    public class KeyValuePairSerializable<TKey, TValue>
    {
        public KeyValuePairSerializable() { }

        public KeyValuePairSerializable(TKey key, TValue value)
        {
            Key = key;
            Value = value;
        }

        public TKey Key { get; set; }

        public TValue Value { get; set; }
    }
}

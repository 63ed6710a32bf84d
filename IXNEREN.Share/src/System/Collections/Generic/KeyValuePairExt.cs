namespace System.Collections.Generic
{
    /// <summary>
    /// Lets .NET Framework code deconstruct dictionary entries: foreach (var (key, value) in dict).
    /// </summary>
    public static class KeyValuePairExt
    {
        public static void Deconstruct<TKey, TValue>(this KeyValuePair<TKey, TValue> pair, out TKey key, out TValue value)
        {
            key = pair.Key;
            value = pair.Value;
        }
    }
}

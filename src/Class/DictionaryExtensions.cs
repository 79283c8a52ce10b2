namespace selsanex.NavObjectEditor.Class
{
    using System.Collections.Generic;

    /// <summary>
    /// Dictionary lookups that .NET Framework 4.8 lacks.
    /// </summary>
    public static class DictionaryExtensions
    {
        /// <summary>
        /// The value of the key, or the default of the value type when the key is missing.
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            TValue value;
            return dictionary.TryGetValue(key, out value) ? value : default(TValue);
        }
    }
}

/*
 * Looks up a key and returns its value, or the type's default value, null or zero, when the key is
 * absent.
 */
using System.Collections.Generic;

namespace Oblatix.ManicTime.Shared.Helpers
{
    public static class DictionaryExtensions
    {
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TKey key)
        {
            return dictionary.TryGetValue(key, out var value) ? value : default(TValue);
        }
    }
}

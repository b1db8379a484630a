/*
 * Keeps one lookup from second values to first values. Add inserts entries keyed by the second
 * value, and GetFirst reads them back.
 */
using System.Collections.Generic;

namespace Oblatix.ManicTime.Shared
{
    public class BiDictionary<TFirst, TSecond>
    {
        private readonly Dictionary<TSecond, TFirst> firstsBySecond = new Dictionary<TSecond, TFirst>();

        public void Add(TFirst first, TSecond second)
        {
            // Throws ArgumentException when the same second value is added twice.
            firstsBySecond.Add(second, first);
        }

        public TFirst GetFirst(TSecond second)
        {
            // Throws KeyNotFoundException for an unknown second value.
            return firstsBySecond[second];
        }
    }
}

using System.Collections.Generic;

namespace Oblatix.ManicTime.Shared
{
    public class BiDictionary<TFirst, TSecond>
    {
        private readonly Dictionary<TFirst, TSecond> secondsByFirst = new Dictionary<TFirst, TSecond>();
        private readonly Dictionary<TSecond, TFirst> firstsBySecond = new Dictionary<TSecond, TFirst>();

        public void Add(TFirst first, TSecond second)
        {
            secondsByFirst.Add(first, second);
            firstsBySecond.Add(second, first);
        }

        public TFirst GetFirst(TSecond second)
        {
            return firstsBySecond[second];
        }
    }
}

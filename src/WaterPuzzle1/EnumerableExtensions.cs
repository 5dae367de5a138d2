using System;
using System.Collections.Generic;
using System.Linq;
using Random = UnityEngine.Random;

namespace WaterPuzzle1
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// A random element that matches, or default when none does.
        /// </summary>
        public static T FindRandom<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            List<T> matches = source.Where(predicate).ToList();
            return matches.Count == 0 ? default : matches[Random.Range(0, matches.Count)];
        }
    }
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace WelviVio.Revit
{
    /// <summary>
    /// Sequence tests.
    /// </summary>
    public static class EnumerableExtension
    {
        /// <summary>
        /// Some item matches the predicate.
        /// </summary>
        public static bool Contains<T>(this IEnumerable<T> source, Func<T, bool> predicate)
        {
            return source.Any(predicate);
        }
    }
}

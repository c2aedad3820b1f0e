/*
 * Adds an order-sensitive equality check for two lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Spot.Common.ExtensionMethods
{
    public static class IListExtension
    {
        public static bool EqualsAll<T>(this IList<T> a, IList<T> b)
        {
            // Two null lists count as equal and a single null counts as unequal. The count check
            // returns early before SequenceEqual compares elements in order with the default
            // comparer.
            if (a == null || b == null)
            {
                return a == null && b == null;
            }

            if (a.Count != b.Count)
            {
                return false;
            }

            return a.SequenceEqual(b);
        }
    }
}

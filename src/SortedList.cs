/*
 * Adds list extensions that lock on the list itself, so sorted inserts and indexed removals
 * exclude each other.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class SortedList
{
    public static T LockedTake<T>(this List<T> list, int idx)
    {
        if (idx >= list.Count)
        {
            throw new ArgumentOutOfRangeException();
        }
        lock (list)
        {
            T result = list[idx];
            list.RemoveAt(idx);
            return result;
        }
    }

    public static void LockedAdd<T>(this List<T> list, T value, IComparer<T> comparer)
    {
        lock (list)
        {
            int index = list.BinarySearch(value, comparer);
            // BinarySearch returns the complement of the insertion point when no match is found.
            // For example, inserting priority 1 into [0,2] gives -2, and ~(-2) is 1.
            list.Insert(index >= 0 ? index : ~index, value);
        }
    }
}

/*
 * Small sequence helpers used as extension methods: ForEach enumerates at once and runs the action
 * on each item, while AsEnumerable and Except are lazy and do nothing until their result is
 * enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;

public static class IEnumerableExtensions
{
    public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
    {
        foreach (T item in source)
            action(item);
    }

    public static bool TrueForAll<T>(this IEnumerable<T> source, Predicate<T> match)
    {
        return source.All(item => match(item));
    }

    public static bool IsEmpty<T>(this IEnumerable<T> source)
    {
        return !source.Any();
    }

    public static IEnumerable<T> Repeat<T>(T value, int count)
    {
        return Enumerable.Repeat(value, count);
    }

    /// <summary>
    /// A sequence of the one item.
    /// </summary>
    public static IEnumerable<T> AsEnumerable<T>(this T item)
    {
        yield return item;
    }

    /// <summary>
    /// The sequence without the one item.
    /// </summary>
    public static IEnumerable<T> Except<T>(this IEnumerable<T> source, T item)
    {
        // Drops every element equal to item under the default comparer, not only the first: {1, 2,
        // 1, 3} gives {2, 3}.
        return source.Where(element => !EqualityComparer<T>.Default.Equals(element, item));
    }
}

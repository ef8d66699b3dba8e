using System;

public static class ArrayHelper
{
    /// <summary>
    /// The element with the smallest key; the first one on a tie. The array must not be empty.
    /// </summary>
    public static T Min<T, TKey>(T[] array, Func<T, TKey> selector)
        where TKey : IComparable<TKey>
    {
        T min = array[0];
        TKey minKey = selector(min);
        for (int i = 1; i < array.Length; i++)
        {
            TKey key = selector(array[i]);
            if (key.CompareTo(minKey) < 0)
            {
                min = array[i];
                minKey = key;
            }
        }
        return min;
    }
}

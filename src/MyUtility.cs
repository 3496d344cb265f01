using System;
using System.Collections.Generic;
using UnityEngine;

public class MyUtility
{
    /// <summary>
    /// Milliseconds since 1970-01-01 UTC.
    /// </summary>
    public static long TimestampNow()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeMilliseconds();
    }

    /// <summary>
    /// Seconds since 1970-01-01 UTC.
    /// </summary>
    public static long currentTimeSeconds()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    public static void DestroyAllChilds(Transform parent)
    {
        for (int i = parent.childCount - 1; i >= 0; i--)
        {
            UnityEngine.Object.Destroy(parent.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Shuffles the list in place (Fisher-Yates).
    /// </summary>
    public static void Reshuffle<T>(List<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            T temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }
    }

    /// <summary>
    /// Start index of every run of constLength consecutive cells inside 0..arrayLength-1 that
    /// contains targetIndex, in ascending order. Example: (5, 10, 3) gives 3, 4, 5.
    /// </summary>
    public static List<int> GetPosStartArray(int targetIndex, int arrayLength, int constLength)
    {
        List<int> result = new List<int>();
        int first = Math.Max(0, targetIndex - constLength + 1);
        int last = Math.Min(targetIndex, arrayLength - constLength);
        for (int start = first; start <= last; start++)
        {
            result.Add(start);
        }
        return result;
    }
}

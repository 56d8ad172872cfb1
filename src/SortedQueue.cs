/*
 * A list-backed stack of references: push, peek and pop all work at the list's end. It can also be
 * searched, sorted, shuffled and enumerated, and the UI manager uses it as its panel stack. Peek
 * and Pop return null when empty instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SortedQueue<T> : IEnumerable<T> where T : class
{
    private List<T> objects = new List<T>();

    /// <summary>
    /// Enumerates from bottom to top, in push order, not pop order.
    /// </summary>
    public IEnumerator<T> GetEnumerator()
    {
        return objects.GetEnumerator();
    }
    IEnumerator IEnumerable.GetEnumerator()
    {
        return GetEnumerator();
    }

    public int Count
    {
        get
        {
            return objects.Count;
        }
    }
    public void Push(T obj)
    {
        objects.Add(obj);
    }
    public T Peek()
    {
        if (Count > 0)
            return objects[Count - 1];
        return null;
    }
    public T Pop()
    {
        if (Count > 0)
        {
            T obj = objects[Count - 1];
            objects.RemoveAt(Count - 1);
            return obj;
        }

        return null;
    }
    /// <summary>
    /// IndexOf uses default equality, so for panels this is a reference check.
    /// </summary>
    public bool IsExists(T obj)
    {
        return objects.IndexOf(obj) >= 0;
    }

    public void Sort(Comparison<T> comparer)
    {
        objects.Sort(comparer);
    }

    public void Shuffle()
    {
        for(int i = objects.Count - 1; i > 0; i--)
        {
            // Range(int, int) excludes the upper bound, so position i always swaps with a lower
            // index; with 3 items, i = 2 picks 0 or 1, then i = 1 picks 0.
            int iNew = UnityEngine.Random.Range(0, i);
            T val = objects[i];

            objects[i] = objects[iNew];
            objects[iNew] = val;
        }
    }
    public void Clear()
    {
        objects.Clear();
    }
}

// Stand-in for the NGUI plug-in's BetterList<T>: a growable list exposing its buffer and size.
using System.Collections.Generic;

public class BetterList<T>
{
    public T[] buffer;
    public int size = 0;

    public T this[int i]
    {
        get { return buffer[i]; }
        set { buffer[i] = value; }
    }

    public void Add(T item)
    {
        if (buffer == null || size == buffer.Length)
        {
            T[] newList = new T[buffer == null ? 32 : buffer.Length * 2];
            if (buffer != null && size > 0) System.Array.Copy(buffer, newList, size);
            buffer = newList;
        }
        buffer[size++] = item;
    }

    public bool Contains(T item)
    {
        return IndexOf(item) >= 0;
    }

    /// <summary>
    /// IndexOf is private here, while NGUI's BetterList exposes both IndexOf and RemoveAt as public
    /// members.
    /// </summary>
    int IndexOf(T item)
    {
        if (buffer == null) return -1;
        EqualityComparer<T> cmp = EqualityComparer<T>.Default;
        for (int i = 0; i < size; ++i)
            if (cmp.Equals(buffer[i], item)) return i;
        return -1;
    }

    public bool Remove(T item)
    {
        int i = IndexOf(item);
        if (i < 0) return false;
        RemoveAt(i);
        return true;
    }

    void RemoveAt(int index)
    {
        if (buffer == null || index < 0 || index >= size) return;
        --size;
        System.Array.Copy(buffer, index + 1, buffer, index, size - index);
        buffer[size] = default(T);
    }

    // Empties the list, keeping the buffer.
    public void Clear()
    {
        size = 0;
    }
}

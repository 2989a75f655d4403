/*
 * Holds a fixed-size array of SortArrayData items and finds one by binary search using each item's
 * Compare. QuickFind expects the slots to have been filled by Set in ascending Compare order.
 * Resize creates or drops the array, and Clear nulls it.
 */
using System.Security.Cryptography;

public abstract class SortArrayData
{
    /// <summary>
    /// Must return 0 on a match, a negative number when this item sorts before value, and a
    /// positive number when it sorts after.
    /// </summary>
    public abstract int Compare(object value);
};

public class SortArray<T> where T : SortArrayData
{
    private T[] array = null;

    public SortArray() { }

    public T QuickFind(object value)
    {
        if (null == array || array.Length < 1)
        {
            return null;
        }

        int i = 0;
        int j = array.Length - 1;
        int mid = 0;
        T element = null;
        int result = 0;

        // Example with five items: i=0 and j=4, so mid=2. If item 2 compares below value, i
        // becomes 3 and mid becomes (3+4)/2 = 3.
        mid = (i + j) / 2;
        while (i <= j)
        {
            element = array[mid];
            // A null slot on the search path ends the search with null, even if the value sits
            // elsewhere.
            if (null == element)
            {
                return null;
            }
            result = element.Compare(value);
            if (0 == result)
            {
                return element;
            }
            else if (result < 0)
            {
                i = mid + 1;
            }
            else
            {
                j = mid - 1;
            }
            mid = (i + j) / 2;
        }
        return null;
    }

    public bool Resize(int size, T defaultValue = null)
    {
        if (size < 0)
        {
            return false;
        }

        if (0 == size)
        {
            array = null;
            return true;
        }

        // Any old contents are discarded. A non-null default is stored in every slot as the same
        // reference.
        array = new T[size];

        if (null == defaultValue)
        {
            return true;
        }

        for (int i = 0; i < size; ++i)
        {
            array[i] = defaultValue;
        }

        return true;
    }

    public T Get(int index)
    {
        if (null == array)
        {
            return null;
        }
        if (index < 0 || index >= array.Length)
        {
            return null;
        }

        return array[index];
    }

    public bool Set(T value, int index)
    {
        if (null == array)
        {
            return false;
        }

        if (index < 0 || index >= array.Length)
        {
            return false;
        }

        array[index] = value;

        return true;
    }

    public void Clear()
    {
        if (null == array)
        {
            return;
        }

        for (int i = 0; i < array.Length; ++i)
        {
            array[i] = null;
        }

        array = null;
    }
};

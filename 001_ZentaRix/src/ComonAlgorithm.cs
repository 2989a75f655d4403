/*
 * Inserts integers into an ascending list in place by linear scan, and creates the list when the
 * caller passes null.
 */
using System.Collections.Generic;

/// <summary>
/// 常用算法
/// </summary>
public class ComonAlgorithm
{
    /// <summary>
    /// 快速添加一个数到一个从小到大的排序列表里
    /// </summary>
    /// <param name="list">排序列表，为空时新建</param>
    /// <param name="value">要添加的数</param>
    /// <returns>总是返回true</returns>
    public static bool AddToSortList(ref List<int> list, int value)
    {
        if(null == list)
        {
            list = new List<int>();
            list.Add(value);
            return true;
        }

        int count = list.Count;
        for (int i = 0; i < count;i++)
        {
            // The strict comparison places a duplicate after equal values, e.g. 3 into [1,3,5]
            // gives [1,3,3,5].
            if (list[i] > value)
            {
                list.Insert(i, value);
                return true;
            }
        }

        list.Add(value);
        return true;
    }

}

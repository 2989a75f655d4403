using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lays its active children out in a grid of cellWidth by cellHeight cells, in name order, filling
/// lines of maxPerLine cells (0: one line) left to right and top to bottom (or top to bottom and
/// left to right for a vertical arrangement).
/// </summary>
public class ExUIGrid : MonoBehaviour
{
    public enum Arrangement
    {
        Horizontal,
        Vertical,
    }

    public Arrangement arrangement = Arrangement.Horizontal;
    public int maxPerLine = 0;
    public float cellWidth = 200f;
    public float cellHeight = 200f;
    public bool sorted = true;
    public bool hideInactive = true;

    void Start()
    {
        Reposition();
    }

    public void Reposition()
    {
        List<Transform> list = new List<Transform>();
        for (int i = 0; i < transform.childCount; i++)
        {
            Transform child = transform.GetChild(i);
            if (child != null && (!hideInactive || child.gameObject.activeSelf))
            {
                list.Add(child);
            }
        }
        if (sorted)
        {
            list.Sort(delegate (Transform a, Transform b) { return string.CompareOrdinal(a.name, b.name); });
        }
        int x = 0;
        int y = 0;
        for (int i = 0; i < list.Count; i++)
        {
            Transform t = list[i];
            float depth = t.localPosition.z;
            t.localPosition = (arrangement == Arrangement.Horizontal)
                ? new Vector3(cellWidth * x, -cellHeight * y, depth)
                : new Vector3(cellWidth * y, -cellHeight * x, depth);
            if (++x >= maxPerLine && maxPerLine > 0)
            {
                x = 0;
                ++y;
            }
        }
    }
}

/*
 * Fills one page of up to six cells cloned from a hidden "list/template" child, each wrapped in a
 * FashionItem. Both PlushItemList overloads follow the same three-way path. They reuse existing
 * cells for the first entries, hide leftover cells when the new list is shorter, and instantiate
 * new clones when it is longer. Cells sit in two columns 230 apart, with rows stepping 150 down.
 * One overload feeds bag locations; the other feeds shop goods plus a shop id and each cell's
 * index across all pages. DataClear destroys every cell object and empties the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class FashionPage : EXUIListItemTest
{
    private GameObject m_TemplateObj;
    private GameObject m_List;
    /// <summary>
    /// Only grows during PlushItemList and is emptied only by DataClear, so hidden cells are kept
    /// and reused by later fills.
    /// </summary>
    private List<FashionItem> m_FashionItemList = new List<FashionItem>();

    public override void DataClear()
    {
        base.DataClear();
        for (int i = 0; i < this.m_FashionItemList.Count; i++)
        {
            if (this.m_FashionItemList[i] != null)
            {
                // The cell's GameObject is destroyed immediately before its wrapper is cleared, so
                // no clone stays under the page after a data reset.
                NGUITools.DestroyImmediate(this.m_FashionItemList[i].m_Obj);
                this.m_FashionItemList[i].Clear();
            }
        }
        this.m_FashionItemList.Clear();
    }

    public override void Init(GameObject obj)
    {
        base.Init(obj);
        base.mObj = obj;
        this.m_List = ObjectCommon.GetChild(obj, "list", false);
        // The template is hidden so it never shows as a cell; each clone is activated explicitly.
        this.m_TemplateObj = ObjectCommon.GetChild(obj, "list/template", false);
        if (this.m_TemplateObj != null)
        {
            this.m_TemplateObj.SetActive(false);
        }
    }

    public void PlushItemList(List<INVENTORY.TInvLocation> list, int page)
    {
        if ((list != null) && (this.m_List != null))
        {
            if (this.m_TemplateObj != null)
            {
                int count = this.m_FashionItemList.Count;
                // Reuse branch: enough cells already exist, so no new objects are created.
                if (list.Count <= count)
                {
                    int cell;
                    for (cell = 0; cell < list.Count; cell++)
                    {
                        if ((this.m_FashionItemList[cell] != null) && this.m_FashionItemList[cell].m_Obj)
                        {
                            this.m_FashionItemList[cell].m_Obj.SetActive(true);
                            this.m_FashionItemList[cell].m_Obj.transform.localScale = Vector3.one;
                            // Index to grid position, for example cell 3 gives x = (3 % 2) * 230 =
                            // 230 and y = (3 / 2) * -150 = -150, with z fixed at -1.
                            this.m_FashionItemList[cell].m_Obj.transform.localPosition = new Vector3((float) ((cell % 2) * 230), (float) ((cell / 2) * -150), -1f);
                            this.m_FashionItemList[cell].SetInfo(list[cell]);
                        }
                    }
                    // Surplus cells are hidden rather than destroyed, so a later, longer list can
                    // reuse them.
                    for (cell = list.Count; cell < count; cell++)
                    {
                        if ((this.m_FashionItemList[cell] != null) && this.m_FashionItemList[cell].m_Obj)
                        {
                            this.m_FashionItemList[cell].m_Obj.SetActive(false);
                        }
                    }
                    return;
                }
                // Grow branch: all existing cells are refreshed first, then the missing ones are
                // cloned.
                for (int i = 0; i < count; i++)
                {
                    if ((this.m_FashionItemList[i] != null) && this.m_FashionItemList[i].m_Obj)
                    {
                        this.m_FashionItemList[i].m_Obj.SetActive(true);
                        this.m_FashionItemList[i].m_Obj.transform.localScale = Vector3.one;
                        this.m_FashionItemList[i].m_Obj.transform.localPosition = new Vector3((float) ((i % 2) * 230), (float) ((i / 2) * -150), -1f);
                        this.m_FashionItemList[i].SetInfo(list[i]);
                    }
                }
                for (int j = count; j < list.Count; j++)
                {
                    GameObject cellObj = UnityEngine.Object.Instantiate(this.m_TemplateObj) as GameObject;
                    cellObj.SetActive(true);
                    // The name uses the list-wide index, so cell 1 on page 2 is named "item13".
                    cellObj.name = string.Format("item{0}", j + (page * 6));
                    // Clones go under the "list" child, beside the template, and their positions
                    // are set relative to it.
                    cellObj.transform.parent = this.m_List.transform;
                    cellObj.transform.localScale = Vector3.one;
                    cellObj.transform.localPosition = new Vector3((float) ((j % 2) * 230), (float) ((j / 2) * -150), -1f);
                    FashionItem item = new FashionItem();
                    item.Init(cellObj);
                    item.SetInfo(list[j]);
                    this.m_FashionItemList.Add(item);
                }
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Mirrors the bag overload but passes shop_id and a list-wide index (uint) to each cell.
    /// </summary>
    public void PlushItemList(List<CSuperGoods> list, int page, int shop_id)
    {
        if ((list != null) && (this.m_List != null))
        {
            if (this.m_TemplateObj != null)
            {
                int count = this.m_FashionItemList.Count;
                if (list.Count <= count)
                {
                    int cell;
                    for (cell = 0; cell < list.Count; cell++)
                    {
                        if ((this.m_FashionItemList[cell] != null) && this.m_FashionItemList[cell].m_Obj)
                        {
                            this.m_FashionItemList[cell].m_Obj.SetActive(true);
                            this.m_FashionItemList[cell].m_Obj.transform.localScale = Vector3.one;
                            this.m_FashionItemList[cell].m_Obj.transform.localPosition = new Vector3((float) ((cell % 2) * 230), (float) ((cell / 2) * -150), -1f);
                            // The list-wide index is cell + page * 6, so cell 4 on page 1 gets 10.
                            this.m_FashionItemList[cell].SetInfo(list[cell], shop_id, (uint) (cell + (page * 6)));
                        }
                    }
                    for (cell = list.Count; cell < count; cell++)
                    {
                        if ((this.m_FashionItemList[cell] != null) && this.m_FashionItemList[cell].m_Obj)
                        {
                            this.m_FashionItemList[cell].m_Obj.SetActive(false);
                        }
                    }
                    return;
                }
                for (int i = 0; i < count; i++)
                {
                    if ((this.m_FashionItemList[i] != null) && this.m_FashionItemList[i].m_Obj)
                    {
                        this.m_FashionItemList[i].m_Obj.SetActive(true);
                        this.m_FashionItemList[i].m_Obj.transform.localScale = Vector3.one;
                        this.m_FashionItemList[i].m_Obj.transform.localPosition = new Vector3((float) ((i % 2) * 230), (float) ((i / 2) * -150), -1f);
                        this.m_FashionItemList[i].SetInfo(list[i], shop_id, (uint) (i + (page * 6)));
                    }
                }
                for (int j = count; j < list.Count; j++)
                {
                    GameObject cellObj = UnityEngine.Object.Instantiate(this.m_TemplateObj) as GameObject;
                    cellObj.SetActive(true);
                    cellObj.name = string.Format("item{0}", j + (page * 6));
                    cellObj.transform.parent = this.m_List.transform;
                    cellObj.transform.localScale = Vector3.one;
                    cellObj.transform.localPosition = new Vector3((float) ((j % 2) * 230), (float) ((j / 2) * -150), -1f);
                    FashionItem item = new FashionItem();
                    item.Init(cellObj);
                    item.SetInfo(list[j], shop_id, (uint) (j + (page * 6)));
                    this.m_FashionItemList.Add(item);
                }
            }
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// Drops only the template and container references; the cell objects are removed by DataClear,
    /// not here.
    /// </summary>
    public override void Release()
    {
        base.Release();
        this.m_TemplateObj = null;
        this.m_List = null;
    }

    public override void Reset(GameObject parent)
    {
        base.Reset(parent);
    }
}

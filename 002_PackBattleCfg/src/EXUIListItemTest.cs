/*
 * Wraps one list-item GameObject: Init stores it, the helpers move, show, reparent and rescale it,
 * and Release drops the reference. Each helper checks for a held object first, so calls made
 * before Init or after Release do nothing.
 */
using System;

using UnityEngine;

public class EXUIListItemTest : IComparable
{
    protected GameObject mObj = null;
    private static Vector3 scaleVector = new Vector3(1.0f, 1.0f, 1.0f);
    protected static System.Text.StringBuilder mStrBuilder = new System.Text.StringBuilder(32);

    //功能：初始化ui界面的对象
    //参数：要初始化的对象
    //返回：没有返回值
    public virtual void Init(GameObject obj)
    {
        mObj = obj;
    }

    //   功能：释放ui界面中的对象
    //参数：没有参数
    //返回：没有返回值
    public virtual void Release()
    {
        mObj = null;
    }

    //   功能：清除绑定的逻辑层数据
    //参数：没有参数
    //返回：没有返回值
    public virtual void DataClear()
    {
    }

    //   功能：设置ui对象的坐标位置
    //参数：相对于父节点的坐标
    //返回：没有返回值
    public void SetPosition(Vector3 localPos)
    {
        if (mObj != null)
        {
            mObj.transform.localPosition = localPos;
        }
    }

    //   功能：设置ui对象的显示
    //参数：布尔值
    //返回：没有返回值
    public void SetActive(bool show)
    {
        if (mObj != null)
        {
            mObj.SetActive(show);
        }
    }

    //   功能：判断ui对象的显示情况
    //参数：没有参数
    //返回：显示--true，否则返回false
    public bool isActive()
    {
        return mObj != null && mObj.activeSelf;
    }

    //   功能：把ui对象挂到父节点下并重置缩放
    //参数：要设置的父节点
    //返回：没有返回值
    public virtual void Reset(GameObject parent)
    {
        if (mObj != null)
        {
            // The parent is used whenever an object is held, so a null parent throws here. The
            // scale is reset to (1,1,1) after reparenting.
            mObj.transform.parent = parent.transform;

        }
        if (mObj != null)
        {
            mObj.transform.localScale = scaleVector;
        }
    }

    public virtual int CompareTo(object rhs){
        // Returns 1 for any argument, so subclasses that need a real sort order override this.
        return 1;
    } 

    public GameObject GetMObj()
    {
        return mObj;
    }

    public virtual void Select()
    {
    }
}

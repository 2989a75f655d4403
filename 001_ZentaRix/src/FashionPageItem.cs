/*
 * A page-dot element that caches its root and its "t1/ss2" child as mSprite, and drops that
 * reference on Release.
 */
using UnityEngine;

internal class FashionPageItem : EXUIListItemTest
{
    public GameObject mSprite;

    public override void Init(GameObject obj)
    {
        base.Init(obj);
        base.mObj = obj;
        this.mSprite = ObjectCommon.GetChild(obj, "t1/ss2", false);
    }

    public override void Release()
    {
        this.mSprite = null;
        base.Release();
    }

    public override void Reset(GameObject parent)
    {
        base.Reset(parent);
    }
}
